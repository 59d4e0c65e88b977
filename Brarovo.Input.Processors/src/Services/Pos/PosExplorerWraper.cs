/*
 * Shares one lazily created PosExplorer and caches the Msr and Scanner controls it creates, keyed
 * by service object name. Repeated activation of the same device therefore reuses one control
 * object instead of creating another.
 */
using System.Collections.Generic;
using Microsoft.PointOfService;

namespace Brarovo.Input.Processors.Services.Pos
{
    public static class PosExplorerWraper
    {
        private static readonly Dictionary<string, Msr> createdMsrs = new Dictionary<string, Msr>();
        private static readonly Dictionary<string, Scanner> createdScanners = new Dictionary<string, Scanner>();

        private static PosExplorer explorer;
        /// <summary>
        /// Created on first use and never reset.
        /// </summary>
        private static PosExplorer Explorer => explorer ?? (explorer = new PosExplorer());

        public static DeviceCollection MsrDevices()
        {
            return Explorer.GetDevices(DeviceType.Msr);
        }
        public static DeviceCollection BarcodeScannerDevices()
        {
            return Explorer.GetDevices(DeviceType.Scanner);
        }

        public static Msr CreateMsrInstance(DeviceInfo info)
        {
            // A cached control is returned even when the passed DeviceInfo differs in other
            // fields.
            if (createdMsrs.ContainsKey(info.ServiceObjectName))
            {
                return createdMsrs[info.ServiceObjectName];
            }

            var msr = (Msr)Explorer.CreateInstance(info);
            createdMsrs[info.ServiceObjectName] = msr;
            return msr;
        }

        public static Scanner CreateScannerInstance(DeviceInfo info)
        {
            if (createdScanners.ContainsKey(info.ServiceObjectName))
            {
                return createdScanners[info.ServiceObjectName];
            }

            var scanner = (Scanner)Explorer.CreateInstance(info);
            createdScanners[info.ServiceObjectName] = scanner;
            return scanner;
        }
    }
}
