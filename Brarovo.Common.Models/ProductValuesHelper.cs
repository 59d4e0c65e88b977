using System.Globalization;

namespace Brarovo.Common.Models.Helpers
{
    /// <summary>
    /// Food values as labels give them.
    /// </summary>
    public static class ProductValuesHelper
    {
        private const decimal KJoulesInKCal = 4.184m;

        private static readonly CultureInfo LabelCulture = CultureInfo.GetCultureInfo("ru-RU");

        public static decimal CalculateKJouleFromKCal(decimal kcal)
        {
            return kcal * KJoulesInKCal;
        }

        /// <summary>
        /// Grams of fat, proteins or carbohydrates per 100 g: "менее 0,5" below half a gram, tenths below 10 g,
        /// whole grams from there.
        /// </summary>
        public static string FormatMacrosByGOST(decimal grams)
        {
            if (grams < 0.5m)
            {
                return "менее 0,5";
            }
            return grams < 10 ? grams.ToString("0.0", LabelCulture) : decimal.Round(grams).ToString("0", LabelCulture);
        }

        /// <summary>
        /// Energy per 100 g: "менее 5" below 5, whole units from there.
        /// </summary>
        public static string FormatEnergyByGOST(decimal energy)
        {
            return energy < 5 ? "менее 5" : decimal.Round(energy).ToString("0", LabelCulture);
        }
    }
}
