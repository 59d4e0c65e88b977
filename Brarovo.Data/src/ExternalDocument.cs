using System;
using System.Collections.Generic;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
	/// <summary>
	/// A document as it is exported to an outer accounting system; a document of the store names its id in
	/// <see cref="RmsDocumentGuid"/>.
	/// </summary>
	public class ExternalDocument : Entity
	{
		private ExternalDocumentType type;
		private Guid? rmsDocumentGuid;
		private DateTime? date;
		private string number;
		private bool? proccessed;
		private string storeCode;
		private string departmentName;
		private List<ExternalDocumentItem> items = new List<ExternalDocumentItem>();

		public ExternalDocumentType Type
		{
			get { return type; }
		}

		public Guid? RmsDocumentGuid
		{
			get { return rmsDocumentGuid; }
		}

		public DateTime? Date
		{
			get { return date; }
		}

		public string Number
		{
			get { return number; }
		}

		public bool? Proccessed
		{
			get { return proccessed; }
		}

		/// <summary>
		/// The code of the store that the document belongs to.
		/// </summary>
		public string StoreCode
		{
			get { return storeCode; }
		}

		public string DepartmentName
		{
			get { return departmentName; }
		}

		public List<ExternalDocumentItem> Items
		{
			get { return items; }
		}
	}

	/// <summary>
	/// A movement of money (cash taken in or paid out).
	/// </summary>
	public class ExternalCashFlow : ExternalDocument
	{
		private string comment;
		private decimal? sum;

		public string Comment
		{
			get { return comment; }
			set { comment = value; }
		}

		public decimal? Sum
		{
			get { return sum; }
		}
	}

	/// <summary>
	/// The takings of a cash register's session.
	/// </summary>
	public class ExternalProfitTaking : ExternalDocument
	{
		private int? sessionNumber;
		private int? cashRegisterNumber;
		private int? sessionFiscalNumber;
		private string cashRegisterSerial;
		private decimal? totalSum;

		public int? SessionNumber
		{
			get { return sessionNumber; }
		}

		public int? CashRegisterNumber
		{
			get { return cashRegisterNumber; }
		}

		public int? SessionFiscalNumber
		{
			get { return sessionFiscalNumber; }
		}

		public string CashRegisterSerial
		{
			get { return cashRegisterSerial; }
		}

		public decimal? TotalSum
		{
			get { return totalSum; }
		}
	}

	/// <summary>
	/// The hours of the employees of a department; an item per employee.
	/// </summary>
	public class ExternalEmployeeTimeSheetDocument : ExternalDocument
	{
		private string departmentId;

		public string DepartmentId
		{
			get { return departmentId; }
		}
	}

	/// <summary>
	/// The orders of a cash register's session; an item per dish (<see cref="ExternalOrderDocumentItem"/>).
	/// </summary>
	public class ExternalOrdersDocument : ExternalDocument
	{
		private int? sessionNumber;
		private int? cashRegisterNumber;
		private int? sessionFiscalNumber;
		private string cashRegisterSerialNumber;

		public int? SessionNumber
		{
			get { return sessionNumber; }
		}

		public int? CashRegisterNumber
		{
			get { return cashRegisterNumber; }
		}

		public int? SessionFiscalNumber
		{
			get { return sessionFiscalNumber; }
		}

		public string CashRegisterSerialNumber
		{
			get { return cashRegisterSerialNumber; }
		}
	}
}
