using System;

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
    }
}
