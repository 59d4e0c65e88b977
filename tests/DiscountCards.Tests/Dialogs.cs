using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace DiscountCards.Tests
{
    /// <summary>
    /// Answers the modal windows that the code opens, in the order given: each answer waits for the first new
    /// modal window that it matches (others, such as the wait window of a slow call, are let be) and then runs on
    /// it, on the UI thread, from that window's own message loop. An answer that throws cancels its window.
    /// </summary>
    internal sealed class Dialogs : IDisposable
    {
        private readonly Queue<Tuple<Func<Form, bool>, Action<Form>>> answers = new Queue<Tuple<Func<Form, bool>, Action<Form>>>();
        private readonly HashSet<Form> seen = new HashSet<Form>();
        private readonly Timer timer = new Timer { Interval = 50 };

        public Dialogs()
        {
            timer.Tick += (s, e) =>
            {
                var form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && !seen.Contains(f));
                if (form == null || answers.Count == 0 || !answers.Peek().Item1(form))
                    return;
                seen.Add(form);
                var answer = answers.Dequeue().Item2;
                form.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        answer(form);
                    }
                    catch (Exception e)
                    {
                        Failure = Failure ?? e;
                        form.DialogResult = DialogResult.Cancel;
                    }
                }));
            };
            timer.Start();
        }

        public int Pending
        {
            get { return answers.Count; }
        }

        /// <summary>
        /// What the first answer that failed threw (its window was then cancelled).
        /// </summary>
        public Exception Failure { get; private set; }

        public Dialogs Then<T>(Action<T> answer) where T : Form
        {
            return Then(f => f is T, f => answer((T)f));
        }

        public Dialogs Then(Func<Form, bool> match, Action<Form> answer)
        {
            answers.Enqueue(Tuple.Create(match, answer));
            return this;
        }

        /// <summary>
        /// Answers the next message box with the result given, after handing its text on.
        /// </summary>
        public Dialogs ThenMessage(DialogResult result, Action<string> text = null)
        {
            answers.Enqueue(Tuple.Create<Func<Form, bool>, Action<Form>>(f => f.GetType().Name == "MessageBoxForm", f =>
            {
                text?.Invoke((string)f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(f));
                f.DialogResult = result;
            }));
            return this;
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
