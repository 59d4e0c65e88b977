using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Brarovo.Framework.Common;
using Brarovo.Framework.Common.CardProcessor;
using Brarovo.Framework.Windows;
using Brarovo.Input.Processors;
using Brarovo.Input.Processors.Services.Keyboard;
using log4net;

namespace Brarovo
{
    /// <summary>
    /// The card and barcode readers (007): the back-office processors that are active with the reader
    /// settings of CardReaders.xml (beside the program) run while the program runs, and what they read
    /// is handed on, on the UI thread, to the screen that waits for a card: it subscribes to CardRolled
    /// and CardRollFailed.
    /// </summary>
    public static class CardReaders
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(CardReaders));
        private static readonly List<Processor> Attached = new List<Processor>();

        public static event EventHandler<EventArgs<MagnetTrackData>> CardRolled;

        public static event EventHandler<EventArgs<object>> CardRollFailed;

        /// <summary>
        /// Starts the readers; called on the UI thread before its message loop runs.
        /// </summary>
        public static void Start()
        {
            var settings = CardReaderSettings.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CardReaders.xml"));
            UiDispatcher.Initialize();
            KeyboardInputService.Instance.Configurate(settings, true);
            foreach (var processor in Loader.GetBackOfficeProcessors())
            {
                try
                {
                    if (!processor.CheckIsActive(settings, settings))
                    {
                        continue;
                    }

                    processor.Configurate(settings, settings);
                    processor.CardRollSucceeded += (sender, e) => UiDispatcher.ExecuteAsync(() => CardRolled?.Invoke(sender, e));
                    processor.CardRollFailed += (sender, e) => UiDispatcher.ExecuteAsync(() => CardRollFailed?.Invoke(sender, e));
                    processor.Attach();
                    Attached.Add(processor);
                    Log.Info("Card reader processor started: " + processor.GetType().Name);
                }
                catch (Exception e)
                {
                    Log.Error("Cannot start card reader processor " + processor.GetType().Name, e);
                }
            }
        }

        public static void Stop()
        {
            Attached.ForEach(processor => processor.Detach());
            Attached.Clear();
        }

        /// <summary>
        /// A status bar that shows the last card or barcode read and the last failed read.
        /// </summary>
        public static StatusStrip CreateStatusStrip()
        {
            var label = new ToolStripStatusLabel("No card or barcode read yet");
            CardRolled += (sender, e) => label.Text = string.Format("{0}: {1} ({2})",
                e.Value.Track3 == "barcode" ? "Barcode" : "Card", e.Value.Track2, e.Value.ReaderDevice?.Name ?? e.Value.ReaderDevice?.Type.ToString());
            CardRollFailed += (sender, e) => label.Text = "Card read failed: " + e.Value;
            return new StatusStrip { Items = { label } };
        }
    }
}
