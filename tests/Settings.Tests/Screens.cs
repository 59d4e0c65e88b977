using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Brarovo;
using Brarovo.Common;
using Brarovo.Framework.Data;
using Brarovo.Framework.UI.Common;
using Data.Tests;

namespace Settings.Tests
{
    /// <summary>
    /// The server stand-in and the start program's main window, whose settings screens the tests open; the
    /// back office's home folder is a temporary one.
    /// </summary>
    internal sealed class Screens : IDisposable
    {
        private readonly MainForm mainForm = new MainForm();

        public Screens()
        {
            Run = new ServerRun();
            Run.Store.SetSetting("maintenanceTaskSeconds", "0.3");
            Home = Path.Combine(Path.GetTempPath(), "brarovo-settings-" + Guid.NewGuid());
            CommonConfig.Instance.HomePath = Home;
            EntityManager.INSTANCE = new EntityManager();
        }

        public ServerRun Run { get; private set; }

        public string Home { get; private set; }

        public T Open<T>(BaseTabPage page) where T : UserControl
        {
            return (T)mainForm.OpenSettings(page);
        }

        public void Dispose()
        {
            mainForm.Dispose();
            Run.Dispose();
            if (Directory.Exists(Home))
                Directory.Delete(Home, true);
        }

        /// <summary>
        /// A field of a screen (its controls are private fields).
        /// </summary>
        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        /// <summary>
        /// Runs the action; each modal window that opens meanwhile (a message box, a dialog) is given to answer.
        /// Gives the texts that the message boxes showed.
        /// </summary>
        public static List<string> Answering(Action<Form> answer, Action action)
        {
            var texts = new List<string>();
            var seen = new HashSet<Form>();
            using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && seen.Add(f)).ToList())
                    {
                        // Mono's message box draws its text itself.
                        var text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                        if (text != null)
                            texts.Add((string)text.GetValue(form));
                        // Answered after the tick, so that the answer may open modal windows that are answered in turn.
                        var answered = form;
                        form.BeginInvoke(new Action(() => answer(answered)));
                    }
                };
                timer.Start();
                action();
            }
            return texts;
        }

        public static List<string> Answering(DialogResult result, Action action)
        {
            return Answering(form => form.DialogResult = result, action);
        }

        /// <summary>
        /// Lets the window work (its timers and the answers of the server) until the condition holds.
        /// </summary>
        public static void PumpUntil(Func<bool> condition, int seconds = 15)
        {
            var until = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.Now > until)
                    throw new TimeoutException("The screen did not get there in time");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }
    }
}
