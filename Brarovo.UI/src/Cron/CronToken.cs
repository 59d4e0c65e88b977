/*
 * Represents one cron field as an Unknown, Single, SingleAndIncrement or List token. Each accessor
 * throws unless the token type matches, so callers check IsSingle, IsSingleAndIncrement or IsList
 * first. ValidateRange narrows a token to a numeric range in place and returns the same instance,
 * which lets the parser chain it after parsing.
 */
using System;
using System.Linq;

namespace Brarovo.UI.Cron
{
	public class CronToken
	{
		public const string WildCardAny = "?";
		public const string WildCardAll = "*";

		public CronToken()
		{
			TokenType = CronTokenType.Unknown;
		}

		public CronToken(string value)
		{
			TokenType = CronTokenType.Single;
			this.value = value;
		}

		public CronToken(int value)
		{
			TokenType = CronTokenType.Single;
			this.value = value.ToString();
		}

		public CronToken(int value, int increment)
		{
			TokenType = CronTokenType.SingleAndIncrement;
			this.value = value.ToString();
			this.increment = increment;
		}

		public CronToken(int[] valueList)
		{
			TokenType = CronTokenType.List;
			this.valueList = valueList;
		}

		public CronTokenType TokenType { get; private set; }

		/// <summary>
		/// Available for Single and SingleAndIncrement; a Single may hold digits or one of the two
		/// wildcards.
		/// </summary>
		public string Value
		{
			get
			{
				if (!IsSingle && !IsSingleAndIncrement)
				{
					throw new UnavailablePropertyException();
				}
				return value;
			}
		}

		/// <summary>
		/// Parses Value on every call, so it throws FormatException for the wildcards ? and *.
		/// </summary>
		public int IntValue
		{
			get
			{
				if (!IsSingle && !IsSingleAndIncrement)
				{
					throw new UnavailablePropertyException();
				}
				return int.Parse(Value);
			}
		}

		public int Increment
		{
			get
			{
				if (!IsSingleAndIncrement)
				{
					throw new UnavailablePropertyException();
				}
				return increment;
			}
		}

		public int[] ValueList
		{
			get
			{
				if (!IsList)
				{
					throw new UnavailablePropertyException();
				}
				return valueList;
			}
		}

		public bool SingleValueIsAny
		{
			get { return IsSingle && (Value == WildCardAny); }
		}

		public bool SingleValueIsAll
		{
			get { return IsSingle && (Value == WildCardAll); }
		}

		/// <summary>
		/// True for any Single that is not a wildcard; the parser builds these only from one or two
		/// digits.
		/// </summary>
		public bool SingleValueIsInt
		{
			get { return IsSingle && !SingleValueIsAll && !SingleValueIsAny; }
		}

		public bool IsSingle
		{
			get { return TokenType == CronTokenType.Single; }
		}

		public bool IsSingleAndIncrement
		{
			get { return TokenType == CronTokenType.SingleAndIncrement; }
		}

		public bool IsList
		{
			get { return TokenType == CronTokenType.List; }
		}

		/// <summary>
		/// Reverses parsing: "8/2" prints as "8/2" and a list prints comma-separated. Unknown
		/// tokens throw.
		/// </summary>
		public override string ToString()
		{
			switch (TokenType)
			{
				case CronTokenType.Single:
					return Value;
				case CronTokenType.SingleAndIncrement:
					return
						string.Format("{0}/{1}", new object[] {Value, Increment});
				case CronTokenType.List:
					return string.Join(",", ValueList);
				default:
					throw new ArgumentOutOfRangeException(string.Format("Unsupported TokenType: {0}", TokenType));
			}
		}

		public CronToken ValidateRange(int rangeLow, int rangeHigh)
		{
			switch (TokenType)
			{
				case CronTokenType.Single:

					// Wildcards skip the range check, which also keeps IntValue from parsing ? or
					// *.
					if (SingleValueIsAll || SingleValueIsAny) return this;

					if (IntValue < rangeLow || IntValue > rangeHigh)
					{
						TokenType = CronTokenType.Unknown;
					}
					break;
				case CronTokenType.SingleAndIncrement:
					// Start and step share one range, so for day of month 1..31 the value "1/0"
					// becomes Unknown.
					if (IntValue < rangeLow || IntValue > rangeHigh || Increment < rangeLow || Increment > rangeHigh)
					{
						TokenType = CronTokenType.Unknown;
					}
					break;
				case CronTokenType.List:
					// Math.Max keeps the count non-negative when rangeHigh is below rangeLow. The
					// range's order drives the result, so day of week 1..7 turns [0,2,9] into [2].
					// No overlap makes the token Unknown.
					var intersection = Enumerable.Range(rangeLow, Math.Max(0, rangeHigh - rangeLow + 1)).Intersect(ValueList).ToArray();
					if (!intersection.Any())
					{
						TokenType = CronTokenType.Unknown;
						break;
					}
					valueList = intersection;
					break;
				case CronTokenType.Unknown:
					break;
				default:
					throw new NotSupportedException(string.Format("Unsupported TokenType: {0}", TokenType));
			}
			return this;
		}

		private readonly int increment;

		private int[] valueList;

		private string value;

		private sealed class UnavailablePropertyException : Exception
		{
			public UnavailablePropertyException()
				: base("Property is unavailable for current TokenType")
			{
			}
		}

	}
}
