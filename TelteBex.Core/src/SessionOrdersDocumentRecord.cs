/*
 * Wraps an ExternalOrdersDocument as an export record. The constructor builds the comment,
 * department name and both sums once. The overrides return those stored values or read straight
 * from the wrapped document.
 */
using System;
using System.Linq;

using Brarovo.Common.Extensions;
using Brarovo.Common.Localization;
using Brarovo.Data;

namespace TelteBex.Core
{
	class SessionOrdersDocumentRecord : EmptyExportDocumentRecord
	{
		private readonly ExternalOrdersDocument externalOrdersDocument;
		private readonly string comment;
		private readonly string departments;
		private decimal sumWithNds;
		private decimal ndsSum;

		public SessionOrdersDocumentRecord(ExternalOrdersDocument item)
		{
			externalOrdersDocument = item;
			// The mask's placeholders are filled in this order: session number, cash register
			// number, session fiscal number, then cash register serial number.
			comment = string.Format(Properties.Resources.SessionOrdersDocumentRecordCommentMask,
				externalOrdersDocument.SessionNumber, externalOrdersDocument.CashRegisterNumber,
				externalOrdersDocument.SessionFiscalNumber, externalOrdersDocument.CashRegisterSerialNumber);
			departments = externalOrdersDocument.DepartmentName;
			// Each item is cast to ExternalOrderDocumentItem, so an item of any other type throws
			// here. A null sum counts as zero and empty Items gives 0. For example, items with
			// after-discount sums of 100 and null total 100.
			sumWithNds = externalOrdersDocument.Items.Sum(i => ((ExternalOrderDocumentItem)i).DishSumAfterDiscount ?? 0.0m);
			ndsSum = externalOrdersDocument.Items.Sum(i => ((ExternalOrderDocumentItem)i).NdsSum ?? 0.0m);
		}

		public override ExternalDocument ExternalDocument
		{
			get { return externalOrdersDocument; }
		}

		/// <summary>
		/// Returns the same value as Date below.
		/// </summary>
		public override DateTime? DateCreated
		{
			get { return externalOrdersDocument.Date.GetValueOrFakeDefault(); }
		}

		public override decimal? SumWithNds
		{
			get { return sumWithNds; }
		}

		public override decimal? SumWithoutNds
		{
			// Worked out on every call. For example, a sumWithNds of 120 and an ndsSum of 20 give
			// 100. It is never null, because both fields are non-nullable decimals.
			get { return sumWithNds - ndsSum; }
		}

		public override decimal? NdsSum
		{
			get { return ndsSum; }
		}

		public override string Comment
		{
			get { return comment; }
		}

		public override string Number
		{
			get { return externalOrdersDocument.Number; }
		}

		public override DateTime? Date
		{
			get { return externalOrdersDocument.Date.GetValueOrFakeDefault(); }
		}

		public override string DocumentType
		{
			get { return ExternalDocumentType.SESSION_ORDERS.GetLocalName(); }
		}

		public override int? CashRegNumber
		{
			get { return externalOrdersDocument.CashRegisterNumber; }
		}

		public override int? SessionNumber
		{
			get { return externalOrdersDocument.SessionNumber; }
		}

		public override bool Processed
		{
			get { return externalOrdersDocument.Proccessed.GetValueOrFakeDefault(); }
		}

		public override string Departments
		{
			get { return departments; }
		}
	}
}
