using System.Linq;

namespace Brarovo.UI.Common.Helpers
{
    public static class NameSurnameFormatHelper
    {
        /// <summary>
        /// "Name Surname", leaving out the part that is empty.
        /// </summary>
        public static string NameWithSurname(string name, string surname)
        {
            return string.Join(" ", new[] { name, surname }.Where(part => !string.IsNullOrWhiteSpace(part)).Select(part => part.Trim()));
        }
    }
}
