using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Brarovo;
using Brarovo.Softphone.Shared;
using Brarovo.Softphone.Shared.Extensions;
using Brarovo.Softphone.Shared.Hosting;
using Xunit;

namespace Softphone.Tests
{
    /// <summary>
    /// The softphone's jobs as the start program runs them: PhoneHostingService starts the real host process,
    /// which drives the pjsua stand-in beside it.
    /// </summary>
    public sealed class SoftphoneJobsTests : IDisposable
    {
        private static readonly TimeSpan Wait = TimeSpan.FromSeconds(20);

        private readonly string directory = Path.Combine(Path.GetTempPath(), "softphone-tests-" + Guid.NewGuid().ToString("N"));
        private readonly int localPort = GetFreeUdpPort();
        private PhoneHostingService hostingService;
        private Process hostProcess;
        private IPhoneHost host;

        [Fact]
        public void HostConnectsToItsParentAndExitsWithIt()
        {
            using (var parent = Process.Start(new ProcessStartInfo("sleep", "60") { UseShellExecute = false }))
            {
                StartHost(parent.Id);
                Assert.False(hostProcess.HasExited);

                parent.Kill();

                Assert.True(hostProcess.WaitForExit(15000), "the host outlived its parent");
            }
        }

        [Fact]
        public void ConnectTimesOutWhenTheRegistrationDoesNotCome()
        {
            StartHost(Process.GetCurrentProcess().Id);
            var settings = Settings();
            settings.ServerAddress = "registrar.invalid";
            settings.ConnectionTimeout = TimeSpan.FromSeconds(2);
            var phone = host.Create(settings);

            Assert.Throws<TimeoutException>(() => phone.Connect());
            Assert.Equal(PhoneState.Faulted, phone.State);
        }

        [Fact]
        public void PlacedCallGoesThroughConnectingAndConfirmedToDisconnected()
        {
            var phone = ConnectPhone();

            var call = phone.Call("201");
            var states = Follow(call);
            Assert.Equal(PhoneState.InCall, phone.State);
            Assert.Equal(CallState.Connecting, Next(states));
            Assert.Equal(CallState.Confirmed, Next(states));

            Send("BYE sip:100@localhost SIP/2.0\r\n");
            Assert.Equal(CallState.Disconnected, Next(states));
            call.Dispose();
            Assert.Equal(PhoneState.Connected, phone.State);
        }

        [Fact]
        public void IncomingCallShowsTheCallerAndIsAnsweredAndHungUp()
        {
            var phone = ConnectPhone();
            var incomingCalls = new BlockingCollection<IIncomingPhoneCall>();
            phone.IncomingCalls.Subscribe(new RemotableObserver<IIncomingPhoneCall>(incomingCalls.Add));

            Send("INVITE sip:100@localhost SIP/2.0\r\nFrom: \"Bob Smith\" <sip:201@localhost>\r\n");
            Assert.True(incomingCalls.TryTake(out var call, Wait), "no incoming call");
            Assert.Equal("201", call.UserName);
            Assert.Equal("Bob Smith", call.Party);

            var states = Follow(call);
            call.Accept();
            Assert.Equal(CallState.Connecting, Next(states));
            Assert.Equal(CallState.Confirmed, Next(states));
            Assert.Equal(PhoneState.InCall, phone.State);

            call.Dispose();
            Assert.Equal(PhoneState.Connected, phone.State);
        }

        [Fact]
        public void MicrophoneMuteIsReported()
        {
            var phone = ConnectPhone();
            var muted = new BlockingCollection<bool>();
            phone.MicrophoneMutedChanged.Subscribe(new RemotableObserver<bool>(muted.Add));

            phone.EnsureMicrophoneMuted(true);
            Assert.True(muted.TryTake(out var first, Wait) && first);
            phone.EnsureMicrophoneMuted(false);
            Assert.True(muted.TryTake(out var second, Wait) && !second);
        }

        [Fact]
        public void DisconnectAndShutdownEndPjsuaAndTheHost()
        {
            var phone = ConnectPhone();

            phone.Disconnect(TimeSpan.FromSeconds(10));
            Assert.Equal(PhoneState.Faulted, phone.State);

            host.Shutdown();
            host = null;
            Assert.True(hostProcess.WaitForExit(15000), "the host didn't exit");
            Assert.Contains("unregistration success", File.ReadAllText(Path.Combine(directory, "Logs", "softphone.log")));
        }

        [Fact]
        public void PanelDisposesAHungUpCallOnceThoughTheCallReportsDisconnectedMeanwhile()
        {
            var phone = new HangingUpPhone();
            var panel = new PhonePanel(hostingService = new PhoneHostingService(Process.GetCurrentProcess().Id));
            typeof(PhonePanel).GetField("phone", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(panel, phone);

            Click(panel, "callButton");
            Assert.True(SpinWait.SpinUntil(() => phone.StateReads == 1, Wait), "the panel didn't place the call");
            Click(panel, "hangUpButton");
            Assert.True(SpinWait.SpinUntil(() => phone.StateReads == 3, Wait), "the panel didn't hang up");
            Assert.Equal(1, phone.Disposals);
        }

        public void Dispose()
        {
            try
            {
                host?.Shutdown();
            }
            catch (Exception)
            {
                // The host has already gone.
            }
            hostProcess?.WaitForExit(15000);
            hostingService?.Dispose();
            if (Directory.Exists(directory))
            {
                Directory.Delete(directory, true);
            }
        }

        private void StartHost(int parentPid)
        {
            hostingService = new PhoneHostingService(parentPid);
            var connected = new TaskCompletionSource<IPhoneHost>();
            hostingService.Connected += (s, e) => connected.TrySetResult(e.Value);
            hostProcess = hostingService.StartHost(directory);
            Assert.True(connected.Task.Wait(Wait), "the host didn't connect");
            host = connected.Task.Result;
        }

        private IPhone ConnectPhone()
        {
            StartHost(Process.GetCurrentProcess().Id);
            var phone = host.Create(Settings());
            phone.Connect();
            Assert.Equal(PhoneState.Connected, phone.State);
            return phone;
        }

        private PhoneSettings Settings()
        {
            return new PhoneSettings
            {
                ServerAddress = "localhost",
                Port = 5060,
                Login = "100",
                Password = "100",
                MinPort = localPort,
                MaxPort = localPort,
                TransportProtocol = TransportProtocol.Udp,
                ConnectionTimeout = Wait
            };
        }

        private static BlockingCollection<CallState> Follow(IPhoneCall call)
        {
            var states = new BlockingCollection<CallState>();
            call.StateChanges.Subscribe(new RemotableObserver<CallState>(states.Add));
            return states;
        }

        private static CallState Next(BlockingCollection<CallState> states)
        {
            Assert.True(states.TryTake(out var state, Wait), "no call state came");
            return state;
        }

        private void Send(string datagram)
        {
            using (var client = new UdpClient())
            {
                var bytes = Encoding.UTF8.GetBytes(datagram);
                client.Send(bytes, bytes.Length, new IPEndPoint(IPAddress.Loopback, localPort));
            }
        }

        private static void Click(PhonePanel panel, string button)
        {
            var clicked = typeof(PhonePanel).GetField(button, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(panel);
            typeof(Button).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(clicked, new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// A phone whose one call, as the host's, reports Disconnected from another thread while it is being disposed;
        /// the disposal ends once the panel has run what that report starts (each run of the panel ends reading the state).
        /// </summary>
        private sealed class HangingUpPhone : IPhone, IOutcomingPhoneCall, IObservable<CallState>
        {
            public int Disposals, StateReads;
            private IObserver<CallState> observer;

            public PhoneState State
            {
                get
                {
                    Interlocked.Increment(ref StateReads);
                    return PhoneState.InCall;
                }
            }

            public IObservable<IIncomingPhoneCall> IncomingCalls => null;
            public IObservable<bool> MicrophoneMutedChanged => null;
            public IObservable<CallState> StateChanges => this;
            public string Party => null;
            public string UserName => null;
            public string CallId => null;

            public void Connect() { }
            public void Disconnect(TimeSpan timeout) { }
            public void EnsureMicrophoneMuted(bool muted) { }
            public IOutcomingPhoneCall Call(string number) => this;

            public IDisposable Subscribe(IObserver<CallState> value)
            {
                observer = value;
                return null;
            }

            public void Dispose()
            {
                if (Interlocked.Increment(ref Disposals) == 1)
                {
                    new Thread(() => observer.OnNext(CallState.Disconnected)).Start();
                    SpinWait.SpinUntil(() => StateReads == 2, Wait);
                }
            }
        }

        private static int GetFreeUdpPort()
        {
            using (var client = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                return ((IPEndPoint)client.Client.LocalEndPoint).Port;
            }
        }
    }
}
