/*
 * Launches and supervises the external PJSua console process that does the actual phone work.
 * Create first builds the output parser, then StartHost runs checks, writes the embedded ringtone
 * if it is missing, picks a free local port, builds the command line (or defers to pjsua.cfg),
 * starts the process and begins reading its output. Only after that are the stdin writer and the
 * Phone wrapper created. Shutdown sends quit through the writer, waits for exit if the process
 * started, and then sets the shutdown signal.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Text;
using System.Threading;
using log4net;
using Brarovo.Framework.Common;
using Brarovo.Framework.Windows;
using Brarovo.Softphone.Shared;
using Brarovo.Softphone.Shared.Exceptions;
using Brarovo.Softphone.Shared.Hosting;

namespace Brarovo.Softphone.Host
{
    internal sealed class PhoneHost : DisconnectableMarshalByRefObject, IPhoneHost
    {
        #region Fields

        private const string SoftphoneLogName = "pjsua.log";
        private const string PjSuaConfigFileName = "pjsua.cfg";
        private const string RingtoneFileName = "ringback.wav";

        private Phone phone;
        private ProcessOutputParser processOutputParser;
        private ProcessOutputWriter processOutputWrite;

        private readonly Process process;
        private readonly ILog log;
        private readonly EventWaitHandle shutdownSignal;
        private readonly string internalLogPath;
        private readonly string ringtoneDirPath;

        /// <summary>
        /// Set only after StartHost passes every check. Shutdown waits for exit only when it is
        /// true, because WaitForExit on a Process that was never started throws.
        /// </summary>
        private bool processStarted;

        #endregion

        #region Constructors

        public PhoneHost(ILog log, EventWaitHandle shutdownSignal, string internalLogPath, string ringtoneDirPath, ProcessStartInfo processStartInfo)
        {
            if (log == null)
            {
                throw new ArgumentNullException(nameof(log));
            }
            if (shutdownSignal == null)
            {
                throw new ArgumentNullException(nameof(shutdownSignal));
            }
            if (internalLogPath == null)
            {
                throw new ArgumentNullException(nameof(internalLogPath));
            }
            if (ringtoneDirPath == null)
            {
                throw new ArgumentNullException(nameof(ringtoneDirPath));
            }
            if (processStartInfo == null)
            {
                throw new ArgumentNullException(nameof(processStartInfo));
            }

            this.log = log;
            this.shutdownSignal = shutdownSignal;
            this.internalLogPath = internalLogPath;
            this.ringtoneDirPath = ringtoneDirPath;

            // The start info is used as given, except that StartHost overwrites its Arguments.
            process = new Process { StartInfo = processStartInfo };
        }

        #endregion

        #region Methods

        private void StartHost(PhoneSettings settings)
        {
            if (!File.Exists(process.StartInfo.FileName))
            {
                throw new SoftphoneException("The PJSua file not found.");
            }

            var ringtoneFilePath = Path.Combine(ringtoneDirPath, RingtoneFileName);
            if (!File.Exists(ringtoneFilePath))
            {
                // The embedded ringtone is copied to disk when it is absent, because PJSua is
                // given a file path to play.
                WriteResourceToFile("Brarovo.Softphone.Host.Resources.ringback.wav", ringtoneFilePath);
            }

            // Zero means every port in the range is in use: GetFirstFreePort falls back to
            // FirstOrDefault's default for int.
            var localPort = GetFirstFreePort(settings.MinPort, settings.MaxPort, settings.TransportProtocol);
            if (localPort == 0)
            {
                throw new SoftphoneException("The port is used by another program.");
            }

            // The config file is looked up by relative name, so it is resolved against the current
            // working directory. When it exists, it replaces every generated argument.
            var useConfigFile = File.Exists(PjSuaConfigFileName);

            // The path is quoted here because BuildConsoleArguments appends it as-is after
            // --log-file.
            var logFilePath = $"\"{Path.Combine(internalLogPath, SoftphoneLogName)}\"";
            var arguments = BuildConsoleArguments(settings, logFilePath, ringtoneFilePath, useConfigFile, localPort);
            process.StartInfo.Arguments = arguments;

            process.Start();

            var processId = process.TryGetProcessId("PJSua", log);
            // Rebuilt with hideUnspecificArguments set, so the logged line masks the password and
            // omits the fixed options.
            var argumentsInfo = BuildConsoleArguments(settings, logFilePath, ringtoneFilePath, useConfigFile, localPort, true);
            log.Debug($"PJSua process {processId} started with arguments: {argumentsInfo}");

            if (useConfigFile)
            {
                DumpConfigFileContent();
            }

            // These calls require the supplied start info to redirect both output streams;
            // otherwise they throw.
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();

            // A process that has already exited counts as a start failure; processStarted stays
            // false, so Shutdown will not wait on it.
            if (process.HasExited)
            {
                log.Info("PJSua process has already exited.");
                throw new SoftphoneException("Process has exited");
            }

            processStarted = true;
        }

        public IPhone Create(PhoneSettings settings)
        {
            processOutputParser = new ProcessOutputParser(process, log);
            StartHost(settings);

            // StandardInput is available only after the process has started, so the writer is
            // created after StartHost.
            processOutputWrite = new ProcessOutputWriter(process.StandardInput, log, settings.TransportProtocol);
            phone = new Phone(log, processOutputParser, processOutputWrite, settings);

            return phone;
        }

        public void Shutdown()
        {
            // If Create never ran or StartHost threw, there is no writer and no quit command is
            // sent.
            processOutputWrite?.Quit();

            try
            {
                if (processStarted)
                {
                    // Waits with no timeout, so Shutdown blocks until PJSua exits.
                    process.WaitForExit();
                }
            }
            catch (Exception e) when (e is Win32Exception || e is SystemException)
            {
                // The error is logged rather than rethrown, so the shutdown signal below is still
                // set.
                log.Error("Error occured on process exit waiting.", e);
            }

            shutdownSignal.Set();
        }

        /// <summary>
        /// With a config file, only the config switch is returned and no settings are validated.
        /// Otherwise STUN or TURN require a server address, and None without auto-detect must have
        /// none. With hideUnspecificArguments the password is masked, and the realm, logging, fixed
        /// media options and ringtone are left out for logging.
        /// </summary>
        private static string BuildConsoleArguments(PhoneSettings settings, string logFilePath, string ringtoneFilePath, bool useConfigFile, int localPort, bool hideUnspecificArguments = false)
        {
            if (useConfigFile)
            {
                return $"--config-file {PjSuaConfigFileName}";
            }

            if (settings.NatTraversalMethod.In(NatTraversalMethod.Stun, NatTraversalMethod.Turn) && settings.NatTraversalServerAddress.IsNullOrEmpty())
            {
                throw new ArgumentException($"{nameof(settings.NatTraversalMethod)}={settings.NatTraversalMethod}, but natTraversalServerAddress is empty.", nameof(settings));
            }

            if (settings.NatTraversalMethod == NatTraversalMethod.None && !settings.UseAutoNatDetect && !settings.NatTraversalServerAddress.IsNullOrEmpty())
            {
                throw new ArgumentException($"{nameof(settings.NatTraversalMethod)} is none, but natTraversalServerAddress={settings.NatTraversalServerAddress}", nameof(settings));
            }

            var serverAddress = QuoteArgument(settings.ServerAddress);
            var port = settings.Port;
            var transportProtocol = settings.TransportProtocol;

            var login = QuoteArgument(settings.Login);
            // The masked value is reused in the TURN credentials below, so those are hidden in the
            // log too.
            var password = hideUnspecificArguments ? "******" : QuoteArgument(settings.Password);

            var natTraversalServerAddress = QuoteArgument(settings.NatTraversalServerAddress);

            var consoleArguments = new StringBuilder(500);

            consoleArguments.Append($"--id sip:{login}@{serverAddress}:{port}");

            if (!hideUnspecificArguments)
            {
                consoleArguments.Append(" --realm *");
            }

            consoleArguments.Append(" --username " + login);
            consoleArguments.Append(" --password " + password);

            consoleArguments.Append($" --registrar sip:{serverAddress}:{port}{(settings.TransportProtocol == TransportProtocol.Tcp ? ";transport=tcp" : "")}");

            // UdpAndTcp adds neither switch, so both transports stay enabled; only Tcp adds the
            // ";transport=tcp" suffix above.
            if (transportProtocol == TransportProtocol.Udp)
            {
                consoleArguments.Append(" --no-tcp");
            }
            if (transportProtocol == TransportProtocol.Tcp)
            {
                consoleArguments.Append(" --no-udp");
            }

            if (!hideUnspecificArguments)
            {
                if (settings.EnableOzekiLog)
                {
                    consoleArguments.Append(" --log-file " + logFilePath + " --log-level 6 --log-append");
                }
                consoleArguments.Append(" --app-log-level 6");
            }

            if (settings.NatTraversalMethod == NatTraversalMethod.Stun)
            {
                consoleArguments.Append(" --stun-srv " + natTraversalServerAddress);
            }

            if (settings.NatTraversalMethod == NatTraversalMethod.Turn)
            {
                consoleArguments.Append(" --use-turn --turn-srv " + natTraversalServerAddress + " --turn-user " + login + " --turn-passwd " + password);
            }

            consoleArguments.Append($" --local-port {localPort}");

            if (!hideUnspecificArguments)
            {
                // These media and console options are fixed values, not taken from settings.
                consoleArguments.Append(" --srtp-keying 0 --snd-auto-close 1 --rtp-port 4000 --max-calls 1 --use-timer 1 --stdout-no-buf --no-color");
            }

            if (!hideUnspecificArguments)
            {
                consoleArguments.Append(" --play-file \"" + ringtoneFilePath + "\" --no-tones");
            }

            return consoleArguments.ToString();
        }

        /// <summary>
        /// Returns the value unchanged when it is null, empty, or has no space, tab or quote.
        /// Otherwise it wraps the value in quotes and escapes backslashes and quotes as the Windows
        /// command-line parser expects. Example: a"b c becomes "a\"b c", and x\ y\ becomes "x\
        /// y\\".
        /// </summary>
        private static string QuoteArgument(string value)
        {
            if (string.IsNullOrEmpty(value) || value.IndexOfAny(new[] { ' ', '\t', '"' }) < 0)
            {
                return value;
            }

            var quoted = new StringBuilder("\"");
            // Backslashes are held back and counted, because how many to write depends on the
            // character that follows them.
            var backslashes = 0;
            foreach (var ch in value)
            {
                if (ch == '\\')
                {
                    backslashes++;
                    continue;
                }

                // Before a quote, the backslashes are doubled and one more escapes the quote
                // itself. Before any other character they are written unchanged.
                quoted.Append('\\', ch == '"' ? backslashes * 2 + 1 : backslashes);
                backslashes = 0;
                quoted.Append(ch);
            }

            // Trailing backslashes are doubled so the closing quote is not read as escaped.
            return quoted.Append('\\', backslashes * 2).Append('"').ToString();
        }

        private void DumpConfigFileContent()
        {
            try
            {
                var configContent = File.ReadAllText(PjSuaConfigFileName);
                log.Info("Config file found. Arguments will be overriden:");
                log.Info(configContent);
            }
            catch (Exception e)
            {
                // A read failure is only logged, because the process has already been started with
                // the config switch.
                log.Error($"Cant read config file text: {e}");
            }
        }

        /// <summary>
        /// Gathers local ports in use for the selected transports and returns the lowest port from
        /// portMin through portMax that is not among them. For Tcp, both connections and listeners
        /// count. Example: with range 5060–5062 and 5060 busy, the result is 5061; if all three are
        /// busy, the result is 0.
        /// </summary>
        private static int GetFirstFreePort(int portMin, int portMax, TransportProtocol transportProtocol)
        {
            var ipGlobalProperties = IPGlobalProperties.GetIPGlobalProperties();

            IEnumerable<int> usedPorts;
            switch (transportProtocol)
            {
                case TransportProtocol.UdpAndTcp:
                    usedPorts =
                        ipGlobalProperties.GetActiveTcpConnections().Select(i => i.LocalEndPoint.Port)
                            .Concat(ipGlobalProperties.GetActiveTcpListeners().Select(i => i.Port).ToArray())
                            .Concat(ipGlobalProperties.GetActiveUdpListeners().Select(n => n.Port).ToArray());
                    break;
                case TransportProtocol.Tcp:
                    usedPorts =
                        ipGlobalProperties.GetActiveTcpConnections().Select(i => i.LocalEndPoint.Port)
                            .Concat(ipGlobalProperties.GetActiveTcpListeners().Select(i => i.Port).ToArray());
                    break;
                case TransportProtocol.Udp:
                    usedPorts = ipGlobalProperties.GetActiveUdpListeners().Select(n => n.Port).ToArray();
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(transportProtocol), transportProtocol, null);
            }

            var portSet = usedPorts.Where(i => i >= portMin && i <= portMax).ToHashSet();

            // The bounds are inclusive: 5060–5062 gives a length of 2 and a count of 3. If portMax
            // is one below portMin, the range is empty and 0 is returned; if it is lower still,
            // Enumerable.Range throws.
            var rangeLength = portMax - portMin;
            return Enumerable.Range(portMin, rangeLength + 1).FirstOrDefault(i => !portSet.Contains(i));
        }

        private static void WriteResourceToFile(string resourceName, string filePath)
        {
            using (var resource = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName))
            using (var file = new FileStream(filePath, FileMode.Create, FileAccess.Write))
            {
                if (resource == null) return;
                resource.CopyTo(file);
            }
        }

        #endregion
    }
}
