using System;
using Brarovo.Framework.Common.XmlSerialization;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
	/// <summary>
	/// A line of an <see cref="ExternalDocument"/>: a product, dish or employee with its amount (or hours) and sum.
	/// </summary>
	public class ExternalDocumentItem : Entity
	{
		private string name;
		private decimal? amount;
		private decimal? sum;

		public string Name
		{
			get { return name; }
		}

		public decimal? Amount
		{
			get { return amount; }
		}

		public decimal? Sum
		{
			get { return sum; }
		}

		/// <summary>
		/// A row of the given type for one line of a document: the fields of the document, then those of the
		/// line, go into the row's fields of the same names.
		/// </summary>
		public static object Create(Type rowType, ExternalDocument document, ExternalDocumentItem item)
		{
			var row = Serializer.CreateObject(rowType);
			Serializer.FieldsCopy(document, row);
			Serializer.FieldsCopy(item, row);
			return row;
		}
	}

	/// <summary>
	/// A line of a document of a store, with the department that it belongs to.
	/// </summary>
	public class ExternalStoreDocumentItem : ExternalDocumentItem
	{
		private string departmentName;

		public string DepartmentName
		{
			get { return departmentName; }
		}
	}

	/// <summary>
	/// A line of a transfer between stores: the department that it comes from and the one that it goes to.
	/// </summary>
	public class ExternalInternalTransferItem : ExternalStoreDocumentItem
	{
		private string departmentNameFrom;

		public string DepartmentNameFrom
		{
			get { return departmentNameFrom; }
		}
	}

	/// <summary>
	/// A dish of a session's orders.
	/// </summary>
	public class ExternalOrderDocumentItem : ExternalDocumentItem
	{
		private decimal? dishSumAfterDiscount;
		private decimal? ndsSum;

		public decimal? DishSumAfterDiscount
		{
			get { return dishSumAfterDiscount; }
		}

		public decimal? NdsSum
		{
			get { return ndsSum; }
		}
	}
}
