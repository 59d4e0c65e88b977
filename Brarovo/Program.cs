using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Brarovo.Common;
using Brarovo.Data;
using Brarovo.Framework.Data;
using Brarovo.UI;
using Brarovo.Licensing.Client;
using Brarovo.PriceListItemRepositoryImplementation;
using Brarovo.UI.Common;
using Brarovo.UI.Common.CardProcessing;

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
            // The back office's entity cache, kept on disk (in the HomePath of App.config), whose old daily
            // copies go at start and whose archiver makes the new ones.
            EntityManager.INSTANCE = new RMSEntityManager();
            EntitiesCacheCleaner.ClearOldCache();
            _ = EntitiesCacheArchiver.Instance;
            // What the back office shows for the kind of its server: the server property "edition", RMS (a single
            // restaurant) or CHAIN (an office of several). A server that doesn't answer ends the program with its error.
            try
            {
                var edition = ServiceClientFactory.BrarovoSetupService.GetServerProperty("edition").CallSync();
                VisualConfiguration.INSTANCE.IsRMS = edition == "RMS";
                VisualConfiguration.INSTANCE.IsChain = edition == "CHAIN";
            }
            catch (BrarovoServiceConnectionException e)
            {
                MessageBox.Show(e.Message, "Brarovo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            using (var phoneHosting = new PhoneHostingService(Process.GetCurrentProcess().Id))
            {
                var mainForm = new MainForm();
                MainFormInstance.MainForm = mainForm;
                // The session with the server (its user signs what the program saves) and the price-list cache (013)
                // that the invoices' print templates take sale prices from.
                ServerSession.Open();
                var priceList = new PriceListItemRepository();
                priceList.UpdateNow();
                PriceListItemRepositoryInstance.INSTANCE = priceList;
                // The licence client of 021 over its cache folder (License/, empty at first), with the server's
                // licence service as its main service; the panel shows what it reports.
                LicensePanel licensePanel = null;
                var licenseService = new MainLicenseServiceClient();
                var licenseClient = LicenseServiceClient.CreateFileCached(
                    Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "License"), client => licensePanel?.ShowState());
                licenseClient.SetMainLicenseService(licenseService);
                licensePanel = new LicensePanel(licenseClient, licenseService) { Dock = DockStyle.Left };
                mainForm.Controls.Add(licensePanel);
                var phonePanel = new PhonePanel(phoneHosting) { Dock = DockStyle.Right };
                mainForm.Controls.Add(phonePanel);
                mainForm.Controls.Add(CardReaders.CreateStatusStrip());
                // The menu spans the window's whole width above the panels (docked first), so that all its items show.
                mainForm.MainMenuStrip.SendToBack();
                // The card-swipe dialog of the discount-card editor receives what the card readers read.
                CardReaders.CardRolled += CardSlideDialog.OnCardRolled;
                CardReaders.CardRollFailed += CardSlideDialog.OnCardRollFailed;
                CardReaders.Start();
                phoneHosting.StartHost(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Softphone"));
                Application.Run(mainForm);
                phonePanel.Shutdown();
                CardReaders.Stop();
                licenseClient.TryReleaseObtainedConnections();
            }
        }
    }
}
