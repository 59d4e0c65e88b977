using System;
using System.Collections.Generic;

namespace Brarovo.Data
{
	/// <summary>
	/// Which external documents to export: the days from DateFrom to DateTo, processed ones only or all, of the
	/// given kinds, of the stores of the given codes and of the departments of the given codes (an empty list of
	/// department codes takes all).
	/// </summary>
	public class DocumentExportFilter
	{
		private DateTime dateFrom;
		private DateTime dateTo;
		private bool processedOnly;
		private List<ExternalDocumentType> types = new List<ExternalDocumentType>();
		private List<string> storeCodesFilter = new List<string>();
		private List<string> departmentCodesFilter = new List<string>();

		protected DocumentExportFilter()
		{
		}

		public DocumentExportFilter(DateTime dateFrom, DateTime dateTo, bool processedOnly)
		{
			this.dateFrom = dateFrom;
			this.dateTo = dateTo;
			this.processedOnly = processedOnly;
		}

		public DateTime DateFrom
		{
			get { return dateFrom; }
		}

		public DateTime DateTo
		{
			get { return dateTo; }
		}

		public bool ProcessedOnly
		{
			get { return processedOnly; }
		}

		public List<ExternalDocumentType> Types
		{
			get { return types; }
			set { types = value; }
		}

		public List<string> StoreCodesFilter
		{
			get { return storeCodesFilter; }
			set { storeCodesFilter = value; }
		}

		public List<string> DepartmentCodesFilter
		{
			get { return departmentCodesFilter; }
			set { departmentCodesFilter = value; }
		}
	}
}
