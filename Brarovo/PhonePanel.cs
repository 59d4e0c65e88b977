using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using Brarovo.Framework.Common;
using Brarovo.Softphone.Shared;
using Brarovo.Softphone.Shared.Extensions;
using Brarovo.Softphone.Shared.Hosting;

namespace Brarovo
{
    /// <summary>
    /// The phone of the main window: when the softphone host connects, it makes the phone from the settings,
    /// registers it, and then calls, answers, hangs up and mutes; it shows the phone's and the call's states.
    /// </summary>
    public class PhonePanel : UserControl
    {
        private readonly Label phoneLabel = new Label { AutoSize = true, Text = "Phone: starting" };
        private readonly TextBox numberBox = new TextBox { Width = 180 };
        private readonly Button callButton = new Button { Text = "Call" };
        private readonly Button answerButton = new Button { Text = "Answer" };
        private readonly Button hangUpButton = new Button { Text = "Hang up" };
        private readonly Button muteButton = new Button { Text = "Mute" };
        private readonly Label callLabel = new Label { AutoSize = true, Text = "Call: none" };
        private readonly Label partyLabel = new Label { AutoSize = true };
        private readonly Label errorLabel = new Label { AutoSize = true, MaximumSize = new System.Drawing.Size(220, 0) };

        private IPhoneHost host;
        private IPhone phone;
        private IPhoneCall call;
        private bool muted;

        public PhonePanel(PhoneHostingService hostingService)
        {
            Width = 240;
            var layout = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, Padding = new Padding(8) };
            layout.Controls.AddRange(new Control[]
            {
                phoneLabel, new Label { AutoSize = true, Text = "Number:" }, numberBox,
                callButton, answerButton, hangUpButton, muteButton, callLabel, partyLabel, errorLabel
            });
            Controls.Add(layout);

            callButton.Click += (s, e) => Run(() => Follow(phone.Call(numberBox.Text), "Calling " + numberBox.Text));
            answerButton.Click += (s, e) => Run(() => ((IIncomingPhoneCall)call).Accept());
            hangUpButton.Click += (s, e) => Run(() =>
            {
                EndCall();
                Post(() => callLabel.Text = "Call: hung up");
            });
            muteButton.Click += (s, e) => Run(() => phone.EnsureMicrophoneMuted(!muted));
            hostingService.Connected += OnHostConnected;
        }

        /// <summary>
        /// Unregisters the phone and shuts the host down (pjsua quits).
        /// </summary>
        public void Shutdown()
        {
            if (phone?.State == PhoneState.Connected)
            {
                phone.Disconnect(TimeSpan.FromSeconds(5));
            }
            host?.Shutdown();
        }

        private void OnHostConnected(object sender, EventArgs<IPhoneHost> e)
        {
            host = e.Value;
            Run(() =>
            {
                phone = host.Create(PhoneHostingService.ReadPhoneSettings());
                phone.IncomingCalls.Subscribe(new RemotableObserver<IIncomingPhoneCall>(incoming => Follow(incoming, "From " + incoming.UserName + " " + incoming.Party)));
                phone.MicrophoneMutedChanged.Subscribe(new RemotableObserver<bool>(value => Post(() =>
                {
                    muted = value;
                    muteButton.Text = muted ? "Unmute" : "Mute";
                })));
                phone.Connect();
            });
        }

        private void Follow(IPhoneCall newCall, string party)
        {
            call = newCall;
            Post(() =>
            {
                partyLabel.Text = party;
                callLabel.Text = "Call: " + (newCall is IIncomingPhoneCall ? "ringing" : "placed");
            });
            newCall.StateChanges.Subscribe(new RemotableObserver<CallState>(state =>
            {
                Post(() => callLabel.Text = "Call: " + state);
                if (state == CallState.Disconnected)
                {
                    Run(EndCall);
                }
            }));
        }

        private void EndCall()
        {
            System.Threading.Interlocked.Exchange(ref call, null)?.Dispose();
        }

        /// <summary>
        /// Runs a call to the host off the window's thread, then shows the phone's state or the error.
        /// </summary>
        private void Run(Action action)
        {
            Task.Run(() =>
            {
                string error = null;
                try
                {
                    action();
                }
                catch (Exception e)
                {
                    error = e.Message;
                }
                var state = phone?.State;
                Post(() =>
                {
                    phoneLabel.Text = "Phone: " + (state?.ToString() ?? "starting");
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
