/*
 * Stand-in for GemCard, the PC/SC (winscard) wrapper, with virtual readers and cards: each file in
 * $BRAROVO_DEVICES/pcsc/ (default ./devices) is a reader named after the file, and a card lies on
 * it while the file holds the card's UID in hex (any other text is a card that doesn't answer, to
 * which Connect fails). Without that folder there is no PC/SC service:
 * CardNative can't be created. The card answers the PC/SC GET DATA command for
 * its UID (FF CA 00 00 Le) as a contactless reader does: the UID with 90 00 when Le is 0 or the
 * UID's length, else 6C and the right length.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;

namespace GemCard
{
    public enum SHARE
    {
        Exclusive = 1,
        Shared = 2,
        Direct = 3
    }

    public enum PROTOCOL
    {
        T0 = 1,
        T1 = 2,
        T0orT1 = 3
    }

    public enum DISCONNECT
    {
        Leave = 0,
        Reset = 1,
        Unpower = 2,
        Eject = 3
    }

    public enum SCARD_ATTR_VALUE
    {
        ATR_STRING = 0x00090303
    }

    public delegate void CardInsertedEventHandler(string reader);

    public delegate void CardRemovedEventHandler(string reader);

    public class APDUCommand
    {
        public APDUCommand(byte cla, byte ins, byte p1, byte p2, byte[] data, byte le)
        {
            Class = cla;
            Ins = ins;
            P1 = p1;
            P2 = p2;
            Data = data;
            Le = le;
        }

        public byte Class { get; private set; }

        public byte Ins { get; private set; }

        public byte P1 { get; private set; }

        public byte P2 { get; private set; }

        public byte[] Data { get; private set; }

        public byte Le { get; private set; }
    }

    public class APDUResponse
    {
        public APDUResponse(byte[] data, byte sw1, byte sw2)
        {
            Data = data;
            SW1 = sw1;
            SW2 = sw2;
        }

        public byte[] Data { get; private set; }

        public byte SW1 { get; private set; }

        public byte SW2 { get; private set; }

        public ushort Status => (ushort)(SW1 << 8 | SW2);

        public override string ToString()
        {
            return BitConverter.ToString(Data ?? new byte[0]) + " SW=" + Status.ToString("X4");
        }
    }

    public class CardNative
    {
        private static readonly byte[] ContactlessAtr = { 0x3B, 0x8F, 0x80, 0x01, 0x80, 0x4F, 0x0C, 0xA0, 0x00, 0x00, 0x03, 0x06, 0x03, 0x00, 0x01, 0x00, 0x00, 0x00, 0x00, 0x6A };

        private byte[] connectedUid;
        private Timer eventsTimer;

        public CardNative()
        {
            if (!Directory.Exists(ReadersFolder))
            {
                throw new Exception("The PC/SC service is not available");
            }
        }

        public event CardInsertedEventHandler OnCardInserted;

        public event CardRemovedEventHandler OnCardRemoved;

        private static string ReadersFolder =>
            Path.Combine(Environment.GetEnvironmentVariable("BRAROVO_DEVICES") ?? "devices", "pcsc");

        public string[] ListReaders()
        {
            return Directory.GetFiles(ReadersFolder).Select(Path.GetFileName).OrderBy(n => n).ToArray();
        }

        public void Connect(string reader, SHARE share, PROTOCOL protocol)
        {
            var hex = ReadCard(reader);
            if (hex == null)
            {
                throw new Exception("No card on the reader " + reader);
            }
            if (hex.Length % 2 != 0 || !hex.All(Uri.IsHexDigit))
            {
                throw new Exception("The card on the reader " + reader + " doesn't answer");
            }

            connectedUid = Enumerable.Range(0, hex.Length / 2).Select(i => Convert.ToByte(hex.Substring(i * 2, 2), 16)).ToArray();
        }

        public void Disconnect(DISCONNECT disposition)
        {
            connectedUid = null;
        }

        public byte[] GetAttribute(SCARD_ATTR_VALUE attribute)
        {
            return ContactlessAtr;
        }

        public APDUResponse Transmit(APDUCommand command)
        {
            if (connectedUid == null)
            {
                throw new Exception("No card connected");
            }

            if (command.Class != 0xFF || command.Ins != 0xCA || command.P1 != 0 || command.P2 != 0)
            {
                return new APDUResponse(new byte[0], 0x6D, 0x00);
            }

            return command.Le == 0 || command.Le == connectedUid.Length
                ? new APDUResponse(connectedUid, 0x90, 0x00)
                : new APDUResponse(new byte[0], 0x6C, (byte)connectedUid.Length);
        }

        /// <summary>
        /// Watches the reader and raises OnCardInserted and OnCardRemoved.
        /// </summary>
        public void StartCardEvents(string reader)
        {
            StopCardEvents();
            var present = ReadCard(reader) != null;
            eventsTimer = new Timer(_ =>
            {
                var now = ReadCard(reader) != null;
                if (now == present)
                {
                    return;
                }

                present = now;
                if (now)
                {
                    OnCardInserted?.Invoke(reader);
                }
                else
                {
                    OnCardRemoved?.Invoke(reader);
                }
            }, null, 100, 100);
        }

        public void StopCardEvents()
        {
            eventsTimer?.Dispose();
            eventsTimer = null;
        }

        /// <summary>
        /// What the reader's file holds, or null when no card lies on it.
        /// </summary>
        private static string ReadCard(string reader)
        {
            try
            {
                var hex = File.ReadAllText(Path.Combine(ReadersFolder, reader)).Trim();
                return hex.Length == 0 ? null : hex;
            }
            catch (IOException)
            {
                return null;
            }
        }
    }
}
