/*
 * Holds a classified schedule with its hour, day-of-month and day-of-week tokens and turns it back
 * into a six-field string whose seconds and minutes are 0 and month is *. The parameterless form
 * stands for an unrecognized expression.
 */
namespace Brarovo.UI.Cron
{
	public class CronExpression
	{
		public CronExpression(CronExpressionType expressionType, CronToken hourToken, CronToken dayOfMonthToken,
		                      CronToken dayOfWeekToken)
		{
			ExpressionType = expressionType;
			HourToken = hourToken;
			DayOfMonthToken = dayOfMonthToken;
			DayOfWeekToken = dayOfWeekToken;
		}

		public CronExpression()
		{
			ExpressionType = CronExpressionType.Unknown;
		}

		public CronExpressionType ExpressionType { get; private set; }

		public CronToken HourToken { get; private set; }

		public CronToken DayOfMonthToken { get; private set; }

		public CronToken DayOfWeekToken { get; private set; }

		/// <summary>
		/// Hour 3, day 15 and weekday ? give "0 0 3 15 * ?".
		/// </summary>
		public override string ToString()
		{
			return
				string.Format("0 0 {0} {1} {2} {3}",
				              new object[] {HourToken, DayOfMonthToken, CronToken.WildCardAll, DayOfWeekToken});
		}
	}
}
