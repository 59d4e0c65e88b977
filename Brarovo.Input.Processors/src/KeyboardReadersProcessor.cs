using System;

using Brarovo.Framework.Common;
using Brarovo.Framework.Common.CardProcessor;
using Brarovo.Input.Processors.Services.Keyboard;

namespace Brarovo.Input.Processors
{
    /// <summary>
    /// Обработчик карт, работающих через режим эмуляции клавиатуры:
    /// штрихкодов и магнитных карт.
    /// </summary>
    public sealed class KeyboardReadersProcessor : Processor
    {
        /// <summary>
        /// Аттачим драйвер?
        /// </summary>
        private bool attached;

        #region Actions
        
        /// <summary>
        /// Проверка возможности и необходимости запуска обработчика данных на стороне клиента.
        /// </summary>
        /// <param name="cardReaderConfig">
        /// Конфигурация обработчика карт из файла настроек.
        /// </param>
        /// <param name="readerDevicesConfig">
        /// Конфигурация обработчика устройств считывания карт.
        /// </param>
        /// <returns>
        /// true, если данный обработчик необходимо запустить.
        /// </returns>
        public override bool CheckIsActive(ICardReaderConfig cardReaderConfig, IReaderDevicesConfig readerDevicesConfig)
        {
            return true;
        }

        /// <summary>
        /// Конфигурация обработчика чтения данных карт.
        /// </summary>
        /// <param name="cardReaderConfig">
        /// Конфигурация обработчика устройств считывания карт.
        /// </param>
        /// <param name="readerDevicesConfig">
        /// Конфигурация обработчика устройств считывания карт.
        /// </param>
        public override void Configurate(ICardReaderConfig cardReaderConfig, IReaderDevicesConfig readerDevicesConfig)
        {
        }

        /// <summary>
        /// Эмуляция клаиватуры перехватывает буква за буквой. Когда происходит чтение штрихкода, один из процессоров кидает эвент <code>CardRolling</code>.
        /// </summary>
        /// <param name="sender">
        /// Ссылка на обработчик устройств чтения карт.
        /// </param>
        /// <param name="e">
        /// Аргументы события.
        /// </param>
        private void Driver_CardRolling(object sender, EventArgs e)
        {
            OnCardRollStarted(this, e);
        }

        /// <summary>
        /// Эмуляция клаиватуры перехватывает буква за буквой. Когда происходит чтение штрихкода, один из процессоров кидает эвент <code>CardRollCompleted</code>.
        /// </summary>
        /// <param name="sender">
        /// Ссылка на обработчик устройств чтения карт.
        /// </param>
        /// <param name="e">
        /// Аргументы события.
        /// </param>
        private void Driver_CardRollCompleted(object sender, EventArgs e)
        {
            OnCardRollCompleted(this, e);
        }

        /// <summary>
        /// Успешное считывание данных.
        /// </summary>
        /// <param name="sender">Сслыка на обработчик карт.</param>
        /// <param name="e">Эвент с данными.</param>
        private void Driver_CardRollSucceeded(object sender, EventArgs<MagnetTrackData> e)
        {
            OnCardRollCompleted(this, e);

            if (e.Value.ReaderDevice != null && e.Value.ReaderDevice.Type == ReaderDeviceType.Barcode)
            {
                var processedData = new MagnetTrackData(
                    e.Value.ReaderDevice,
                    e.Value.RawData,
                    @"<barcode class=""" + sender + @"""/>",
                    e.Value.Track2,
                    "barcode");

                OnCardRollSucceeded(sender, new EventArgs<MagnetTrackData>(processedData));
                return;
            }

            OnCardRollSucceeded(this, e);
        }

        /// <summary>
        /// Ошибка при чтении.
        /// </summary>
        /// <param name="sender">Ссылка на рабочий класс обработчика.</param>
        /// <param name="e">Описание ошибки.</param>
        private void Driver_CardRollFailed(object sender, CardRollFailedEventArgs e)
        {
            OnCardRollCompleted(this, e);
            OnCardRollFailed(this, new EventArgs<object>(e.Message));
        }

        #endregion

        #region Interface Implementation

        /// <summary>
        /// Подключает обработчик к устройству.
        /// </summary>
        public override void Attach()
        {
            if (attached)
                return;

            var driver = KeyboardDriver.Instance;
            driver.CardRolling += Driver_CardRolling;
            driver.CardRollCompleted += Driver_CardRollCompleted;
            driver.CardRollSucceeded += Driver_CardRollSucceeded;
            driver.CardRollFailed += Driver_CardRollFailed;
            attached = true;
        }

        /// <summary>
        /// Отключает обработчик от устройства.
        /// </summary>
        public override void Detach()
        {
            if (!attached)
                return;

            var driver = KeyboardDriver.Instance;
            driver.CardRolling -= Driver_CardRolling;
            driver.CardRollCompleted -= Driver_CardRollCompleted;
            driver.CardRollSucceeded -= Driver_CardRollSucceeded;
            driver.CardRollFailed -= Driver_CardRollFailed;
            attached = false;
        }

        #endregion
    }
}
