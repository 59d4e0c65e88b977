using System.Linq;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
	/// <summary>
	/// A user, courier or waiter.
	/// </summary>
	[DataClass("User")]
	public class User : CachedEntity
	{
		private string name;
		private bool representsFranchiseConnectionGroup;
		private string code;
		private string lastName;
		private string firstName;
		private string middleName;
		private Gender gender;
		private DateInfo birthday;
		private string address;
		private string phone;
		private string cellPhone;
		private string email;
		private string company;
		private Role mainRole;
		private SupplierType supplierType;
		private ClientPriceCategory priceCategory;
		private long? hireDate;
		private JurPerson jurPerson;
		private string note;
		private Conception conception;
		private Card authCard;
		private string pin;
		private string loginName;
		private PassportInfo passportInfo;
		private string taxpayerIdNumber;
		private string accountingReasonCode;
		private string businessClassificationCode;
		private string economicActivityClassificationCode;
		private string bank;
		private string bik;
		private string settlementAccount;
		private string correspondentAccount;
		private string legalAddress;
		private string actualAddress;
		private string iban;
		private string swiftBic;
		private string registrationNumber;

		protected User()
		{
		}

		public User(System.Guid id, string name) : base(id)
		{
			this.name = name;
		}

		public string Name
		{
			get { return name; }
		}

		public string NameLocal
		{
			get { return name; }
		}

		/// <summary>
		/// Whether this supplier stands for a franchise connection group of another office.
		/// </summary>
		public bool RepresentsFranchiseConnectionGroup
		{
			get { return representsFranchiseConnectionGroup; }
		}

		public string Code
		{
			get { return code; }
		}

		public string LastName
		{
			get { return lastName; }
		}

		public string FirstName
		{
			get { return firstName; }
		}

		public string MiddleName
		{
			get { return middleName; }
		}

		public Gender Gender
		{
			get { return gender; }
		}

		public DateInfo Birthday
		{
			get { return birthday; }
		}

		public string Address
		{
			get { return address; }
		}

		public string Phone
		{
			get { return phone; }
		}

		public string CellPhone
		{
			get { return cellPhone; }
		}

		public string Email
		{
			get { return email; }
		}

		public string Company
		{
			get { return company; }
		}

		public Role MainRole
		{
			get { return mainRole; }
		}

		public SupplierType SupplierType
		{
			get { return supplierType; }
		}

		public ClientPriceCategory PriceCategory
		{
			get { return priceCategory; }
		}

		public long? HireDate
		{
			get { return hireDate; }
		}

		public JurPerson JurPerson
		{
			get { return jurPerson; }
		}

		public string Note
		{
			get { return note; }
		}

		public Conception Conception
		{
			get { return conception; }
		}

		public Card AuthCard
		{
			get { return authCard; }
		}

		public string Pin
		{
			get { return pin; }
		}

		public string LoginName
		{
			get { return loginName; }
		}

		public PassportInfo PassportInfo
		{
			get { return passportInfo; }
		}

		public string TaxpayerIdNumber
		{
			get { return taxpayerIdNumber; }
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

		public string Bank
		{
			get { return bank; }
		}

		public string Bik
		{
			get { return bik; }
		}

		public string SettlementAccount
		{
			get { return settlementAccount; }
		}

		public string CorrespondentAccount
		{
			get { return correspondentAccount; }
		}

		public string LegalAddress
		{
			get { return legalAddress; }
		}

		public string ActualAddress
		{
			get { return actualAddress; }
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

		/// <summary>
		/// The store that the user stands for as its supplier, if any.
		/// </summary>
		public bool TryGetRepresentedStore(out Store store)
		{
			store = EntityManager.INSTANCE.GetAll<Store>().FirstOrDefault(s => Equals(s.RepresentativeSupplier));
			return store != null;
		}
	}
}
