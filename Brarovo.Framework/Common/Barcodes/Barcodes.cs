using System.Linq;
using System.Text.RegularExpressions;

namespace Brarovo.Framework.Common.Barcodes
{
    public static class BarcodeEan13
    {
        /// <summary>
        /// Thirteen digits whose last one is the EAN check digit of the others.
        /// </summary>
        public static bool IsValid(string code)
        {
            if (code == null || code.Length != 13 || !code.All(char.IsDigit))
            {
                return false;
            }

            var sum = 0;
            for (var i = 0; i < 12; i++)
            {
                sum += (code[i] - '0') * (i % 2 == 0 ? 1 : 3);
            }

            return (10 - sum % 10) % 10 == code[12] - '0';
        }
    }

    public static class BarcodePdf417
    {
        private static readonly Regex EgaisMark = new Regex("^[0-9A-Z]{68}$");

        /// <summary>
        /// The alcohol excise mark in PDF417: 68 digits and capital Latin letters.
        /// </summary>
        public static bool IsEgaisMark(string code)
        {
            return code != null && EgaisMark.IsMatch(code);
        }
    }

    public static class BarcodeDataMatrix
    {
        private static readonly Regex EgaisMark = new Regex("^[0-9A-Za-z]{150}$");
        private static readonly Regex Mark = new Regex(@"^01\d{14}21[\x21-\x7E]+");

        /// <summary>
        /// The alcohol excise mark in DataMatrix: 150 letters and digits.
        /// </summary>
        public static bool IsEgaisMark(string code)
        {
            return code != null && EgaisMark.IsMatch(code);
        }

        /// <summary>
        /// A GS1 marking code: 01, the fourteen-digit GTIN, 21 and the serial number.
        /// </summary>
        public static bool IsMark(string code)
        {
            return code != null && Mark.IsMatch(code);
        }
    }

    public static class QrCodeFz54
    {
        private static readonly string[] Keys = { "t", "s", "fn", "i", "fp", "n" };

        /// <summary>
        /// A receipt QR code: t=...&amp;s=...&amp;fn=...&amp;i=...&amp;fp=...&amp;n=...
        /// </summary>
        public static bool IsValid(string code)
        {
            if (code == null)
            {
                return false;
            }

            var keys = code.Split('&').Select(part => part.Split('=')).Where(pair => pair.Length == 2 && pair[1].Length > 0)
                .Select(pair => pair[0]).ToList();
            return Keys.All(keys.Contains);
        }
    }

    public static class BarcodeCode128
    {
        private static readonly Regex UkraineMark = new Regex(@"^[A-Z]{4}\d{6}$");

        /// <summary>
        /// The excise stamp in Code128: a four-letter series and a six-digit number.
        /// </summary>
        public static bool IsUkraineMark(string code)
        {
            return code != null && UkraineMark.IsMatch(code);
        }
    }
}
