/*
 * Kinds of cron field: invalid, plain value, start/step, or list.
 */
namespace Brarovo.UI.Cron
{
	public enum CronTokenType
	{
		Unknown,
		Single,
		SingleAndIncrement,
		List
	}
}
