/*
 * Adapts a native document list record, paired with the external document it was exported from,
 * into an export row. The constructor works out the sums, provider, store names and departments
 * once, choosing by the concrete record type. Most other properties read straight through to the
 * list record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brarovo.Common.Extensions;
using Brarovo.Common.Localization;
using Brarovo.Data;

namespace TelteBex.Core
{
	public class RmsExportDocumentRecord :
		IExportDocumentRecord
	{
		private const string CommaSeparator = ", ";
		private readonly AbstractDocumentListRecord record;
		private readonly decimal? sumWithoutNds;
		private readonly decimal? ndsSum;
		private readonly decimal? sumWithNds;
		private readonly string provider;
		private readonly ExternalDocument externalDocument;
		private readonly string departments;

		private RmsExportDocumentRecord()
		{
		}

		public RmsExportDocumentRecord( AbstractDocumentListRecord abstractRecord, ExternalDocument externalDocument )
			: this()
		{
			record = abstractRecord;
			this.externalDocument = externalDocument;

			//Накладная
			var accountingRecord = record as AccountingDocumentListRecord;
			if( accountingRecord != null )
			{
				sumWithoutNds = accountingRecord.SumWithoutNds;
				if( accountingRecord.Counteragent != null )
				{
					provider = accountingRecord.Counteragent.NameLocal;
				}
				StoreFrom = GetStoreName( accountingRecord.StoreFrom );
				StoreTo = GetStoreName( accountingRecord.StoreTo );

				// An inventory record whose SumWithoutNds is missing or zero gets no sums at all:
				// sumWithNds is never set in this branch and the other two are cleared. Otherwise
				// NDSSum and Sum come from the record.
				if( ( abstractRecord is InventoryDocumentListRecord ) && ( !accountingRecord.SumWithoutNds.HasValue || ( accountingRecord.SumWithoutNds.Value == decimal.Zero ) ) )
				{
					ndsSum = null;
					sumWithoutNds = null;
				}
				else
				{
					ndsSum = accountingRecord.NDSSum;
					sumWithNds = accountingRecord.Sum;
				}
			}

			// Расходна накладная
			var outgoingRecord = abstractRecord as OutgoingDocumentListRecord;
			// Outgoing records replace the store names set above. With no StoreFrom, the sender
			// becomes every store in StoresList joined by commas; otherwise it is the sales store.
			if( outgoingRecord != null )
			{
				StoreFrom = accountingRecord.StoreFrom == null ? GetStoreNames( abstractRecord.StoresList ) : GetStoreName( outgoingRecord.SalesStore );
				StoreTo = GetStoreName( outgoingRecord.StoreTo );
			}

			// Incoming invoices without a destination store list all their stores as StoreTo,
			// instead of the empty string set above.
			if( ( abstractRecord is IncomingInvoiceListRecord ) && ( accountingRecord.StoreTo == null ) )
			{
				StoreTo = GetStoreNames( abstractRecord.StoresList );
			}

			departments = GetDocumentDepartments();
		}

		public virtual AbstractDocumentListRecord Record
		{
			get { return record; }
		}

		public ExternalDocument ExternalDocument
		{
			get { return externalDocument; }
		}

		public virtual DateTime? DateCreated
		{
			get { return record.DateCreated; }
		}

		public virtual bool Processed
		{
			get { return record.Processed; }
		}

		public virtual decimal? SumWithoutNds
		{
			get { return sumWithoutNds; }
		}

		public virtual decimal? NdsSum
		{
			get { return ndsSum; }
		}

		public virtual decimal? SumWithNds
		{
			get { return sumWithNds; }
		}

		public virtual string Provider
		{
			get { return provider; }
		}

		public virtual string Comment
		{
			get { return record.Comment; }
		}

		public string StoreFrom
		{
			get;
			private set;
		}

		public string StoreTo
		{
			get;
			private set;
		}

		public virtual DateTime? Date
		{
			get { return record.Date.GetValueOrFakeDefault(); }
		}

		public virtual string Number
		{
			get { return record.Number; }
		}

		public virtual string DocumentType
		{
			get { return record.Type.GetLocalName(); }
		}

		public virtual DateTime? DateChanged
		{
			get { return record.DateModified; }
		}

		public virtual int? CashRegNumber
		{
			get { return null; }
		}

		public virtual int? SessionNumber
		{
			get { return null; }
		}

		public Guid Id
		{
			get { return record.DocumentID.GetValueOrFakeDefault(); }
		}

		public string Departments
		{
			get { return departments; }
		}

		/// <summary>
		/// A null store yields an empty entry, so stores Main, null, Bar join as "Main, , Bar".
		/// </summary>
		private static string GetStoreNames( IEnumerable< Store > stores )
		{
			return string.Join( CommaSeparator, stores.Select( GetStoreName ) );
		}

		private static string GetStoreName( Store store )
		{
			if( store != null )
			{
				return store.NameLocal;
			}
			return string.Empty;
		}

		/// <summary>
		/// Falls back in order. First come department names from the external document's items,
		/// then the record's DepartmentsString, then the departments of its stores sorted
		/// case-insensitively in the current culture; for example, stores in departments b and A
		/// give "A, b". Stores without a department are skipped, and repeats are kept.
		/// </summary>
		private string GetDocumentDepartments()
		{
			var result = GetDocumentDepartments( externalDocument );
			if( string.IsNullOrEmpty( result ) )
			{
				result = record.DepartmentsString;
			}

			if( string.IsNullOrEmpty( result ) )
			{
				result = string.Join( CommaSeparator,
									  record.StoresList.Where( store => store.DepartmentEntity != null ).Select(
										  store => store.DepartmentEntity.NameLocal ).OrderBy( ( s ) => s,
																							   StringComparer.CurrentCultureIgnoreCase ).
										  ToArray() );
			}
			return result;
		}

		/// <summary>
		/// Collects distinct names from store items (DepartmentName) and internal transfer items
		/// (DepartmentNameFrom), ignores other item types, and joins the names with commas. A
		/// document with no such items gives an empty string, which lets the instance method fall
		/// back. ProfitTackingExportDocumentRecord also calls this.
		/// </summary>
		public static string GetDocumentDepartments( ExternalDocument externalDocument )
		{
			var counteragents = new System.Collections.Generic.HashSet< string >();
			foreach( var externalDocumentItem in externalDocument.Items )
			{
				if( externalDocumentItem is ExternalStoreDocumentItem )
				{
					counteragents.Add( ( ( ExternalStoreDocumentItem )externalDocumentItem ).DepartmentName );
				}
				if( externalDocumentItem is ExternalInternalTransferItem )
				{
					counteragents.Add( ( ( ExternalInternalTransferItem )externalDocumentItem ).DepartmentNameFrom );
				}
			}
			return string.Join( CommaSeparator, counteragents.ToArray() );
		}
	}
}
