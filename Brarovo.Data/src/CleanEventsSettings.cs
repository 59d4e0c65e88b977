using System;
using System.Collections.Generic;
using System.Linq;

namespace Brarovo.Data
{
	public enum WeekDays
	{
		MONDAY,
		TUESDAY,
		WEDNESDAY,
		THURSDAY,
		FRIDAY,
		SATURDAY,
		SUNDAY
	}

	/// <summary>
	/// How old system events are cleaned: how many days of events are kept, how many days at most one
	/// cleaning removes, and when it runs. Two settings are equal when all of this is, whatever the order.
	/// </summary>
	public class CleanEventsSettings
	{
		private int eventsDaysToStore;
		private int maxEventDaysToClean;
		private bool isScheduleActive;
		private List<TimeSpan> timesOfDay = new List<TimeSpan>();
		private HashSet<WeekDays> daysOfWeek = new HashSet<WeekDays>();

		/// <summary>
		/// Days of events kept; 0 keeps them all.
		/// </summary>
		public int EventsDaysToStore
		{
			get { return eventsDaysToStore; }
			set { eventsDaysToStore = value; }
		}

		/// <summary>
		/// Days of events that one cleaning removes at most; 0 sets no limit.
		/// </summary>
		public int MaxEventDaysToClean
		{
			get { return maxEventDaysToClean; }
			set { maxEventDaysToClean = value; }
		}

		public bool IsScheduleActive
		{
			get { return isScheduleActive; }
			set { isScheduleActive = value; }
		}

		public List<TimeSpan> TimesOfDay
		{
			get { return timesOfDay; }
		}

		public ICollection<WeekDays> DaysOfWeek
		{
			get { return daysOfWeek; }
		}

		public override bool Equals(object obj)
		{
			var other = obj as CleanEventsSettings;
			return other != null
				&& eventsDaysToStore == other.eventsDaysToStore
				&& maxEventDaysToClean == other.maxEventDaysToClean
				&& isScheduleActive == other.isScheduleActive
				&& new HashSet<TimeSpan>(timesOfDay).SetEquals(other.timesOfDay)
				&& daysOfWeek.SetEquals(other.daysOfWeek);
		}

		public override int GetHashCode()
		{
			return eventsDaysToStore ^ maxEventDaysToClean << 8 ^ (isScheduleActive ? 1 << 16 : 0);
		}
	}

	public static class CleanEventsDefaults
	{
		public static readonly CleanEventsSettings DEFAULT_SETTINGS = new CleanEventsSettings
		{
			EventsDaysToStore = 90,
			MaxEventDaysToClean = 7
		};
	}
}
