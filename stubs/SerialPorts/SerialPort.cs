/*
 * Stand-in for System.IO.Ports.SerialPort where Mono's own can't serve: Mono cannot open a
 * pseudo-terminal as a serial port (its line-signal ioctls fail there) and never raises
 * DataReceived. This port opens the device file (a real tty or one end of a pseudo-terminal pair,
 * e.g. from `socat pty,raw,echo=0,link=/tmp/com1 pty,raw,echo=0,link=/tmp/com1-device`), sets it to
 * raw mode, reads it on a background thread and raises DataReceived on a pool thread for what arrives. Lying in the
 * processors' namespace, it is the SerialPort that their code finds first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;

namespace Brarovo.Input.Processors
{
    public class SerialPort : System.IO.Ports.SerialPort
    {
        private static readonly ConstructorInfo ArgsConstructor = typeof(SerialDataReceivedEventArgs).GetConstructor(
            BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(SerialData) }, null);

        private readonly List<byte> received = new List<byte>();
        private FileStream stream;

        public SerialPort()
        {
        }

        public SerialPort(string portName)
            : base(portName)
        {
        }

        public SerialPort(string portName, int baudRate)
            : base(portName, baudRate)
        {
        }

        public new event SerialDataReceivedEventHandler DataReceived;

        public new bool DiscardNull { get; set; }

        public new bool IsOpen => stream != null;

        public new int BytesToRead
        {
            get
            {
                lock (received)
                {
                    return received.Count;
                }
            }
        }

        public new void Open()
        {
            if (IsOpen)
            {
                throw new InvalidOperationException("The port is already open.");
            }

            var file = new FileStream(PortName, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);
            var termios = new byte[256];
            var fd = (int)file.SafeFileHandle.DangerousGetHandle();
            if (tcgetattr(fd, termios) == 0)
            {
                cfmakeraw(termios);
                tcsetattr(fd, 0, termios);
            }

            stream = file;
            new Thread(() => ReadLoop(file, fd)) { IsBackground = true }.Start();
        }

        public new void Close()
        {
            var file = stream;
            stream = null;
            file?.Dispose();
            DiscardInBuffer();
        }

        public new string ReadExisting()
        {
            CheckOpen();
            lock (received)
            {
                var text = Encoding.GetString(received.ToArray());
                received.Clear();
                return text;
            }
        }

        public new int Read(byte[] buffer, int offset, int count)
        {
            lock (received)
            {
                CheckOpen();
                if (count == 0)
                {
                    return 0;
                }

                if (received.Count == 0 && !Monitor.Wait(received, ReadTimeout))
                {
                    throw new TimeoutException("The operation has timed out.");
                }

                count = Math.Min(count, received.Count);
                received.CopyTo(0, buffer, offset, count);
                received.RemoveRange(0, count);
                return count;
            }
        }

        public new int Read(char[] buffer, int offset, int count)
        {
            var bytes = new byte[count];
            count = Read(bytes, 0, count);
            return Encoding.GetChars(bytes, 0, count, buffer, offset);
        }

        public new void Write(byte[] buffer, int offset, int count)
        {
            CheckOpen();
            stream.Write(buffer, offset, count);
            stream.Flush();
        }

        public new void DiscardInBuffer()
        {
            lock (received)
            {
                received.Clear();
            }
        }

        protected override void Dispose(bool disposing)
        {
            Close();
            base.Dispose(disposing);
        }

        private void CheckOpen()
        {
            if (!IsOpen)
            {
                throw new InvalidOperationException("The port is closed.");
            }
        }

        private void ReadLoop(FileStream file, int fd)
        {
            var buffer = new byte[256];
            var pollFd = new[] { fd, 1 };
            try
            {
                while (stream == file)
                {
                    if (poll(pollFd, 1, 100) <= 0)
                    {
                        continue;
                    }

                    var count = file.Read(buffer, 0, buffer.Length);
                    if (count <= 0 || stream != file)
                    {
                        return;
                    }

                    lock (received)
                    {
                        received.AddRange(buffer.Take(count).Where(b => b != 0 || !DiscardNull));
                        Monitor.PulseAll(received);
                    }
                    // As on Windows, the event comes on a pool thread while the port goes on reading, so a
                    // handler that waits for the rest of a line finds it in the buffer.
                    ThreadPool.QueueUserWorkItem(_ => DataReceived?.Invoke(this, (SerialDataReceivedEventArgs)ArgsConstructor.Invoke(new object[] { SerialData.Chars })));
                }
            }
            catch (IOException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
        }

        [DllImport("libc", SetLastError = true)]
        private static extern int tcgetattr(int fd, byte[] termios);

        [DllImport("libc")]
        private static extern void cfmakeraw(byte[] termios);

        [DllImport("libc", SetLastError = true)]
        private static extern int tcsetattr(int fd, int optionalActions, byte[] termios);

        /// <summary>
        /// The pollfd array is pairs of (fd, events | revents &lt;&lt; 16); events 1 is POLLIN.
        /// </summary>
        [DllImport("libc", SetLastError = true)]
        private static extern int poll(int[] fds, uint count, int timeout);
    }
}
