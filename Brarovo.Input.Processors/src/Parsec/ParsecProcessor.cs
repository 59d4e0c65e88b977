/*
 * Connects a card reader driven through the native Parsec library to the processor's card events.
 * CheckIsActive reads the config and decides whether the reader can be used. Attach creates the
 * poller once and opens it, each number it reports is raised as a successful card roll, and Detach
 * closes it. CheckIsActive should run before Attach, because that is the only place isReaderHex is
 * set, and Attach copies it into the poller.
 */
using System;
using System.IO;

using Brarovo.Framework.Common;
using Brarovo.Framework.Common.CardProcessor;

using log4net;

namespace Brarovo.Input.Processors.Parsec
{
    /// <summary>
    /// Процессор для обработки карт через считыватели, подключаемые к PTR08
    /// </summary>
    public sealed class ParsecProcessor : Processor
    {
        private readonly ReaderDevice parsecReaderDevice = ReaderDevice.CreateDevice(ReaderDeviceType.Parsec);

        private ParsecUtil parsecUtil;

        private bool isReaderHex;

        private void parsecUtil_CardDetected(object sender, EventArgs<string> e)
        {
            // The same card value fills both populated track slots, and the other two are null.
            var trackData = new MagnetTrackData(parsecReaderDevice, e.Value, null, e.Value, null);

            base.OnCardRollSucceeded(this, new EventArgs<MagnetTrackData>(trackData));
        }

        public override void Attach()
        {
            // Because of this check the handler is subscribed only once, even over repeated
            // Attach/Detach cycles on the same poller.
            if (parsecUtil == null)
            {
                parsecUtil = new ParsecUtil();
                parsecUtil.CardDetected += parsecUtil_CardDetected;
            }

            // The mode is copied on every Attach, so a config change picked up by CheckIsActive
            // applies on the next Attach.
            parsecUtil.IsReaderHex = isReaderHex;
            parsecUtil.Open();
        }

        public override bool CheckIsActive(ICardReaderConfig cardReaderConfig, IReaderDevicesConfig readerDevicesConfig)
        {
            isReaderHex = cardReaderConfig.ParsecReaderHex;

            // Active only when enabled in config, the library file exists (a relative name,
            // resolved against the current directory) and the process is 32-bit.
            return cardReaderConfig.ParsecReaderEnabled &&
                   File.Exists(ParsecUtil.LibraryName) &&
                   !Environment.Is64BitProcess;
        }

        public override void Detach()
        {
            parsecUtil?.Close();
        }
    }
}
