using System;
using System.Linq;
using System.Runtime.InteropServices;

using log4net;

using Brarovo.Framework.Common;
using Brarovo.Framework.Common.CardProcessor;
using Brarovo.Input.Processors.ZReader;

namespace Brarovo.Input.Processors
{
    /// <summary>
    /// Обработчик считывателя Z-reader (Z-2 USB и подобных): номер приложенной карты.
    /// </summary>
    public sealed class ZReaderProcessor : Processor
    {
        private static readonly ILog Log = LogFactory.Instance.GetLogger(typeof(ZReaderProcessor));

        private readonly ReaderDevice zReaderDevice = ReaderDevice.CreateDevice(ReaderDeviceType.CardReader);

        /// <summary>
        /// Обработчик уведомлений считывателя; держим ссылку, пока библиотека может его вызвать.
        /// </summary>
        private readonly ZP_NOTIFYPROC notifyProc;

        private ZP_PORT_INFO port;
        private IntPtr handle;

        public ZReaderProcessor()
        {
            notifyProc = ReaderNotify;
        }

        /// <summary>
        /// Запускается, если считыватель включен в настройках и найден библиотекой.
        /// </summary>
        public override bool CheckIsActive(ICardReaderConfig cardReaderConfig, IReaderDevicesConfig readerDevicesConfig)
        {
            if (!cardReaderConfig.ZReaderEnabled)
            {
                return false;
            }

            try
            {
                var found = false;
                if (ZRIntf.ZR_Initialize(0) != ZRIntf.S_OK ||
                    ZRIntf.ZR_EnumReaders((ZR_RD_INFO info, ref ZP_PORT_INFO readerPort, IntPtr userData) =>
                    {
                        port = readerPort;
                        found = true;
                        return false;
                    }, IntPtr.Zero) != ZRIntf.S_OK)
                {
                    return false;
                }
                return found;
            }
            catch (Exception e) when (e is DllNotFoundException || e is EntryPointNotFoundException)
            {
                Log.Warn("Z-reader library is not available.", e);
                return false;
            }
        }

        public override void Attach()
        {
            var address = new ZP_PORT_ADDR { nType = port.nType, pName = port.szName };
            if (ZRIntf.ZR_Rd_Open(out handle, ref address) != ZRIntf.S_OK)
            {
                Log.Error("Cannot open Z-reader on port " + port.szName);
                handle = IntPtr.Zero;
                return;
            }

            zReaderDevice.DeviceId = port.szName;
            var settings = new ZP_NOTIFY_SETTINGS { nNMask = ZRIntf.ZR_RNF_EXIST_CARD, pfnCallback = notifyProc };
            if (ZRIntf.ZR_Rd_SetNotification(handle, ref settings) != ZRIntf.S_OK)
            {
                Log.Error("Cannot set Z-reader notifications");
            }
        }

        public override void Detach()
        {
            if (handle != IntPtr.Zero)
            {
                ZRIntf.ZR_CloseHandle(handle);
                handle = IntPtr.Zero;
            }
        }

        private bool ReaderNotify(uint nMsg, IntPtr nMsgParam, IntPtr pUserData)
        {
            if (nMsg == ZRIntf.ZR_RN_CARD_INSERT)
            {
                var card = (ZR_CARD_INFO)Marshal.PtrToStructure(nMsgParam, typeof(ZR_CARD_INFO));
                // Номер: длина, затем байты номера от младшего к старшему.
                var number = HexStringHelper.ToHexString(card.nNum.Skip(1).Take(card.nNum[0]).Reverse().ToArray());
                var data = new MagnetTrackData(zReaderDevice, number, string.Empty, number, string.Empty);
                OnCardRollSucceeded(this, new EventArgs<MagnetTrackData>(data));
            }
            return true;
        }
    }
}
