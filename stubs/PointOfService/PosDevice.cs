/*
 * Stand-in for the POS for .NET device classes: a virtual device reads the lines that are added to
 * its file while it is open. A line "!" followed by text is a device error (ErrorEvent); any other
 * line is data: for an Msr "track1|track2|track3", for a Scanner the scanned code. As in POS for
 * .NET, events come only while the device is claimed and enabled with DataEventEnabled, and a
 * DataEvent turns DataEventEnabled off until the application sets it again.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;

namespace Microsoft.PointOfService
{
    public delegate void DataEventHandler(object sender, DataEventArgs e);

    public delegate void DeviceErrorEventHandler(object sender, DeviceErrorEventArgs e);

    public class DataEventArgs : EventArgs
    {
        public DataEventArgs(int status)
        {
            Status = status;
        }

        public int Status { get; private set; }
    }

    public enum ErrorResponse
    {
        Clear,
        ContinueInput,
        Retry
    }

    public class DeviceErrorEventArgs : EventArgs
    {
        public DeviceErrorEventArgs(string message)
        {
            Message = message;
        }

        public string Message { get; private set; }

        public ErrorResponse ErrorResponse { get; set; }
    }

    public class PosControlException : Exception
    {
        public PosControlException(string message)
            : base(message)
        {
        }
    }

    public struct DirectIOData
    {
        public DirectIOData(int data, object obj)
        {
            Data = data;
            Object = obj;
        }

        public int Data { get; private set; }

        public object Object { get; private set; }
    }

    public abstract class PosDevice
    {
        private readonly DeviceInfo info;
        private Timer timer;
        private long position;

        protected PosDevice(DeviceInfo info)
        {
            this.info = info;
        }

        public event DataEventHandler DataEvent;

        public event DeviceErrorEventHandler ErrorEvent;

        public bool Claimed { get; private set; }

        public bool DeviceEnabled { get; set; }

        public bool DataEventEnabled { get; set; }

        public bool FreezeEvents { get; set; }

        public bool AutoDisable { get; set; }

        public void Open()
        {
            if (timer != null)
            {
                throw new PosControlException("The device is already open");
            }
            position = new FileInfo(info.Path).Length;
            timer = new Timer(_ => ReadLines(), null, 100, 100);
        }

        public void Close()
        {
            timer?.Dispose();
            timer = null;
            Claimed = false;
            DeviceEnabled = false;
        }

        public void Claim(int timeout)
        {
            if (timer == null)
            {
                throw new PosControlException("The device is not open");
            }
            Claimed = true;
        }

        public void ClearInput()
        {
            position = new FileInfo(info.Path).Length;
        }

        protected abstract void SetData(string line);

        private void ReadLines()
        {
            lock (info)
            {
                if (!Claimed || !DeviceEnabled || !DataEventEnabled || FreezeEvents)
                {
                    return;
                }

                byte[] bytes;
                try
                {
                    using (var stream = new FileStream(info.Path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        stream.Position = Math.Min(position, stream.Length);
                        bytes = new byte[stream.Length - stream.Position];
                        stream.Read(bytes, 0, bytes.Length);
                    }
                }
                catch (IOException)
                {
                    return;
                }

                var end = Array.IndexOf(bytes, (byte)'\n');
                if (end < 0)
                {
                    return;
                }
                position += end + 1;
                var line = Encoding.ASCII.GetString(bytes, 0, end).TrimEnd('\r');

                if (line.StartsWith("!"))
                {
                    ErrorEvent?.Invoke(this, new DeviceErrorEventArgs(line.Substring(1)));
                    return;
                }

                SetData(line);
                DataEventEnabled = false;
                DataEvent?.Invoke(this, new DataEventArgs(0));
            }
        }
    }

    public class Msr : PosDevice
    {
        internal Msr(DeviceInfo info)
            : base(info)
        {
        }

        public byte[] Track1Data { get; private set; }

        public byte[] Track2Data { get; private set; }

        public byte[] Track3Data { get; private set; }

        protected override void SetData(string line)
        {
            var tracks = (line + "||").Split('|');
            Track1Data = Encoding.ASCII.GetBytes(tracks[0]);
            Track2Data = Encoding.ASCII.GetBytes(tracks[1]);
            Track3Data = Encoding.ASCII.GetBytes(tracks[2]);
        }
    }

    public class Scanner : PosDevice
    {
        internal Scanner(DeviceInfo info)
            : base(info)
        {
        }

        public byte[] ScanData { get; private set; }

        protected override void SetData(string line)
        {
            ScanData = Encoding.ASCII.GetBytes(line);
        }
    }
}
