using System.Collections.Generic;
using System.Linq;

namespace Brarovo.UI.Common
{
    public static class AsStringExtensions
    {
        /// <summary>
        /// The items (entities by their names) as one text, in order of their names.
        /// </summary>
        public static string AsString<T>(this IEnumerable<T> items, string separator = ", ")
        {
            return string.Join(separator, items.Select(item => item.ToString()).OrderBy(name => name));
        }
    }
}
