/*
 * Entry point of the softphone host: it parses its arguments, opens the log and attaches to the
 * parent process whose id it was given. It registers an IPC remoting channel of its own, builds
 * start settings for pjsua.exe next to the entry assembly, and hands a PhoneHost to the parent's
 * hosting service over remoting. The main thread then blocks on a manual-reset shutdown signal
 * that the parent's exit sets and that PhoneHost also receives; on release, everything unwinds
 * through the nested using blocks in reverse order.
 */
namespace Brarovo.Softphone.Host
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Reactive.Disposables;
    using System.Reflection;
    using System.Threading;
    using System.Runtime.Remoting;
    using System.Runtime.Remoting.Channels;

    using log4net;

    using Brarovo.Front.Api.Host.ConsoleUtils;
    using Brarovo.Framework.Common;
    using Brarovo.Softphone.Host.ConsoleUtils;
    using Brarovo.Softphone.Shared.Hosting;

    internal static class Program
    {
        [MTAThread]
        public static void Main(string[] args)
        {
            ConsoleWindow.Hide();

            var hostSetup = HostSetup.TryParse(args);
            if (hostSetup == null)
            {
                return;
            }

            using (var logger = new Logger(hostSetup.LogPath))
            {
                var log = logger.Log;
                try
                {
                    var pid = Process.GetCurrentProcess().Id;
                    DumpVersionInfo(pid, log);

                    // Without a running parent there is nothing to serve, so the host exits after
                    // the warning is logged.
                    var parentProcess = TryGetParentProcess(hostSetup.ParentProcessId, log);
                    if (parentProcess == null)
                    {
                        return;
                    }

                    using (parentProcess)
                    using (LogUnhandledExceptions(log))
                    using (CreateIpcChannel())
                    using (var shutdownSignal = new EventWaitHandle(false, EventResetMode.ManualReset))
                    {
                        EventHandler onParentExited = (s, e) =>
                        {
                            log.Info("Parent process exited.");
                            shutdownSignal.Set();
                        };

                        // The handler is attached and events are enabled before HasExited is
                        // checked, so a parent that exits at any point is caught either by the
                        // event or by the check.
                        parentProcess.Exited += onParentExited;
                        parentProcess.EnableRaisingEvents = true;

                        if (parentProcess.HasExited)
                        {
                            log.Info("Parent process has already exited.");
                            return;
                        }

                        // UseShellExecute must be false for the three standard streams to be
                        // redirected.
                        var startInfo = new ProcessStartInfo(GetPjsuaExecutablePath())
                        {
                            CreateNoWindow = true,
                            UseShellExecute = false,
                            RedirectStandardInput = true,
                            RedirectStandardOutput = true,
                            RedirectStandardError = true
                        };
                        // RemotingServices.Connect only builds a proxy; nothing crosses the
                        // channel until host.Connect below, which is where an unreachable parent
                        // first shows up as an exception.
                        var host = GetRemoteObjectProxy<IPhoneHostingService>(GetServiceUri(hostSetup.ParentProcessId));
                        using (var phoneHost = new PhoneHost(log, shutdownSignal, hostSetup.LogPath, hostSetup.RingtoneDirPath, startInfo))
                        {
                            log.Info("Connecting to parent process...");
                            host.Connect(phoneHost, pid);
                            log.Info("Connected to parent process");
                            // Blocks until the manual-reset signal is set, either by the parent's
                            // exit handler or through the handle given to PhoneHost.
                            shutdownSignal.WaitOne();
                            log.Info("Shutdown signal received");

                            parentProcess.Exited -= onParentExited;
                        }
                    }
                }
                catch (Exception e)
                {
                    // Failures are logged through the still-open logger and then rethrown.
                    log.Error("Initialization failed", e);
                    throw;
                }
            }
        }

        private static void DumpVersionInfo(int pid, ILog log)
        {
            var assemblyName = Assembly.GetExecutingAssembly().GetName();
            log.Info(new string('=', 80));
            log.InfoFormat("{0} ver. {1} pid={2}", assemblyName.Name, assemblyName.Version, pid);
            log.Info(new string('=', 80));
        }

        private static IDisposable LogUnhandledExceptions(ILog log)
        {
            UnhandledExceptionEventHandler handler =
                (c, e) => log.Error("UnhandledException in host domain:", (Exception)e.ExceptionObject);
            AppDomain.CurrentDomain.UnhandledException += handler;
            // Disposal removes the logging handler and leaves an empty handler subscribed in its
            // place.
            return Disposable.Create(() =>
            {
                AppDomain.CurrentDomain.UnhandledException -= handler;
                AppDomain.CurrentDomain.UnhandledException += (_, e) => { };
            });
        }

        private static IDisposable CreateIpcChannel()
        {
            var assemblyName = typeof(Program).Assembly.GetName().Name;
            var pid = Process.GetCurrentProcess().Id;
            // The channel name comes from this assembly's name and this process's id, so each host
            // instance gets its own channel; disposal unregisters it.
            var channelName = RemotingHelper.GetChannelName(assemblyName, pid);
            var ipcChannel = RemotingHelper.CreateAndRegisterIpcChannel(channelName, false);
            return Disposable.Create(() => ChannelServices.UnregisterChannel(ipcChannel));
        }

        private static T GetRemoteObjectProxy<T>(string url)
        {
            return (T)RemotingServices.Connect(typeof(T), url);
        }

        private static string GetServiceUri(int pid)
        {
            var hostVersion = typeof(IPhoneHost).Assembly.GetName().Version;
            var servicePoint = $"v{hostVersion}/HostingService";
            var channelName = RemotingHelper.GetChannelName(nameof(IPhoneHostingService), pid);
            var uri = new UriBuilder("ipc", channelName, -1, servicePoint).ToString();
            return uri;
        }

        private static Process TryGetParentProcess(int pid, ILog log)
        {
            try
            {
                // GetProcessById throws ArgumentException when no process with that id is running;
                // both that and InvalidOperationException are turned into null.
                return Process.GetProcessById(pid);
            }
            catch (Exception e) when (e is ArgumentException || e is InvalidOperationException)
            {
                log.Warn($"Cannot find parent process with pid {pid}: {e.Message}");
                return null;
            }
        }

        private static string GetPjsuaExecutablePath()
        {
            var binDir = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
            return Path.Combine(binDir, @"pjsua.exe");
        }
    }
}
