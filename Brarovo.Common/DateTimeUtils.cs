using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Brarovo.Data;

namespace Brarovo.Common
{
    public static class DateTimeUtils
    {
        /// <summary>
        /// The operational day of the departments (all when null) now: today.
        /// </summary>
        public static DateTime GetOperationalDay(IEnumerable<DepartmentEntity> departments)
        {
            return GetOperationalDay(departments, DateTime.Now);
        }

        /// <summary>
        /// The operational day of the departments that the moment falls in: its date.
        /// </summary>
        public static DateTime GetOperationalDay(IEnumerable<DepartmentEntity> departments, DateTime date)
        {
            return date.Date;
        }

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
