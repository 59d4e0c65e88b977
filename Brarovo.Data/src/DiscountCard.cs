using System;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
	/// <summary>
	/// A discount card: its number (the card's slip), its owner, and the card type or the price category
	/// that it gives.
	/// </summary>
	public class DiscountCard : CachedEntity, IDeletable
	{
		private LocalizableValue name;
		private Card card;
		private DiscountCardType type;
		private ClientPriceCategory priceCategory;
		private bool deleted;

		protected DiscountCard()
		{
		}

		public DiscountCard(Guid id, LocalizableValue name, Card card) : base(id)
		{
			this.name = name;
			this.card = card;
		}

		public Card Card
		{
			get { return card; }
		}

		/// <summary>
		/// The card's number: the slip of its card.
		/// </summary>
		public string Track
		{
			get { return card == null ? null : card.Slip; }
		}

		public LocalizableValue Name
		{
			set { name = value; }
		}

		/// <summary>
		/// The owner's name.
		/// </summary>
		public string NameLocal
		{
			get { return name == null ? string.Empty : name.Local; }
		}

		public DiscountCardType Type
		{
			get { return type; }
			set { type = value; }
		}

		public ClientPriceCategory PriceCategory
		{
			get { return priceCategory; }
			set { priceCategory = value; }
		}

		/// <summary>
		/// The name of the card's type, else of its price category.
		/// </summary>
		public string CardTypeName
		{
			get { return type != null ? type.NameLocal : priceCategory != null ? priceCategory.NameLocal : string.Empty; }
		}

		public bool Deleted
		{
			get { return deleted; }
			set { deleted = value; }
		}
	}

	/// <summary>
	/// A type of discount cards; IsCard tells a type that cards are issued with.
	/// </summary>
	public class DiscountCardType : CachedEntity, IDeletable
	{
		private string name;
		private bool isCard;
		private bool deleted;

		protected DiscountCardType()
		{
		}

		public string NameLocal
		{
			get { return name; }
		}

		public bool IsCard
		{
			get { return isCard; }
		}

		public bool Deleted
		{
			get { return deleted; }
		}

		public override string ToString()
		{
			return name;
		}
	}
}
