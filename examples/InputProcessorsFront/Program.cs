// Example for the front's card readers (007) and a waiter lock, which nothing in the program creates:
// the front set from Loader is checked against the reader settings (CardReaders.xml beside the
// example, or the file given as the first argument); the active processors are configured and
// attached, a waiter lock from the same settings is started, and what they report is printed. The
// installed POS devices are listed first. A window with a text field stands for the front's screen:
// keyboard-emulating readers type into it. It runs for the seconds given as the second argument
// (default 60) or until the window is closed, then detaches everything.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Brarovo.Framework.Common.CardProcessor;
using Brarovo.Framework.Windows;
using Brarovo.Input.Processors;
using Brarovo.Input.Processors.Services.Keyboard;
using Brarovo.Input.Processors.Services.Pos;
using Brarovo.Input.Processors.WaiterLockProcessor;

namespace InputProcessorsFront
{
    internal static class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
            var settings = CardReaderSettings.Load(args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CardReaders.xml"));
            var seconds = args.Length > 1 ? int.Parse(args[1]) : 60;
            var form = new Form { Text = "Front", Width = 400, Height = 100 };
            form.Controls.Add(new TextBox { Dock = DockStyle.Top });
            var attached = new List<Processor>();
            WaiterLockProcessor waiterLock = null;
            form.Shown += (s, e) =>
            {
                UiDispatcher.Initialize();
                KeyboardInputService.Instance.Configurate(settings, true);
                foreach (var type in new[] { LocalDeviceType.Msr, LocalDeviceType.Scanner })
                {
                    Console.WriteLine("POS {0} devices: {1}", type, string.Join(", ", SystemPosDevice.EnumerateDevices(type).Select(d => d.ServiceObjectName)));
                }

                foreach (var processor in Loader.GetFrontProcessors())
                {
                    var name = processor.GetType().Name;
                    if (!processor.CheckIsActive(settings, settings))
                    {
                        Console.WriteLine(name + ": not active");
                        continue;
                    }

                    processor.Configurate(settings, settings);
                    processor.CardRollSucceeded += (o, a) => Console.WriteLine("{0}: read {1} (tracks [{2}|{3}|{4}], reader {5})", name, a.Value.Track2,
                        a.Value.Track1, a.Value.Track2, a.Value.Track3, a.Value.ReaderDevice?.Name ?? a.Value.ReaderDevice?.Type.ToString());
                    processor.CardRollFailed += (o, a) => Console.WriteLine(name + ": failed: " + a.Value);
                    processor.Attach();
                    attached.Add(processor);
                    Console.WriteLine(name + ": attached");
                }

                waiterLock = new WaiterLockProcessor(WaiterLockDeviceFactory.GetWaiterLockDevice(settings));
                waiterLock.WaiterLockEvents.Subscribe(lockEvent => Console.WriteLine("Waiter lock: " +
                    (lockEvent is KeyInsertedEvent inserted ? "key " + inserted.KeyId + " inserted" : lockEvent is PollErrorEvent ? "poll error" : "key extracted")));
                waiterLock.Start();
                Console.WriteLine("Waiter lock started");
                new Timer { Interval = seconds * 1000, Enabled = true }.Tick += (o, a) => form.Close();
            };
            Application.Run(form);
            attached.ForEach(processor => processor.Detach());
            waiterLock?.Dispose();
            Console.WriteLine("Detached");
        }
    }
}
