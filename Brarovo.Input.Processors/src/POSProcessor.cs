/*
 * Connects point-of-service magnetic stripe and barcode devices, chosen from the reader-devices
 * configuration, to the processor's card-roll events. CheckIsActive configures the processor
 * itself, so the devices are known before Attach activates the matching wrappers and subscribes to
 * their events; Detach deactivates them and unsubscribes. The chosen devices are held in static
 * fields, so every instance shares them and the latest Configurate call wins.
 */
using System.Collections.Generic;
using System.Linq;

using Brarovo.Framework.Common;
using Brarovo.Framework.Common.CardProcessor;
using Brarovo.Front.Localization.Resources;
using Brarovo.Input.Processors.Services.Pos;

namespace Brarovo.Input.Processors
{
    /// <summary>
    /// Обработчик магнитных карт, ISO.
    /// </summary>
    public sealed class POSProcessor : Processor
    {
        /// <summary>
        /// Устройство считывания Track 1 и  Track 2
        /// </summary>
        private static ReaderDevice msrReader;

        /// <summary>
        /// Устройство считывания штрихкодов.
        /// </summary>
        private static ReaderDevice barcodeReader;

        public override bool CheckIsActive(ICardReaderConfig cardReaderConfig, IReaderDevicesConfig readerDevicesConfig)
        {
            // Configurate runs here as a side effect, so activity is judged from the same
            // PosDevices list that Attach later uses.
            Configurate(cardReaderConfig, readerDevicesConfig);
            return msrReader != null || barcodeReader != null;
        }

        public override void Attach()
        {
            if (msrReader != null)
            {
                MagneticStripeReaderWrapper.Activate(msrReader.DeviceId);
                MagneticStripeReaderWrapper.OnCardRolled += MagneticStripeReader_CardSlided;
                // The wrappers' failure events bind to the one-argument OnCardRollFailed below,
                // which adds the localized failure message.
                MagneticStripeReaderWrapper.OnCardRollFailed +=OnCardRollFailed;
            }

            if (barcodeReader != null)
            {
                ScannerWrapper.Activate(barcodeReader.DeviceId);
                ScannerWrapper.OnCardRolled += ScannerWrapper_CardRolled;
                ScannerWrapper.OnCardRollFailed += OnCardRollFailed;
            }
        }

        public override void Detach()
        {
            if (msrReader != null)
            {
                MagneticStripeReaderWrapper.Deactivate();
                MagneticStripeReaderWrapper.OnCardRolled -= MagneticStripeReader_CardSlided;
                MagneticStripeReaderWrapper.OnCardRollFailed -= OnCardRollFailed;
            }

            if (barcodeReader != null)
            {
                ScannerWrapper.Deactivate();
                ScannerWrapper.OnCardRolled -= ScannerWrapper_CardRolled;
                ScannerWrapper.OnCardRollFailed -= OnCardRollFailed;
            }
        }

        public override void Configurate(ICardReaderConfig cardReaderConfig, IReaderDevicesConfig readerDevicesConfig)
        {
            // Takes the first device of each type and ignores any further ones; if a type is
            // missing, its field stays null and Attach and Detach skip it.
            msrReader = readerDevicesConfig.PosDevices.FirstOrDefault(posDevice => posDevice.Type == ReaderDeviceType.CardReader);
            barcodeReader = readerDevicesConfig.PosDevices.FirstOrDefault(posDevice => posDevice.Type == ReaderDeviceType.Barcode);
        }

        private void MagneticStripeReader_CardSlided(object sender, List<string> tracks)
        {
            if (tracks.Count > 0)
            {
                var data = new MagnetTrackData(msrReader, null, tracks[0], tracks[1], tracks[2]);
                OnCardRollSucceeded(sender, new EventArgs<MagnetTrackData>(data));
            }
        }

        private void ScannerWrapper_CardRolled(object sender, string track)
        {
            // Barcode data carries the same text as both raw data and track, with a tag naming
            // this processor by its ToString() value and the card type "barcode".
            var data = new MagnetTrackData(barcodeReader, track, @"<barcode class=""" + this + @"""/>", track, "barcode");
            OnCardRollSucceeded(sender, new EventArgs<MagnetTrackData>(data));
        }

        private void OnCardRollFailed(object sender)
        {
            OnCardRollFailed(sender, new EventArgs<object>(InputProcessorsLocalResources.CardRollFailed));
        }
    }
}
