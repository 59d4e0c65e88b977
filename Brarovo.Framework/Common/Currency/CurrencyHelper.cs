using System;
using brarovo.Localization;

namespace Brarovo.Framework.Common.Currency
{
    public static class CurrencyHelper
    {
        /// <summary>
        /// Decimal places of money sums.
        /// </summary>
        public const int MoneyPrecision = 2;

        /// <summary>
        /// The value rounded to money precision, halves away from zero.
        /// </summary>
        public static decimal MoneyPrecisionMoneyRound(this decimal value)
        {
            return Math.Round(value, MoneyPrecision, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// The sum in words: "Одна тысяча двести рублей 05 копеек".
        /// </summary>
        public static string CreateCurrencyStr(decimal sum)
        {
            var value = Math.Abs(MoneyPrecisionMoneyRound(sum));
            var rubles = (long)Math.Truncate(value);
            var kopecks = (long)((value - rubles) * 100);
            var text = (sum < 0 ? "минус " : string.Empty) + NumberWords.ToWords(rubles, false, "рубль", "рубля", "рублей")
                + " " + kopecks.ToString("00") + " " + NumberWords.Plural(kopecks, "копейка", "копейки", "копеек");
            return char.ToUpper(text[0]) + text.Substring(1);
        }
    }
}
