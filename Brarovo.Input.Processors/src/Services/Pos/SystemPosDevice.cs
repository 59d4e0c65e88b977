/*
 * Lists installed UPOS scanners or magnetic stripe readers and copies each device's names,
 * description and hardware id into a read-only snapshot object.
 */
using System.Collections.Generic;
using Microsoft.PointOfService;

namespace Brarovo.Input.Processors.Services.Pos
{
    public class SystemPosDevice : ISystemPosDevice
    {
        /// <summary>
        /// Setters are private, so values are set only from the DeviceInfo in EnumerateDevices.
        /// </summary>
        public string ServiceObjectName { get; private set; }

        public string ManufacturerName { get; private set; }

        public string Description { get; private set; }

        public string HardwareDescription { get; private set; }

        public string HardwareId { get; private set; }

        public static IReadOnlyCollection<ISystemPosDevice> EnumerateDevices(LocalDeviceType deviceType)
        {
            string type;
            // Only Scanner and Msr are mapped to UPOS type names; any other value throws
            // ArgumentException.
            switch (deviceType)
            {
                case LocalDeviceType.Scanner:
                    type = DeviceType.Scanner;
                    break;
                case LocalDeviceType.Msr:
                    type = DeviceType.Msr;
                    break;
                default:
                    throw new System.ArgumentException("deviceType");
            }
            // A new PosExplorer is created on each call rather than using the one shared by
            // PosExplorerWraper.
            var explorer = new PosExplorer();
            // Devices are filtered by OposAndCompatibilityLevel1; when none are found an empty
            // collection is returned.
            var devices = explorer.GetDevices(type, DeviceCompatibilities.OposAndCompatibilityLevel1);
            var result = new List<ISystemPosDevice>();
            foreach (DeviceInfo dev in devices)
            {
                var newDev = new SystemPosDevice
                {
                    ServiceObjectName = dev.ServiceObjectName,
                    ManufacturerName = dev.ManufacturerName,
                    Description = dev.Description,
                    HardwareDescription = dev.HardwareDescription,
                    HardwareId = dev.HardwareId
                };

                result.Add(newDev);
            }
            return result;
        }
    }
}
