/*
 * Binds the native PRx08 library for proximity card readers, where every call addresses a reader
 * by a short number. Enumerate returns a short, and the other calls return a Result in which Ok is
 * zero. ReadCardNumberRaw writes into a caller-supplied byte array and reports the card type and
 * length through out parameters, while ReadCardNumber returns the number as a ulong.
 */
using System.Runtime.InteropServices;

namespace Brarovo.Input.Processors.Parsec
{
    /// <summary>
    /// Обертка библиотеки PRx08
    /// </summary>
    public static class PRx08
    {
        /// <summary>
        /// Backed by short to match the native return width, so these values are compared
        /// numerically and must keep their order.
        /// </summary>
        public enum Result : short
        {
            Ok = 0,
            NoCardError = 1,
            ErrInvalidHandle = 2,
            Empty = 3,
            WrongParams = 4,
            CrcError = 5,
            InvalidData = 6,
            CommTimeout = 7,
            ReadError = 8,
            WriteError = 9,
            OverflowError = 10,
            JustOpened = 11,
            JustClosed = 12,
            NoImplemeted = 13
        };

        [DllImport("PRx08.dll", CharSet = CharSet.Unicode)]
        public static extern short Enumerate();

        [DllImport("PRx08.dll", CharSet = CharSet.Unicode)]
        public static extern Result OpenReader(short num);

        [DllImport("PRx08.dll", CharSet = CharSet.Unicode)]
        public static extern Result CloseReader(short num);

        /// <summary>
        /// The caller allocates cserial, and its size must cover whatever the native side writes;
        /// clen reports how many bytes were filled.
        /// </summary>
        [DllImport("PRx08.dll", CharSet = CharSet.Unicode)]
        public static extern Result ReadCardNumberRaw(short num, out short ctype,
            byte[] cserial, out short clen);

        [DllImport("PRx08.dll", CharSet = CharSet.Unicode)]
        public static extern Result ReadCardNumber(short num, out ulong cod);
    }
}
