using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Brarovo.Data;

namespace Brarovo
{
    /// <summary>
    /// The program's start: opens the main window, from whose menu the parts' screens are opened.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            // The delivery service clients of 008: their factory and wire types; the server's address is
            // BrarovoServerAddress in App.config.
            DeliveryServiceClientFactory.Register();
            DeliveryEntitiesRegistry.RegisterClasses();
            log4net.Config.BasicConfigurator.Configure();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            using (var phoneHosting = new PhoneHostingService(Process.GetCurrentProcess().Id))
            {
                var mainForm = new MainForm();
                var phonePanel = new PhonePanel(phoneHosting) { Dock = DockStyle.Right };
                mainForm.Controls.Add(phonePanel);
                mainForm.Controls.Add(CardReaders.CreateStatusStrip());
                CardReaders.Start();
                phoneHosting.StartHost(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Softphone"));
                Application.Run(mainForm);
                phonePanel.Shutdown();
                CardReaders.Stop();
            }
        }
    }
}
