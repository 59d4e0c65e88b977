using System;
using System.Collections.Concurrent;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace InputProcessors.Tests
{
    /// <summary>
    /// The device stand-ins' folder (one for the test run) and what the tests need around the devices.
    /// </summary>
    internal static class Devices
    {
        public static readonly string Folder = Path.Combine(Path.GetTempPath(), "brarovo-devices-" + Guid.NewGuid().ToString("N"));

        static Devices()
        {
            Directory.CreateDirectory(Folder);
            Environment.SetEnvironmentVariable("BRAROVO_DEVICES", Folder);
        }

        /// <summary>
        /// Writes a device file (creating its folder), e.g. "pcsc/Reader 0".
        /// </summary>
        public static string Put(string path, string content)
        {
            var file = Path.Combine(Folder, path);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, content);
            return file;
        }

        public static T Next<T>(this BlockingCollection<T> events, int timeoutMs = 5000)
        {
            T value;
            Assert.True(events.TryTake(out value, timeoutMs), "No event in time");
            return value;
        }
    }

    /// <summary>
    /// A pseudo-terminal pair: the processor opens PortName, the test is the device at the other end.
    /// </summary>
    internal sealed class Pty : IDisposable
    {
        public Pty()
        {
            Device = new FileStream("/dev/ptmx", FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);
            var master = (int)Device.SafeFileHandle.DangerousGetHandle();
            Assert.Equal(0, grantpt(master) | unlockpt(master));
            PortName = Marshal.PtrToStringAnsi(ptsname(master));
        }

        public string PortName { get; private set; }

        public FileStream Device { get; private set; }

        public void Send(string text)
        {
            var bytes = Encoding.ASCII.GetBytes(text);
            Device.Write(bytes, 0, bytes.Length);
            Device.Flush();
        }

        public void Dispose()
        {
            Device.Dispose();
        }

        [DllImport("libc")]
        private static extern int grantpt(int fd);

        [DllImport("libc")]
        private static extern int unlockpt(int fd);

        [DllImport("libc")]
        private static extern IntPtr ptsname(int fd);
    }
}
