/*
 * Parses a six-field cron string into a CronExpression limited to the schedule shapes the UI can
 * show. ParseExpression splits on spaces and requires fields one and two to be 0 and field five to
 * be *. It parses the hour, day-of-month and day-of-week fields through ParseToken and
 * CronToken.ValidateRange, then tries five shapes in order and returns the first match. A failed
 * check yields an Unknown expression rather than an exception.
 */
using System;
using System.Text.RegularExpressions;
using System.Linq;

namespace Brarovo.UI.Cron
{
	public static class CronExpressionParser
	{
		/// <summary>
		/// Never throws: any exception from parsing becomes an Unknown token, which every later
		/// single-value check rejects.
		/// </summary>
		public static CronToken ParseToken(string tokenString)
		{
			try
			{
				return ParseTokenUnsafe(tokenString);
			}
			catch (Exception)
			{
				return new CronToken();
			}
		}

		public static CronExpression ParseExpression(string cronExpression)
		{
			// Splitting on single spaces means doubled spaces create empty fields. Fewer than six
			// fields gives Unknown, and fields past the sixth are not read.
			var token = cronExpression.Split(new[] { ' ' }).ToArray();

			if (token.Length < 6) return new CronExpression();

			#region Some validations

			// Seconds and minutes must be the number 0. A step, list or wildcard fails, because
			// ValidateSingleValueToken requires a Single token first.
			if (!ValidateSingleValueToken(ParseToken(token[0]), tokenForValidate => tokenForValidate.SingleValueIsInt && tokenForValidate.IntValue == 0))
				return new CronExpression();
			if (!ValidateSingleValueToken(ParseToken(token[1]), tokenForValidate => tokenForValidate.SingleValueIsInt && tokenForValidate.IntValue == 0))
				return new CronExpression();
			if (!ValidateSingleValueToken(ParseToken(token[4]), tokenForValidate => tokenForValidate.Value == CronToken.WildCardAll))
				return new CronExpression();

			#endregion

			// ValidateRange changes each token in place: an out-of-range value turns it Unknown
			// and a list keeps only its in-range members, so the shape checks below see the
			// narrowed tokens.
			var hourToken = ParseToken(token[2]).ValidateRange(0, 23);
			var dayOfMonthToken = ParseToken(token[3]).ValidateRange(1, 31);
			var dayOfWeekToken = ParseToken(token[5]).ValidateRange(1, 7);

			// Order matters because the shapes overlap on the hour field. Example: "0 0 3 15 * ?"
			// has hour 3 and day 15 as numbers and weekday ?, so it is Monthly.
			if (ValidateSingleValueToken(hourToken, tokenForValidate => tokenForValidate.SingleValueIsInt))
				if (ValidateSingleValueToken(dayOfMonthToken, tokenForValidate => tokenForValidate.SingleValueIsInt))
					if (ValidateSingleValueToken(dayOfWeekToken, tokenForValidate => tokenForValidate.SingleValueIsAny))
						return new CronExpression(CronExpressionType.Monthly, hourToken, dayOfMonthToken, dayOfWeekToken);

			// Day of month ? with a numeric weekday or a weekday list is Weekly, e.g. "0 0 3 ? *
			// 2,4".
			if (ValidateSingleValueToken(hourToken, tokenForValidate => tokenForValidate.SingleValueIsInt))
				if (ValidateSingleValueToken(dayOfMonthToken, tokenForValidate => tokenForValidate.SingleValueIsAny))
					if (dayOfWeekToken.IsList || ValidateSingleValueToken(dayOfWeekToken, tokenForValidate => tokenForValidate.SingleValueIsInt))
						return new CronExpression(CronExpressionType.Weekly, hourToken, dayOfMonthToken, dayOfWeekToken);

			// IntValue here is the start of the step, so "1/1" and "1/3" both match; "0 0 3 1/1 *
			// ?" is DailySingleTime.
			if (ValidateSingleValueToken(hourToken, tokenForValidate => tokenForValidate.SingleValueIsInt) &&
				dayOfMonthToken.IsSingleAndIncrement && dayOfMonthToken.IntValue == 1)
				if (ValidateSingleValueToken(dayOfWeekToken, tokenForValidate => tokenForValidate.SingleValueIsAny))
					return new CronExpression(CronExpressionType.DailySingleTime, hourToken, dayOfMonthToken, dayOfWeekToken);

			// An hour step such as "8/2" with day of month * is DailyStartTimeAndInc.
			if (hourToken.IsSingleAndIncrement)
				if (ValidateSingleValueToken(dayOfMonthToken, tokenForValidate => tokenForValidate.SingleValueIsAll))
					if (ValidateSingleValueToken(dayOfWeekToken, tokenForValidate => tokenForValidate.SingleValueIsAny))
						return new CronExpression(CronExpressionType.DailyStartTimeAndInc, hourToken, dayOfMonthToken, dayOfWeekToken);

			// A list or a single number of hours with day of month * is DailyTimeList, e.g. "0 0
			// 8,12,18 * * ?".
			if (hourToken.IsList || ValidateSingleValueToken(hourToken, tokenForValidate => tokenForValidate.SingleValueIsInt))
				if (ValidateSingleValueToken(dayOfMonthToken, tokenForValidate => tokenForValidate.SingleValueIsAll))
					if (ValidateSingleValueToken(dayOfWeekToken, tokenForValidate => tokenForValidate.SingleValueIsAny))
						return new CronExpression(CronExpressionType.DailyTimeList, hourToken, dayOfMonthToken, dayOfWeekToken);

			return new CronExpression();
		}

		private static CronToken ParseTokenUnsafe(string tokenString)
		{
			// Patterns run from most to least specific. Each allows at most two digits per number,
			// so int.Parse cannot overflow.
			var incrementRegEx = new Regex(@"^\d{1,2}\/\d{1,2}$");
			if (incrementRegEx.IsMatch(tokenString))
			{
				var values = tokenString.Split(new[] { '/' })
										.Select(int.Parse)
										.ToArray();
				var value = values[0];
				var increment = values[1];
				return new CronToken(value, increment);
			}

			var listRegEx = new Regex(@"^(\d{1,2}\,)+\d{1,2}$");
			if (listRegEx.IsMatch(tokenString))
			{
				// Duplicates are dropped and values sorted, so "5,3,5" becomes [3,5].
				return new CronToken(tokenString.Split(new[] { ',' })
												.Select(int.Parse)
												.Distinct()
												.OrderBy(i => i)
												.ToArray());
			}

			// Accepts one or two digits, or a lone ? or *. Anything else falls through to an
			// Unknown token.
			var singleRegEx = new Regex(@"^\d{1,2}$|^[\?\*]$");
			if (singleRegEx.IsMatch(tokenString))
			{
				return new CronToken(tokenString);
			}

			return new CronToken();
		}

		/// <summary>
		/// IsSingle is tested first, so rules reading Value never run on list or Unknown tokens,
		/// whose Value getter throws.
		/// </summary>
		private static bool ValidateSingleValueToken(CronToken token, Predicate<CronToken> validationRule)
		{
			return token.IsSingle && validationRule(token);
		}
	}
}
