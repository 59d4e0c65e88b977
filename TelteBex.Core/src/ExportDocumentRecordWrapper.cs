/*
 * Wraps any export record so a view can toggle whether it is exported. Every IExportDocumentRecord
 * member is forwarded to the wrapped record except LastExport, which the wrapper stores itself.
 * Static counters shared by all wrappers feed a selected/total label.
 */
using System;
using Brarovo.Data;

namespace TelteBex.Core
{
	public sealed class ExportDocumentRecordWrapper :
		IExportDocumentRecord
	{
		private readonly IExportDocumentRecord record;
		/// <summary>
		/// New rows start selected for export.
		/// </summary>
		private bool export = true;

		public ExportDocumentRecordWrapper( IExportDocumentRecord record )
		{
			this.record = record;
		}

		public IExportDocumentRecord Record
		{
			get { return record; }
		}

		public bool Export
		{
			get { return export; }
			set { export = value; }
		}

		/// <summary>
		/// 1 for a selected row and 0 otherwise, so summing over rows gives the number selected.
		/// </summary>
		public int IsActiveCount
		{
			get { return Export ? 1 : 0; }
		}

		/// <summary>
		/// Static and never updated by this class, so every wrapper reports whatever value was last
		/// assigned.
		/// </summary>
		public static int TotalCount { get; set; }

		public static int ActiveCount { get; set; }

		public string TotalInfo
		{
			// For example, 3 active out of 10 total gives "3/10".
			get { return string.Format( "{0}/{1}", ActiveCount, TotalCount ); }
		}

		#region IExportDocumentRecord Members

		public DateTime? DateCreated
		{
			get { return record.DateCreated; }
		}

		public bool Processed
		{
			get { return record.Processed; }
		}

		public decimal? SumWithoutNds
		{
			get { return record.SumWithoutNds; }
		}

		public decimal? NdsSum
		{
			get { return record.NdsSum; }
		}

		public decimal? SumWithNds
		{
			get { return record.SumWithNds; }
		}

		public string Provider
		{
			get { return record.Provider; }
		}

		public string Comment
		{
			get { return record.Comment; }
		}

		public string StoreFrom
		{
			get { return record.StoreFrom; }
		}

		public string StoreTo
		{
			get { return record.StoreTo; }
		}

		public DateTime? Date
		{
			get { return record.Date; }
		}

		public string Number
		{
			get { return record.Number; }
		}

		public string DocumentType
		{
			get { return record.DocumentType; }
		}

		/// <summary>
		/// Not forwarded: it starts null and keeps whatever the caller assigns, ignoring the
		/// wrapped record's value.
		/// </summary>
		public DateTime? LastExport { get; set; }

		public DateTime? DateChanged
		{
			get { return record.DateChanged; }
		}

		public int? CashRegNumber
		{
			get { return record.CashRegNumber; }
		}

		public int? SessionNumber
		{
			get { return record.SessionNumber; }
		}

		public Guid Id
		{
			get { return record.Id; }
		}

		public ExternalDocument ExternalDocument
		{
			get { return record.ExternalDocument; }
		}

		public string Departments
		{
			get { return record.Departments; }
		}

		#endregion
	}
}
