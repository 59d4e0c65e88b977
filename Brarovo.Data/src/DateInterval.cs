using System;

namespace Brarovo.Data
{
	/// <summary>
	/// A period; an open end is null.
	/// </summary>
	public class DateInterval
	{
		public DateInterval(DateTime? from, DateTime? to)
		{
			From = from;
			To = to;
		}

		public DateTime? From { get; private set; }

		public DateTime? To { get; private set; }
	}
}
