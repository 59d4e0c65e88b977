/*
 * Converts between a collection of Brarovo.Data weekdays and the DevExpress scheduler's WeekDays
 * flags through one seven-entry map.
 */
using System.Collections.Generic;
using System.Linq;

using WeKdays = Brarovo.Data.WeekDays;

using SchedulerWeekdays = DevExpress.XtraScheduler.WeekDays;

namespace Brarovo.UI.DbMaintenance
{
	internal static class WeekDaysExtensions
	{
		public static SchedulerWeekdays ToSchedulerWeekDays(this ICollection<WeKdays> weekDays)
		{
			// Starts from the zero flag value and ORs in each day's flag, so an empty collection
			// gives no days and duplicates change nothing. A day missing from the map throws
			// KeyNotFoundException.
			return weekDays.Aggregate(default(SchedulerWeekdays), (current, weekDay) => current | WeekdaysMap[weekDay]);
		}

		public static ISet<WeKdays> FromSchedulerWeekDays(this SchedulerWeekdays schedulerWeekDays)
		{
			var weKdayses = new HashSet<WeKdays>();
			// A map day is added only when all of its flag bits are set in the input.
			foreach (var kvp in WeekdaysMap)
				if ((schedulerWeekDays & kvp.Value) == kvp.Value)
					weKdayses.Add(kvp.Key);
			return weKdayses;
		}

		private static readonly IDictionary<WeKdays, SchedulerWeekdays> WeekdaysMap =
			new Dictionary<WeKdays, SchedulerWeekdays>
			{
				{WeKdays.MONDAY, SchedulerWeekdays.Monday},
				{WeKdays.TUESDAY, SchedulerWeekdays.Tuesday},
				{WeKdays.WEDNESDAY, SchedulerWeekdays.Wednesday},
				{WeKdays.THURSDAY, SchedulerWeekdays.Thursday},
				{WeKdays.FRIDAY, SchedulerWeekdays.Friday},
				{WeKdays.SATURDAY, SchedulerWeekdays.Saturday},
				{WeKdays.SUNDAY, SchedulerWeekdays.Sunday}
			};
	}
}
