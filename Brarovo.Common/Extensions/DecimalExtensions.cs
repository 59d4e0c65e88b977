using System;

namespace Brarovo.Common.Extensions
{
    public static class DecimalExtensions
    {
        /// <summary>
        /// The places of an amount of goods that the server keeps.
        /// </summary>
        public const int AmountPrecision = 3;

        /// <summary>
        /// The amount rounded as the server keeps amounts of goods, halves away from zero.
        /// </summary>
        public static decimal RoundAmountAsServer(this decimal value)
        {
            return Math.Round(value, AmountPrecision, MidpointRounding.AwayFromZero);
        }
    }
}
