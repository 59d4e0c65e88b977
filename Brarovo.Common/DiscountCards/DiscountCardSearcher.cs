using System;
using System.Text.RegularExpressions;

namespace Brarovo.Common.DiscountCards
{
    /// <summary>
    /// A discount card's number is either a number or a template for a group of cards: a regular expression
    /// (such as "7780\d{4}") that the numbers of the group match as a whole.
    /// </summary>
    public static class DiscountCardSearcher
    {
        private static readonly char[] TemplateChars = @"\^$.|?*+()[]{}".ToCharArray();

        /// <summary>
        /// Whether the text is a template for a group of cards: it holds a special character of regular expressions.
        /// </summary>
        public static bool IsCardGroup(string numberOrTemplate)
        {
            return numberOrTemplate != null && numberOrTemplate.IndexOfAny(TemplateChars) >= 0;
        }

        /// <summary>
        /// Whether the card number matches the template (or number) as a whole; a template that is no valid
        /// expression matches nothing.
        /// </summary>
        public static bool IsMatch(string template, string cardNumber)
        {
            if (string.IsNullOrEmpty(template) || cardNumber == null)
            {
                return false;
            }
            try
            {
                return Regex.IsMatch(cardNumber, "^(?:" + template + ")$");
            }
            catch (ArgumentException)
            {
                return false;
            }
        }
    }
}
