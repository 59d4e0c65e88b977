/*
 * Schedule shapes ParseExpression recognizes; Unknown marks every rejected expression.
 */
namespace Brarovo.UI.Cron
{
	public enum CronExpressionType
	{
		Unknown,
		Monthly,
		Weekly,
		DailySingleTime,
		DailyStartTimeAndInc,
		DailyTimeList
	}
}
