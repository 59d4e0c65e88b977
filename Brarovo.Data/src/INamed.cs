using System.Collections.Generic;
using System.Linq;

namespace Brarovo.Data
{
	/// <summary>
	/// An entity with a name in the local language.
	/// </summary>
	public interface INamed
	{
		string NameLocal { get; }
	}

	public static class NamedExtensions
	{
		public static IEnumerable<T> OrderByNameLocal<T>(this IEnumerable<T> items) where T : INamed
		{
			return items.OrderBy(item => item.NameLocal);
		}

		/// <summary>
		/// The names, joined by the separator.
		/// </summary>
		public static string AsString<T>(this IEnumerable<T> items, string separator = ", ") where T : INamed
		{
			return string.Join(separator, items.Select(item => item.NameLocal));
		}
	}
}
