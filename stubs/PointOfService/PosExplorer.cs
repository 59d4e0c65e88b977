/*
 * Stand-in for POS for .NET (Microsoft.PointOfService): the explorer lists the installed devices,
 * which here are virtual ones, one file each in the folder $BRAROVO_DEVICES/pos/<device type>/
 * (default ./devices): the file name is the service object name. Each line added to the file is
 * an event of that device (see PosDevice).
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Microsoft.PointOfService
{
    public static class DeviceType
    {
        public const string Msr = "Msr";
        public const string Scanner = "Scanner";
        public const string RFIDScanner = "RFIDScanner";
    }

    public enum DeviceCompatibilities
    {
        Opos,
        CompatibilityLevel1,
        OposAndCompatibilityLevel1
    }

    public class DeviceInfo
    {
        internal DeviceInfo(string type, string path)
        {
            Type = type;
            Path = path;
            ServiceObjectName = System.IO.Path.GetFileName(path);
        }

        public string Type { get; private set; }

        public string ServiceObjectName { get; private set; }

        public string ManufacturerName => "Virtual";

        public string Description => "Virtual " + Type + " " + ServiceObjectName;

        public string HardwareDescription => Description;

        public string HardwareId => "VIRTUAL\\" + Type + "\\" + ServiceObjectName;

        internal string Path { get; private set; }
    }

    public class DeviceCollection : IEnumerable
    {
        private readonly List<DeviceInfo> devices;

        internal DeviceCollection(IEnumerable<DeviceInfo> devices)
        {
            this.devices = devices.ToList();
        }

        public int Count => devices.Count;

        public IEnumerator GetEnumerator()
        {
            return devices.GetEnumerator();
        }
    }

    public class PosExplorer
    {
        internal static string DevicesFolder =>
            Path.Combine(Environment.GetEnvironmentVariable("BRAROVO_DEVICES") ?? "devices", "pos");

        public DeviceCollection GetDevices(string type)
        {
            var folder = Path.Combine(DevicesFolder, type);
            var files = Directory.Exists(folder) ? Directory.GetFiles(folder).OrderBy(f => f) : Enumerable.Empty<string>();
            return new DeviceCollection(files.Select(file => new DeviceInfo(type, file)));
        }

        public DeviceCollection GetDevices(string type, DeviceCompatibilities compatibilities)
        {
            return GetDevices(type);
        }

        public PosDevice CreateInstance(DeviceInfo info)
        {
            switch (info.Type)
            {
                case DeviceType.Msr:
                    return new Msr(info);
                case DeviceType.Scanner:
                    return new Scanner(info);
                default:
                    throw new PosControlException("No service object for " + info.Type);
            }
        }
    }
}
