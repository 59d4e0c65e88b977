/*
 * Exposes a PC/SC card reader, reached through GemCard's CardNative, as a POS for .NET RFID
 * scanner service object. Open hooks card insertion and removal, and enabling data events starts
 * watching the named reader. On insertion the card is connected and asked for its UID length, then
 * read with that length. The UID becomes the current tag and a DataEvent follows, while removal
 * resets the tag. Claim and Release do nothing, and tag-writing operations throw
 * NotSupportedException.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using GemCard;
using log4net;
using Microsoft.PointOfService;
using Microsoft.PointOfService.BaseServiceObjects;
using Brarovo.Framework.Common;
using Brarovo.Framework.Properties;

namespace Brarovo.Input.Processors.SmartCard
{
    [ServiceObject(DeviceType.RFIDScanner, "PCSCSmartCardReader", "PCSCSmartCardReader", 0, 0)]
    public class PCSCSmartCardReader : RFIDScannerBase
    {
        private static readonly LogWrapper logWrapper = new LogWrapper(typeof(PCSCSmartCardReader));

        private static log4net.ILog LOG => logWrapper.Log;

        public override bool DeviceEnabled
        {
            get { return deviceEnabled; }
            set { deviceEnabled = value; }
        }

        public override bool DataEventEnabled
        {
            get { return dataEventEnabled; }
            // True starts card events on deviceName and false stops them, even when the value is
            // unchanged.
            set
            {
                if (value)
                {
                    card.StartCardEvents(deviceName);
                }
                else
                {
                    card.StopCardEvents();
                }

                dataEventEnabled = value;
            }
        }

        /// <summary>
        /// Текущий идентификатор метки в виде строковых символов.
        /// (без пробелов)
        /// </summary>
        public string CurrentTagIdString => HexStringHelper.ToHexString(currentTag.TagId);

        /// <summary>
        /// Empty until a UID is read, and empty again after the card is removed.
        /// </summary>
        public override byte[] CurrentTagId => currentTag.TagId;

        public override byte[] CurrentTagUserData => currentTag.TagData;

        /// <summary>
        /// The two commands differ only in expected response length: 1 for the length query, then
        /// the UID length.
        /// </summary>
        private static readonly APDUCommand CommandAPDUGetUIDLength = new APDUCommand(0xFF, 0xCA, 0x00, 0x00, null, 1);
        private static APDUCommand CommandAPDUGetUID(byte length) => new APDUCommand(0xFF, 0xCA, 0x00, 0x00, null, length);

        /// <param name="deviceName">Device Name</param>
        public PCSCSmartCardReader(string deviceName)
        {
            card = new CardNative();
            currentTag = new RFIDTag();
            this.deviceName = deviceName;
            // With uidLength 0, a card that answers the length query with 0x9000 rather than SW1
            // 0x6C yields no tag.
            this.uidLength = 0;
            // The device name also serves as device path and description.
            DevicePath = Properties.DeviceDescription = deviceName;
        }

        public PCSCSmartCardReader(string deviceName, byte uidLength)
        {
            card = new CardNative();
            currentTag = new RFIDTag();
            this.deviceName = deviceName;
            // uidLength is the fallback length for cards whose length query succeeds outright.
            this.uidLength = uidLength;
            DevicePath = Properties.DeviceDescription = deviceName;
        }

        #region Service Object Interface member functions

        public override void Open()
        {
            base.Open();
            card.OnCardInserted += CardInserted;
            card.OnCardRemoved += CardRemoved;
        }

        public override void Close()
        {
            card.OnCardInserted -= CardInserted;
            card.OnCardRemoved -= CardRemoved;
            base.Close();
        }

        public override void Claim(int timeout)
        {
        }

        public override void Release()
        {
        }

        #endregion

        #region Events Handlers

        /// <summary>
        /// Fired when a new card is encountered
        /// </summary>
        public override event DataEventHandler DataEvent;

        public event EventHandler<EventArgs<string>> ErrorStringEvent;

        private void CardInserted(string reader)
        {
            try
            {
                // Shared mode leaves the reader usable by others; T0 or T1 is accepted.
                card.Connect(deviceName, SHARE.Shared, PROTOCOL.T0orT1);
                try
                {
                    LOG.Debug("Card ATR: " + HexStringHelper.ToHexString(card.GetAttribute(SCARD_ATTR_VALUE.ATR_STRING)));
                    APDUResponse response = card.Transmit(CommandAPDUGetUIDLength);

                    // SW1 0x6C means SW2 carries the length, so status 0x6C07 gives 7. A plain
                    // 0x9000 falls back to uidLength, and anything else gives 0, so nothing more
                    // is sent.
                    byte length = GetLengthOK(response) ? GetRecievedLength(response) : GetDataOK(response) ? this.uidLength : (byte)0;

                    if (length > 0)
                    {
                        response = card.Transmit(CommandAPDUGetUID(length));
                        if (GetDataOK(response))
                        {
                            // Response data is the tag id, with empty user data and the current
                            // time; the DataEvent status is 0.
                            currentTag = new RFIDTag(response.Data, new byte[] {  }, DateTime.Now);
                            DataEvent?.Invoke(this, new DataEventArgs(0));
                        }
                        else
                        {
                            LOG.Debug("Read card UID failed, response: " + response);
                        }
                    }
                }
                finally
                {
                    // Runs even when a command fails; Leave disconnects without resetting the
                    // card.
                    card.Disconnect(DISCONNECT.Leave);
                }
            }
            catch (Exception ex)
            {
                // Any failure, connect included, goes out as formatted text through
                // ErrorStringEvent, not as a UPOS error event.
                ErrorStringEvent?.Invoke(this,
                    new EventArgs<string>(string.Format(Resources.PCSCSmartCardReaderDeviceError, ex.Message)));
            }
        }

        private void CardRemoved(string reader)
        {
            currentTag = new RFIDTag();
        }

        #endregion

        #region Utilities

        public static bool IsAvailable(string device)
        {
            try
            {
                // True only for an exact name match; a null list or any exception gives false.
                var readers = new CardNative().ListReaders();
                return readers != null && readers.Contains(device);
            }
            catch (Exception ex)
            {
                LOG.Warn("PC/SC Smart card reader is not available.", ex);
                return false;
            }
        }

        public override void WriteTagDataImpl(byte[] tagId, byte[] userData, int start, int timeout, byte[] password,
            DateTime startTime)
        {
            throw new NotSupportedException();
        }

        public override void DisableTag(byte[] tagId, int timeout, byte[] password)
        {
            throw new NotSupportedException();
        }

        public override void LockTag(byte[] tagId, int timeout, byte[] password)
        {
            throw new NotSupportedException();
        }

        public override void WriteTagId(byte[] sourceTagId, byte[] destinationTagId, int timeout, byte[] password)
        {
            throw new NotSupportedException();
        }

        public override DirectIOData DirectIO(int command, int data, object obj)
        {
            // After VerifyState, data and obj are returned unchanged and nothing is sent to the
            // reader.
            VerifyState(false, false);
            return new DirectIOData(data, obj);
        }

        [DllImport("kernel32.dll")]
        public static extern int GetLastError();

        public static bool GetDataOK(APDUResponse response)
        {
            // 0x9000 is the ISO 7816 success status; GetLengthOK checks for SW1 0x6C, the wrong
            // expected length warning.
            return response.Status == 0x9000;
        }

        public static bool GetLengthOK(APDUResponse response)
        {
            return response.SW1 == 0x6C;
        }

        public static byte GetRecievedLength(APDUResponse response)
        {
            return response.SW2;
        }
        #endregion

        private readonly CardNative card;
        private readonly string deviceName;
        private readonly byte uidLength;
        private RFIDTag currentTag;
        private bool dataEventEnabled;
        private bool deviceEnabled;
    }
}
