using System.Collections.Generic;
using System.Linq;
using Brarovo.Framework.Common;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
	/// <summary>
	/// A customer of the customer directory (delivery and discount-card owners).
	/// </summary>
	[DataClass("Customer")]
	public class Customer : CachedEntity, IDeletable
	{
		private string name;
		private string surname;
		private string cardNumber;
		private List<CustomerPhone> phones = new List<CustomerPhone>();
		private bool? personalDataConsent;
		private PersonalDataStatus personalDataStatus;
		private bool deleted;

		/// <summary>
		/// A new customer, with an id of its own.
		/// </summary>
		public Customer() : base(GuidGenerator.Next())
		{
		}

		public Customer(System.Guid id, string name) : base(id)
		{
			this.name = name;
		}

		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		public string Surname
		{
			get { return surname; }
			set { surname = value; }
		}

		/// <summary>
		/// The number of the customer's discount card.
		/// </summary>
		public string CardNumber
		{
			get { return cardNumber; }
			set { cardNumber = value; }
		}

		public List<CustomerPhone> Phones
		{
			get { return phones; }
		}

		/// <summary>
		/// The main phone, else the first one, else null.
		/// </summary>
		public CustomerPhone MainOrFirstPhone
		{
			get { return phones.FirstOrDefault(phone => phone.IsMain) ?? phones.FirstOrDefault(); }
		}

		public bool? PersonalDataConsent
		{
			get { return personalDataConsent; }
			set { personalDataConsent = value; }
		}

		public PersonalDataStatus PersonalDataStatus
		{
			get { return personalDataStatus; }
			set { personalDataStatus = value; }
		}

		public bool Deleted
		{
			get { return deleted; }
		}
	}

	/// <summary>
	/// A phone number of a customer.
	/// </summary>
	public class CustomerPhone
	{
		private string number;
		private bool isMain;

		protected CustomerPhone()
		{
		}

		public CustomerPhone(string number, bool isMain)
		{
			this.number = number;
			this.isMain = isMain;
		}

		public bool IsMain
		{
			get { return isMain; }
		}

		public override string ToString()
		{
			return number;
		}
	}

	/// <summary>
	/// Whether the customer's personal data were given.
	/// </summary>
	public enum PersonalDataStatus
	{
		NOT_PROVIDED,
		PROVIDED
	}
}
