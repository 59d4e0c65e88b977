using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using Brarovo.Licensing.Client;
using Brarovo.Licensing.Core;
using Brarovo.Licensing.Core.Properties;

namespace Brarovo
{
    /// <summary>
    /// The licence state of the main window, as the licence client (021) reports it: the licence, the developer
    /// sandbox mode, and for a module its presence, expiry and allowed connections; it asks for the module's
    /// connection and releases it.
    /// </summary>
    public class LicensePanel : UserControl
    {
        private const int RegionalFeaturesModule = 21009110;

        private readonly Label licenseLabel = new Label { AutoSize = true, MaximumSize = new System.Drawing.Size(260, 0) };
        private readonly Label sandboxLabel = new Label { AutoSize = true };
        private readonly TextBox moduleBox = new TextBox { Width = 120, Text = RegionalFeaturesModule.ToString() };
        private readonly Button connectButton = new Button { AutoSize = true, Text = "Get connection" };
        private readonly Button releaseButton = new Button { AutoSize = true, Text = "Release" };
        private readonly Label moduleLabel = new Label { AutoSize = true, MaximumSize = new System.Drawing.Size(260, 0) };
        private readonly Label connectionLabel = new Label { AutoSize = true, MaximumSize = new System.Drawing.Size(260, 0) };
        private readonly Label errorLabel = new Label { AutoSize = true, MaximumSize = new System.Drawing.Size(260, 0) };

        private readonly ILicenseServiceClient client;

        public LicensePanel(ILicenseServiceClient client, MainLicenseServiceClient mainService)
        {
            this.client = client;
            Width = 280;
            var layout = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, Padding = new Padding(8) };
            layout.Controls.AddRange(new Control[]
            {
                licenseLabel, sandboxLabel, new Label { AutoSize = true, Text = Resources.LicenseTextModule + ":" }, moduleBox,
                connectButton, releaseButton, moduleLabel, connectionLabel, errorLabel
            });
            Controls.Add(layout);

            connectButton.Click += (s, e) => Run(moduleId =>
            {
                var response = client.GetSingularConnections(moduleId);
                Post(() => connectionLabel.Text = (response.Status == GetConnectionsResponse.ResponseStatus.Success ? "Connection: " : Resources.RestrictionCannotGetConnection + ": ") + response);
            });
            releaseButton.Click += (s, e) => Run(moduleId =>
            {
                var released = client.TryReleaseConnections(moduleId);
                Post(() => connectionLabel.Text = released ? "Connection released" : "Connection not released");
            });
            // The licence and restrictions' state that the server gives, once the window shows.
            HandleCreated += (s, e) => Run(moduleId => mainService.UpdateLicenseAndRestrictionsState(client));
        }

        /// <summary>
        /// Reads the licence state from the client again and shows it.
        /// </summary>
        public void ShowState()
        {
            Run(moduleId => { });
        }

        /// <summary>
        /// Runs a call to the client for the module in the box off the window's thread, then shows the licence
        /// state or the error.
        /// </summary>
        private void Run(Action<int> action)
        {
            var text = moduleBox.Text;
            Task.Run(() =>
            {
                string error = null;
                int moduleId;
                var isModuleId = int.TryParse(text, out moduleId);
                try
                {
                    if (!isModuleId)
                    {
                        throw new FormatException("The module id is not a number.");
                    }
                    action(moduleId);
                }
                catch (Exception e)
                {
                    error = e.Message;
                }
                var license = client.GetLicense();
                string sandbox;
                try
                {
                    sandbox = client.IsDeveloperSandboxMode().ToString();
                }
                catch (Exception e)
                {
                    sandbox = "not known (" + e.Message + ")";
                }
                var module = "";
                if (isModuleId)
                {
                    var (allowed, status) = client.GetMaxAllowedConnections(moduleId, DateTime.Now);
                    module = moduleId + ": " + (client.IsModulePresent(moduleId)
                            ? Resources.RestrictionExpireDate + " " + (client.GetModuleExpireDate(moduleId)?.ToString() ?? "passed")
                            : Resources.RestrictionModuleNotLicensed)
                        + "; connections allowed today: " + allowed + " (" + status + ")";
                }
                var obtained = client.GetObtainedConnections().Length;
                Post(() =>
                {
                    licenseLabel.Text = Resources.LicenseTextHeader + ": " + license;
                    sandboxLabel.Text = Resources.ModuleDeveloperSandboxMode + ": " + sandbox;
                    moduleLabel.Text = Resources.LicenseTextModule + " " + module + "; obtained connections: " + obtained;
                    errorLabel.Text = error;
                });
            });
        }

        private void Post(Action update)
        {
            if (IsHandleCreated)
            {
                BeginInvoke(update);
            }
        }
    }
}
