/*
 * Sends pjsua menu commands to the process's standard input, one public method per action. Each
 * method builds a command string whose lines answer the menu's successive prompts. All writes go
 * through WriteCommand, which logs and writes under a lock so commands from different threads do
 * not interleave.
 */
namespace Brarovo.Softphone.Host
{
    using System;
    using System.IO;

    using log4net;

    using Environment = System.Environment;

    internal sealed class ProcessOutputWriter
    {
        private readonly StreamWriter streamWriter;

        private readonly ILog log;

        private readonly Brarovo.Softphone.Shared.TransportProtocol transportProtocol;

        private readonly object syncObject = new object();

        internal ProcessOutputWriter(
            StreamWriter streamWriter,
            ILog log,
            Brarovo.Softphone.Shared.TransportProtocol transportProtocol)
        {
            this.streamWriter = streamWriter;
            this.log = log;
            this.transportProtocol = transportProtocol;
        }

        public void MakeCall(string number, string subDomain)
        {
            // With number 100, subdomain pbx and TCP transport, this yields the lines m,
            // sip:100@pbx;transport=tcp and URL; other transports leave out the suffix.
            var command =
                $"m{Environment.NewLine}sip:{number}@{subDomain}{(this.transportProtocol == Brarovo.Softphone.Shared.TransportProtocol.Tcp ? ";transport=tcp" : "")}{Environment.NewLine}URL{Environment.NewLine}";
            this.WriteCommand(command);
        }

        public void Quit()
        {
            var command = $"q{Environment.NewLine}";
            this.WriteCommand(command);
        }

        public void HangUpCall()
        {
            var command = $"h{Environment.NewLine}";
            this.WriteCommand(command);
        }

        public void AnswerCall()
        {
            var command = $"a{Environment.NewLine}200{Environment.NewLine}";
            this.WriteCommand(command);
        }

        public void PlayRingtone()
        {
            var command = $"cc 1 0{Environment.NewLine}";
            this.WriteCommand(command);
        }

        public void StopRingtone()
        {
            var command = $"cd 1 0{Environment.NewLine}";
            this.WriteCommand(command);
        }

        public void ListPorts()
        {
            var command = $"cl{Environment.NewLine}";
            this.WriteCommand(command);
        }

        public void MakeMicrophoneMuted(bool muted)
        {
            // Muted sends 0 and unmuted sends 1, with an empty line after the value.
            var state = muted ? 0 : 1;
            var command = $"V{Environment.NewLine}{state}{Environment.NewLine}{Environment.NewLine}";
            this.WriteCommand(command);
        }

        private void WriteCommand(string command)
        {
            lock (syncObject)
            {
                // The log entry is also written inside the lock, so the order in the log matches
                // the order in which commands reach the process.
                this.log.Info($"<<<{command}");

                streamWriter.Write(command);
            }
        }
    }
}
