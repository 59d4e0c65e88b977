using Brarovo.Framework.Data;

namespace Brarovo.Data
{
	/// <summary>
	/// The corporation that owns the legal persons and departments.
	/// </summary>
	public class CorporatedEntity : CachedEntity
	{
		private string name;
		private string description;

		protected CorporatedEntity()
		{
		}

		public string NameLocal
		{
			get { return name; }
		}

		public string Description
		{
			get { return description; }
		}
	}

	/// <summary>
	/// A legal person of the corporation, with its bank details.
	/// </summary>
	public class JurPerson : CachedEntity
	{
		private string name;
		private string inn;
		private string accountingReasonCode;
		private string businessClassificationCode;
		private string economicActivityClassificationCode;
		private string address;
		private string settlementAccount;
		private string bik;
		private string bank;
		private string correspondentAccount;
		private string description;
		private CorporatedEntity parent;
		private string iban;
		private string swiftBic;
		private string registrationNumber;

		public JurPerson()
		{
		}

		public string NameLocal
		{
			get { return name; }
		}

		public string Inn
		{
			get { return inn; }
		}

		public string AccountingReasonCode
		{
			get { return accountingReasonCode; }
		}

		public string BusinessClassificationCode
		{
			get { return businessClassificationCode; }
		}

		public string EconomicActivityClassificationCode
		{
			get { return economicActivityClassificationCode; }
		}

		public string Address
		{
			get { return address; }
		}

		public string SettlementAccount
		{
			get { return settlementAccount; }
		}

		public string Bik
		{
			get { return bik; }
		}

		public string Bank
		{
			get { return bank; }
		}

		public string CorrespondentAccount
		{
			get { return correspondentAccount; }
		}

		public string Description
		{
			get { return description; }
		}

		public CorporatedEntity Parent
		{
			get { return parent; }
		}

		public string Iban
		{
			get { return iban; }
		}

		public string SwiftBic
		{
			get { return swiftBic; }
		}

		public string RegistrationNumber
		{
			get { return registrationNumber; }
		}
	}

	public class Gender
	{
		public static readonly Gender MALE = new Gender("MALE");
		public static readonly Gender FEMALE = new Gender("FEMALE");

		private string name;

		protected Gender()
		{
		}

		private Gender(string name)
		{
			this.name = name;
		}

		public override bool Equals(object obj)
		{
			var other = obj as Gender;
			return other != null && other.name == name;
		}

		public override int GetHashCode()
		{
			return name.GetHashCode();
		}

		public override string ToString()
		{
			return name;
		}
	}

	/// <summary>
	/// A date that may lack its year (a birthday).
	/// </summary>
	public class DateInfo
	{
		private int day;
		private int month;
		private int year;

		protected DateInfo()
		{
		}

		public int Day
		{
			get { return day; }
		}

		public int Month
		{
			get { return month; }
		}

		public int Year
		{
			get { return year; }
		}
	}

	/// <summary>
	/// A time of day, in minutes from its start.
	/// </summary>
	public class DayTime
	{
		private int minutes;

		protected DayTime()
		{
		}

		public int Minutes
		{
			get { return minutes; }
		}
	}

	public class PassportInfo
	{
		private string series;
		private string number;
		private string issuer;
		private DateInfo issueDate;

		protected PassportInfo()
		{
		}

		public string Series
		{
			get { return series; }
		}

		public string Number
		{
			get { return number; }
		}

		public string Issuer
		{
			get { return issuer; }
		}

		public DateInfo IssueDate
		{
			get { return issueDate; }
		}
	}

	/// <summary>
	/// An employee's role, with its pay.
	/// </summary>
	public class Role : CachedEntity
	{
		private string name;
		private string code;
		private string comment;
		private decimal? advance;
		private DayTime attendanceOvertime;
		private bool canWorkBySubstitutedCard;
		private decimal? paymentPerHour;
		private decimal? steadySalary;

		protected Role()
		{
		}

		public string NameLocal
		{
			get { return name; }
		}

		public string Code
		{
			get { return code; }
		}

		public string Comment
		{
			get { return comment; }
		}

		public decimal? Advance
		{
			get { return advance; }
		}

		public DayTime AttendanceOvertime
		{
			get { return attendanceOvertime; }
		}

		public bool CanWorkBySubstitutedCard
		{
			get { return canWorkBySubstitutedCard; }
		}

		public decimal? PaymentPerHour
		{
			get { return paymentPerHour; }
		}

		public decimal? SteadySalary
		{
			get { return steadySalary; }
		}
	}

	/// <summary>
	/// A concept (brand) of the restaurants.
	/// </summary>
	public class Conception : CachedEntity
	{
		private string name;
		private string code;

		protected Conception()
		{
		}

		public string NameLocal
		{
			get { return name; }
		}

		public string Code
		{
			get { return code; }
		}
	}

	/// <summary>
	/// What a user is to the restaurant as a counteragent.
	/// </summary>
	public class SupplierType
	{
		public static readonly SupplierType SUPPLIER = new SupplierType("SUPPLIER");
		public static readonly SupplierType CLIENT = new SupplierType("CLIENT");
		public static readonly SupplierType EMPLOYEE = new SupplierType("EMPLOYEE");

		private string name;

		protected SupplierType()
		{
		}

		private SupplierType(string name)
		{
			this.name = name;
		}

		public string _Value
		{
			get { return name; }
		}
	}

	public class CounteragentType
	{
		public static readonly CounteragentType SUPPLIER = new CounteragentType("SUPPLIER");
		public static readonly CounteragentType CLIENT = new CounteragentType("CLIENT");
		public static readonly CounteragentType EMPLOYEE = new CounteragentType("EMPLOYEE");

		private string name;

		protected CounteragentType()
		{
		}

		private CounteragentType(string name)
		{
			this.name = name;
		}

		public string _Value
		{
			get { return name; }
		}
	}

	/// <summary>
	/// The kind of an account; accounts of debts name the kind of counteragent they are kept with.
	/// </summary>
	public class AccountType
	{
		public static readonly AccountType INVENTORY_ASSETS = new AccountType("INVENTORY_ASSETS");
		public static readonly AccountType EXPENSES = new AccountType("EXPENSES");
		public static readonly AccountType INCOME = new AccountType("INCOME");
		public static readonly AccountType DEBTS_OF_CLIENTS = new AccountType("DEBTS_OF_CLIENTS");
		public static readonly AccountType DEBTS_TO_SUPPLIERS = new AccountType("DEBTS_TO_SUPPLIERS");
		public static readonly AccountType DEBTS_OF_EMPLOYEES = new AccountType("DEBTS_OF_EMPLOYEES");

		private string name;

		protected AccountType()
		{
		}

		private AccountType(string name)
		{
			this.name = name;
		}

		public string _Value
		{
			get { return name; }
		}

		public CounteragentType CounteragentType
		{
			get
			{
				if (Equals(DEBTS_OF_CLIENTS))
				{
					return CounteragentType.CLIENT;
				}
				if (Equals(DEBTS_TO_SUPPLIERS))
				{
					return CounteragentType.SUPPLIER;
				}
				return Equals(DEBTS_OF_EMPLOYEES) ? CounteragentType.EMPLOYEE : null;
			}
		}

		public override bool Equals(object obj)
		{
			var other = obj as AccountType;
			return other != null && other.name == name;
		}

		public override int GetHashCode()
		{
			return name.GetHashCode();
		}
	}

	/// <summary>
	/// An account of the chart of accounts.
	/// </summary>
	public class Account : CachedEntity
	{
		private string name;
		private string code;
		private string description;
		private AccountType type;

		protected Account()
		{
		}

		public string NameLocal
		{
			get { return name; }
		}

		public string Code
		{
			get { return code; }
		}

		public string Description
		{
			get { return description; }
		}

		public AccountType Type
		{
			get { return type; }
		}

		public override string ToString()
		{
			return name;
		}
	}

	/// <summary>
	/// A schedule of an employee's pay rates.
	/// </summary>
	public class RateSchedule : CachedEntity
	{
		protected RateSchedule()
		{
		}
	}
}
