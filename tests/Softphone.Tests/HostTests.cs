using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Brarovo.Softphone.Host;
using Brarovo.Softphone.Shared;
using log4net;
using Xunit;

namespace Softphone.Tests
{
    /// <summary>
    /// The host's own rules: its command line, pjsua's arguments, and the lines it reads from pjsua.
    /// </summary>
    public sealed class HostTests : IDisposable
    {
        private readonly string directory = Path.Combine(Path.GetTempPath(), "softphone-host-tests-" + Guid.NewGuid().ToString("N"));

        public HostTests()
        {
            Directory.CreateDirectory(directory);
        }

        [Theory]
        [InlineData("-p x", "Could not convert string `x' to type Int32 for option `-p'", false)]
        [InlineData("-p {pid}", "Initialization failed", true)]
        public void BadCommandLineIsReportedAndPjsuaIsNotStarted(string options, string report, bool logged)
        {
            var arguments = $"-l \"{directory}\" " + options.Replace("{pid}", Process.GetCurrentProcess().Id.ToString());
            var startInfo = new ProcessStartInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Brarovo.Softphone.Host.exe"), arguments)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            using (var host = Process.Start(startInfo))
            {
                var output = host.StandardOutput.ReadToEnd() + host.StandardError.ReadToEnd();
                Assert.True(host.WaitForExit(15000));

                var logPath = Path.Combine(directory, "softphone.log");
                var log = File.Exists(logPath) ? File.ReadAllText(logPath) : "";
                Assert.Contains(report, logged ? log : output);
                Assert.DoesNotContain("PJSua process", log);
            }
        }

        [Theory]
        [InlineData(NatTraversalMethod.Stun, null)]
        [InlineData(NatTraversalMethod.None, "stun.localhost")]
        public void NatTraversalNeedsItsServerAddressAndOnlyThen(NatTraversalMethod method, string serverAddress)
        {
            var startInfo = new ProcessStartInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "pjsua.exe"));
            using (var shutdownSignal = new ManualResetEvent(false))
            using (var host = new PhoneHost(LogManager.GetLogger("test"), shutdownSignal, directory, directory, startInfo))
            {
                var settings = new PhoneSettings
                {
                    ServerAddress = "localhost",
                    MinPort = 5070,
                    MaxPort = 5080,
                    NatTraversalMethod = method,
                    NatTraversalServerAddress = serverAddress
                };

                var e = Assert.Throws<ArgumentException>(() => host.Create(settings));
                Assert.Equal("settings", e.ParamName);
            }
        }

        [Fact]
        public void IncomingCallBlockIsBufferedUntilItsEnd()
        {
            var output = Parse(
                "Incoming call for account 0!",
                "Media count: 1 audio & 0 video",
                "Call 0 state changed to CONFIRMED",
                "From: \"Bob Smith\" <sip:+79001234567@pbx.local>",
                "To: <sip:100@pbx.local>",
                "Press a to answer or h to reject call",
                "Call 0 state changed to CONFIRMED");

            var call = Assert.Single(output.Calls);
            Assert.Equal("+79001234567", call.Number);
            Assert.Equal("Bob Smith", call.Name);
            Assert.Equal(new[] { PhoneCallState.Confirmed }, output.CallStates.ToArray());
        }

        [Theory]
        [InlineData("From: <sip:201@pbx>;tag=x", "201")]
        [InlineData("From: \"Alice\" <sip:alice@pbx>", null)]
        public void IncomingCallerIsANumberWithAnOptionalName(string from, string number)
        {
            var output = Parse("Incoming call for account 0!", from, "Press a to answer or h to reject call");

            if (number == null)
            {
                Assert.Empty(output.Calls);
                return;
            }
            var call = Assert.Single(output.Calls);
            Assert.Equal(number, call.Number);
            Assert.Equal("", call.Name);
        }

        [Fact]
        public void StateLinesBecomeCallAndConnectionStates()
        {
            var output = Parse(
                "12:00:00.000 sip:100@pbx: registration success, status=200 (OK)",
                "Call 1 state changed to CALLING",
                "Call 1 state changed to CONNECTING",
                "Call 1 state changed to CONFIRMED",
                "Call 1 is DISCONNECTED [reason=200 (Normal call clearing)]",
                "sip:100@pbx: unregistration success");

            Assert.Equal(new[] { PhoneCallState.Connecting, PhoneCallState.Confirmed, PhoneCallState.Disconnected }, output.CallStates.ToArray());
            Assert.Equal(new[] { PhoneConnectionState.Initializing, PhoneConnectionState.Running, PhoneConnectionState.Closing }, output.ConnectionStates.ToArray());
        }

        public void Dispose()
        {
            Directory.Delete(directory, true);
        }

        /// <summary>
        /// Feeds the lines to the parser as the output of a process (cat, which prints what it is given).
        /// </summary>
        private static ParsedOutput Parse(params string[] lines)
        {
            var output = new ParsedOutput();
            var process = new Process
            {
                StartInfo = new ProcessStartInfo("cat")
                {
                    UseShellExecute = false,
                    RedirectStandardInput = true,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true
                }
            };
            using (process)
            using (var parser = new ProcessOutputParser(process, LogManager.GetLogger("test")))
            {
                parser.IncomingCallChanges.Subscribe(output.Calls.Add);
                parser.CallStateChanges.Subscribe(output.CallStates.Add);
                parser.StateChanges.Subscribe(output.ConnectionStates.Add);
                process.Start();
                process.BeginOutputReadLine();
                foreach (var line in lines)
                {
                    process.StandardInput.WriteLine(line);
                }
                process.StandardInput.Close();
                process.WaitForExit();
            }
            return output;
        }

        private sealed class ParsedOutput
        {
            public List<IncomingCall> Calls { get; } = new List<IncomingCall>();

            public List<PhoneCallState> CallStates { get; } = new List<PhoneCallState>();

            public List<PhoneConnectionState> ConnectionStates { get; } = new List<PhoneConnectionState>();
        }
    }
}
