/*
 * Base for export rows built from external documents without a native list record. Every member of
 * IExportDocumentRecord gets an empty default, so subclasses override only what their document
 * carries, while DocumentType and Departments must always be supplied.
 */
using System;
using Brarovo.Data;

namespace TelteBex.Core
{
	internal abstract class EmptyExportDocumentRecord :
		IExportDocumentRecord
	{
		public virtual DateTime? DateCreated
		{
			get { return null; }
		}

		/// <summary>
		/// Rows count as processed unless a subclass overrides this.
		/// </summary>
		public virtual bool Processed
		{
			get { return true; }
		}

		public virtual decimal? SumWithoutNds
		{
			get { return null; }
		}

		public virtual decimal? NdsSum
		{
			get { return null; }
		}

		public virtual decimal? SumWithNds
		{
			get { return null; }
		}

		public virtual string Provider
		{
			get { return null; }
		}

		public virtual string Comment
		{
			get { return null; }
		}

		public virtual string StoreFrom
		{
			get { return null; }
		}

		public virtual string StoreTo
		{
			get { return null; }
		}

		public virtual DateTime? Date
		{
			get { return null; }
		}

		public virtual string Number
		{
			get { return null; }
		}

		public abstract string DocumentType
		{
			get;
		}

		public virtual DateTime? LastExport
		{
			get { return null; }
		}

		public virtual DateTime? DateChanged
		{
			get { return null; }
		}

		public virtual int? CashRegNumber
		{
			get { return null; }
		}

		public virtual int? SessionNumber
		{
			get { return null; }
		}

		/// <summary>
		/// None of the subclasses shown here override this, so their Id stays Guid.Empty.
		/// </summary>
		public virtual Guid Id
		{
			get { return Guid.Empty; }
		}

		public virtual ExternalDocument ExternalDocument
		{
			get { return null; }
		}

		public abstract string Departments
		{
			get;
		}
	}
}
