/*
 * Reads card data from a serial-port reader set up by port name, prefix and suffix, and turns each
 * received message into a card-roll success or failure. Configurate copies the settings, then
 * Attach opens the port and subscribes to DataReceived. Each later message is handled on the
 * port's event thread by SerialPortDataReceived, which cuts out the track with a wildcard regular
 * expression built by ConvertWildcards. Detach unsubscribes and closes the port, and errors from
 * opening, closing and reading are logged instead of being passed on.
 */
using System;
using System.IO.Ports;
using System.Text.RegularExpressions;
using System.Threading;

using log4net;

using Brarovo.Framework.Common;
using Brarovo.Framework.Common.CardProcessor;
using Brarovo.Front.Localization.Resources;

namespace Brarovo.Input.Processors
{
    /// <summary>
    /// Обработчик считывателя карт в зарубежных системах
    /// </summary>
    public class KodosRDProcessor : Processor
    {
        /// <summary>
        /// Лог
        /// </summary>
        private static readonly ILog LOG = LogFactory.Instance.GetLogger(typeof (KodosRDProcessor));

        /// <summary>
        /// Имя COM-порта
        /// </summary>
        private string comPortName = "COM3";

        /// <summary>
        /// Префикс и суффикс данных.
        /// </summary>
        private string prefix = "";
        private string suffix = "";

        /// <summary>
        /// COM-Порт
        /// </summary>
        private SerialPort serialPort;

        /// <summary>
        /// Устройство считывания
        /// </summary>
        private readonly ReaderDevice kodosReaderDevice = ReaderDevice.CreateDevice(ReaderDeviceType.CardReader);

        /// <summary>
        /// Проверка возможности и необходимости запуска обработчика данных на стороне клиента
        /// </summary>
        /// <param name="cardReaderConfig">Конфигурация обработчика карт из файла настроек</param>
        /// <param name="readerDevicesConfig">Конфигурация обработчика устройств считывания карт</param>
        /// <returns>true, если данный обработчик необходимо запустить</returns>
        public override bool CheckIsActive(ICardReaderConfig cardReaderConfig, IReaderDevicesConfig readerDevicesConfig)
        {
            // Only the presence of a port name is checked here; whether the port really exists
            // shows up later, when Attach tries to open it.
            return !string.IsNullOrEmpty(cardReaderConfig.KodosPortName);
        }

        /// <summary>
        /// Конфигурация обработчика чтения данных карт
        /// </summary>
        /// <param name="cardReaderConfig">Конфигурация обработчика устройств считывания карт</param>
        /// <param name="readerDevicesConfig">Конфигурация обработчика устройств считывания карт</param>
        public override void Configurate(ICardReaderConfig cardReaderConfig, IReaderDevicesConfig readerDevicesConfig)
        {
            // Without this call Attach uses COM3, and the empty prefix and suffix make the pattern
            // match the whole trimmed message.
            comPortName = cardReaderConfig.KodosPortName;
            prefix = cardReaderConfig.KodosPrefix;
            suffix = cardReaderConfig.KodosSuffix;
        }

        /// <summary>
        /// Запуск обработчика данных с Kodos
        /// </summary>
        public override void Attach()
        {
            try
            {
                serialPort = new SerialPort
                             {
                                 DiscardNull = true,
                                 PortName = comPortName
                             };

                serialPort.Open();
                serialPort.ReadExisting(); // Костыль для чистки COM-порта
                serialPort.DataReceived += SerialPortDataReceived;
            }
            catch (Exception e)
            {
                // A failure at any step above leaves the handler unsubscribed, and the caller gets
                // no exception.
                LOG.Error("Cannot open Kodos RD device.", e);
            }
        }

        /// <summary>
        /// Остановка обработчика данных с Kodos
        /// </summary>
        public override void Detach()
        {
            try
            {
                serialPort.DataReceived -= SerialPortDataReceived;

                serialPort.Close();
            }
            catch (Exception e)
            {
                LOG.Error("Cannot close Kodos RD device.", e);
            }
        }

        /// <summary>
        /// Чтение данных с устройства
        /// </summary>
        /// <param name="sender">Класс, в котором произошло событие</param>
        /// <param name="e">Параметры события</param>
        private void SerialPortDataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // Waits 50 ms so that the rest of a message still arriving is in the buffer when
            // ReadExisting takes everything at once.
            Thread.Sleep(50);

            var track = string.Empty;
            var rawData = string.Empty;
            var isFault = false;

            try
            {
                if (serialPort.IsOpen)
                {
                    rawData = serialPort.ReadExisting().Trim();
                    // A reply of "No Card", in any letter case, counts as a failed read rather
                    // than as data.
                    isFault = string.Equals(rawData, "No Card", StringComparison.InvariantCultureIgnoreCase);

                    if (!isFault)
                    {
                        // A "*" next to the track group would compete with it for characters:
                        // prefix "AB*" gives "^AB.*(?<track>.+)...", where the greedy ".*" leaves
                        // a one-character track. Such settings are therefore turned into a failed
                        // read.
                        if (prefix.EndsWith("*"))
                            throw new BrarovoException(InputProcessorsLocalResources.KodosRDProcessor_SerialPortDataReceivedPrefix);

                        if (suffix.StartsWith("*"))
                            throw new BrarovoException(InputProcessorsLocalResources.KodosRDProcessor_SerialPortDataReceivedSuffix);

                        // With prefix "ID:" and suffix "?" the pattern is "^ID:(?<track>.+).$", so
                        // "ID:12345X" yields track "12345". If nothing matches, track stays empty
                        // and the message raises neither success nor failure.
                        var regexMatch = Regex.Match(rawData, @"^" + ConvertWildcards(prefix) + @"(?<track>.+)" + ConvertWildcards(suffix) + @"$");
                        if (regexMatch.Groups["track"].Success)
                            track = regexMatch.Groups["track"].Value;
                    }
                }
            }
            catch (Exception ex)
            {
                // Only serial-port errors and the configuration errors above become a failed read;
                // any other exception is rethrown on the port's event thread.
                if (!IsSerialIoException(ex) && !(ex is BrarovoException))
                    throw;

                LOG.Error("Cannot read data from Kodos RD device.", ex);
                isFault = true;
            }

            if (isFault)
            {
                LOG.Warn("Card roll failed");
                OnCardRollFailed(this, new EventArgs<object>(InputProcessorsLocalResources.CardRollFailed));
                return;
            }

            if (!string.IsNullOrEmpty(track))
            {
                // The extracted track goes in two positions, and the trimmed message as received
                // goes last.
                var data = new MagnetTrackData(kodosReaderDevice, track, string.Empty, track, string.Empty, rawData);
                OnCardRollSucceeded(this, new EventArgs<MagnetTrackData>(data));
            }
        }

        private static string ConvertWildcards(string pattern)
        {
            // Escapes the pattern so that only * and ? keep a meaning: "A*?" escapes to "A\*\?"
            // and becomes "A.*.".
            return Regex.Escape(pattern).Replace(@"\*", ".*").Replace(@"\?", ".");
        }

        private static bool IsSerialIoException(Exception e)
        {
            // These are the exception types that SerialPort calls such as Open and ReadExisting
            // can throw, for example InvalidOperationException when the port is closed.
            return e is InvalidOperationException ||
                   e is ArgumentException ||
                   e is System.IO.IOException ||
                   e is UnauthorizedAccessException ||
                   e is TimeoutException;
        }
    }
}
