using System;
using System.IO.Ports;
using System.Threading;

using log4net;
using Brarovo.Framework.Common;
using Brarovo.Framework.Common.CardProcessor;

namespace Brarovo.Input.Processors
{
    /// <summary>
    /// Обработчик считывателя карт в зарубежных системах
    /// </summary>
    public sealed class ProximusRDProcessor : Processor
    {
        /// <summary>
        /// Лог
        /// </summary>
        private static readonly ILog LOG = LogFactory.Instance.GetLogger(typeof(ProximusRDProcessor));

        /// <summary>
        /// Имя COM-порта
        /// </summary>
        private string comPortName = "COM3";

        private int? dataLength = null;

        /// <summary>
        /// COM-Порт
        /// </summary>
        private SerialPort serialPort;

        /// <summary>
        /// Устройство считывания
        /// </summary>
        private readonly ReaderDevice proximusReaderDevice = ReaderDevice.CreateDevice(ReaderDeviceType.CardReader);

        /// <summary>
        /// Проверка возможности и необходимости запуска обработчика данных на стороне клиента
        /// </summary>
        /// <param name="cardReaderConfig">Конфигурация обработчика карт из файла настроек</param>
        /// <param name="readerDevicesConfig">Конфигурация обработчика устройств считывания карт</param>
        /// <returns>true, если данный обработчик необходимо запустить</returns>
        public override bool CheckIsActive(ICardReaderConfig cardReaderConfig, IReaderDevicesConfig readerDevicesConfig)
        {
            return !string.IsNullOrEmpty(cardReaderConfig.ProximusPortName);
        }

        /// <summary>
        /// Конфигурация обработчика чтения данных карт
        /// </summary>
        /// <param name="cardReaderConfig">Конфигурация обработчика устройств считывания карт</param>
        /// <param name="readerDevicesConfig">Конфигурация обработчика устройств считывания карт</param>
        public override void Configurate(ICardReaderConfig cardReaderConfig, IReaderDevicesConfig readerDevicesConfig)
        {
            comPortName = cardReaderConfig.ProximusPortName;
            dataLength = cardReaderConfig.ProximusDataLength;
        }

        /// <summary>
        /// Запуск обработчика данных с Proximus
        /// </summary>
        public override void Attach()
        {
            try
            {
                serialPort =
                    new SerialPort
                    {
                        DiscardNull = true,
                        PortName = comPortName,
                        BaudRate = 9600,
                        DataBits = 8,
                        StopBits = StopBits.One,
                    };

                serialPort.Open();
                serialPort.ReadExisting(); // Костыль для чистки COM-порта
                serialPort.DataReceived += SerialPortDataReceived;
            }
            catch (Exception e)
            {
                LOG.Error("Cannot open Proximus RD device.", e);
            }
        }

        /// <summary>
        /// Остановка обработчика данных с Proximus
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
                LOG.Error("Cannot close Proximus RD device.", e);
            }
        }

        /// <summary>
        /// Чтение данных с устройства
        /// </summary>
        /// <param name="sender">Класс, в котором произошло событие</param>
        /// <param name="e">Параметры события</param>
        private void SerialPortDataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            Thread.Sleep(50);

            var track = string.Empty;
            var rawData = string.Empty;

            try
            {
                if (serialPort.IsOpen)
                {
                    rawData = serialPort.ReadExisting().Trim();

                    // Формат обмена: /#F02#C40F29738B/
                    var fIndex = 0;

                    if ((fIndex = rawData.IndexOf("#F")) != -1)
                    {
                        fIndex = fIndex + 6;
                        var postFIndex = rawData.IndexOfAny(new[] { '#', '/' }, fIndex);
                        track = rawData.Substring(fIndex, (postFIndex != -1 ? postFIndex : rawData.Length) - fIndex);
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error("Cannot read data from Proximus RD device.", ex);
            }

            if (track.IsNullOrEmpty())
            {
                return;
            }

            if (dataLength.HasValue)
            {
                var length = dataLength.Value;
                if (length > 0 && track.Length > length)
                    track = track.Substring(track.Length - length, length);
            }

            var data = new MagnetTrackData(proximusReaderDevice, track, null, track, null, track);
            OnCardRollSucceeded(this, new EventArgs<MagnetTrackData>(data));
        }
    }
}
