using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Brarovo.Common;
using Brarovo.Data;
using Brarovo.Framework.Data;
using Brarovo.PriceListItemRepositoryImplementation;
using Brarovo.UI.Common;
using BrarovoServer;
using Data.Tests;

namespace PrintTemplates.Tests
{
    /// <summary>
    /// The server stand-in with its Seed.txt, joined as the start program joins it: a fresh entity cache, the
    /// session with the server and the price-list cache (013), loaded. The message boxes that come up are answered as the
    /// test says (OK where it says nothing) and their texts kept.
    /// </summary>
    internal sealed class PrintRun : IDisposable
    {
        private readonly ServerRun server = new ServerRun();
        private readonly Queue<DialogResult> answers = new Queue<DialogResult>();
        private readonly Timer timer = new Timer { Interval = 50 };
        private readonly HashSet<Form> answered = new HashSet<Form>();

        public PrintRun()
        {
            EntityManager.INSTANCE = new EntityManager();
            ServerSession.Open();
            var priceList = new PriceListItemRepository();
            priceList.UpdateNow(PriceListUpdateCallType.Sync);
            PriceListItemRepositoryInstance.INSTANCE = priceList;
            Messages = new List<string>();
            timer.Tick += (s, e) => AnswerMessageBoxes();
            timer.Start();
        }

        public EntityStore Store
        {
            get { return server.Store; }
        }

        public List<string> Messages { get; private set; }

        public static Guid Id(int kind, int number)
        {
            return ServerRun.Id(kind, number);
        }

        public void Answer(params DialogResult[] results)
        {
            foreach (var result in results)
            {
                answers.Enqueue(result);
            }
        }

        private void AnswerMessageBoxes()
        {
            foreach (var box in Application.OpenForms.Cast<Form>().Where(form => form.GetType().Name == "MessageBoxForm" && form.Visible && answered.Add(form)).ToList())
            {
                Messages.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box));
                box.DialogResult = answers.Count > 0 ? answers.Dequeue() : DialogResult.OK;
            }
        }

        public void Dispose()
        {
            timer.Dispose();
            foreach (var form in Application.OpenForms.Cast<Form>().ToList())
            {
                form.Dispose();
            }
            server.Dispose();
        }
    }
}
