using System;

namespace Brarovo.Input.Processors.BarcodeDrivers
{
    /// <summary>
    /// Буфер ввода для одного BarcodeReader устройства.
    /// </summary>
    internal sealed class BarcodeBuffer
    {
        /// <summary>
        /// Статические данные буфера
        /// </summary>
        public char[] Data { get; private set; }

        /// <summary>
        /// Количество введенных пользователем символов
        /// </summary>
        public int Length { get; set; }

        /// <summary>
        /// Размер массива данных
        /// </summary>
        public int Size { get; set; }

        /// <summary>
        /// Добавляет один из полученных от устройства символов в буфер
        /// </summary>
        public bool Add(char c)
        {
            if (Data != null && Length < Data.Length)
            {
                Data[Length++] = c;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Создает внутренний буфер в памяти или очищает его (если он была создан ранее).
        /// </summary>
        public void Clear()
        {
            if (Data == null || Data.Length != Size)
            {
                Data = new char[Size];
            }
            else
            {
                Array.Clear(Data, 0, Data.Length);
            }
            Length = 0;
        }
    }
}
