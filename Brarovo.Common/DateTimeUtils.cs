using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Brarovo.Common
{
    public static class DateTimeUtils
    {
        /// <summary>
        /// The days of the week from Monday, with their names in the user's language (abbreviated or full).
        /// </summary>
        public static IEnumerable<KeyValuePair<DayOfWeek, string>> GetDayNames(bool abbreviated)
        {
            var format = CultureInfo.CurrentUICulture.DateTimeFormat;
            return Enumerable.Range(1, 7).Select(i => (DayOfWeek)(i % 7)).Select(day =>
                new KeyValuePair<DayOfWeek, string>(day, abbreviated ? format.GetAbbreviatedDayName(day) : format.GetDayName(day)));
        }
    }
}
