/*
 * Fetches the documents selected for 1C export from the server and wraps each one as an export
 * row. GetDocuments may split the requested types into two requests. Load1CDocuments runs one
 * export query and sorts the results by kind, and LoadRmsDocumnetInfo fetches list records for
 * documents that map to a native document type. The constructor fixes the filter settings, and the
 * worker state is polled so that a cancelled run returns the rows gathered so far.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Brarovo.Common.Extensions;
using Brarovo.Data;
using Brarovo.Framework.Common;
using Brarovo.UI.Common.BackgroundTask;

namespace TelteBex.Core
{
	public class Csv1CLoader
	{
		public Csv1CLoader( bool includeUnprocessed, DateInterval dateInterval, List< ExternalDocumentType > exportTypes, List< Store > stores )
		{
			IncludeUnprocessed = includeUnprocessed;
			DateInterval = dateInterval;
			ExportTypes = exportTypes;
			Stores = stores;
		}

		/// <summary>
		/// These are the stores left out of the server filter because they have no code.
		/// </summary>
		public List< Store > StoresWithEmptyCodes
		{
			get { return Stores.Where( store => string.IsNullOrEmpty( store.Code ) ).ToList(); }
		}

		#region Properties

		private bool IncludeUnprocessed { get; set; }
		private DateInterval DateInterval { get; set; }
		private List< ExternalDocumentType > ExportTypes { get; set; }
		private List< Store > Stores { get; set; }

		#endregion

		/// <summary>
		/// Загружает в лист выбранные документы с сервера
		/// </summary>
		public List< ExportDocumentRecordWrapper > GetDocuments( bool useEmployeeTimeAccounting, IWorkerState bw )
		{
			var result = new List< ExportDocumentRecordWrapper >();
			// Works on a copy so that removing a type does not change ExportTypes between calls.
			var exportTypes = new List< ExternalDocumentType >( ExportTypes );

			// Time accounting gets its own request only when the flag is set; otherwise it stays
			// in the list and is requested together with the other types.
			if( exportTypes.Contains( ExternalDocumentType.EMPLOYEE_TIME_ACCOUNTING ) && useEmployeeTimeAccounting )
			{
				result.AddRange(
					Load1CDocuments( DateInterval, new List< ExternalDocumentType > { ExternalDocumentType.EMPLOYEE_TIME_ACCOUNTING }, bw ) );
				exportTypes.Remove( ExternalDocumentType.EMPLOYEE_TIME_ACCOUNTING );
			}

			if( exportTypes.Count > 0 )
			{
				result.AddRange( Load1CDocuments( DateInterval, exportTypes, bw ) );
			}

			return result;
		}

		/// <summary>
		/// Загружает в лист выбранные документы с сервера
		/// </summary>
		/// <param name="dateInterval">Интервал дат</param>
		private List< ExportDocumentRecordWrapper > Load1CDocuments( DateInterval dateInterval,
			List< ExternalDocumentType > externalDocumentTypes,
			IWorkerState bw )
		{
			var result = new List< ExportDocumentRecordWrapper >();
			var tempExternalCashFlowDocuments = new List< ExternalCashFlow >();

			var externalRmsDocuments = new Dictionary< Guid, ExternalDocument >();
			var typesForUpdate = new Dictionary< DocumentType, List< Guid > >();

			var filter = new DocumentExportFilter( dateInterval.From.GetValueOrFakeDefault(), dateInterval.To.GetValueOrFakeDefault(), !IncludeUnprocessed ) { Types = externalDocumentTypes };

			// Only stores that have a code go into the filter, and the department filter is left
			// empty.
			filter.StoreCodesFilter = Stores.Where( store => !string.IsNullOrEmpty( store.Code ) ).Select( store => store.Code.ToString( CultureInfo.InvariantCulture ) ).ToList();
			filter.DepartmentCodesFilter = new List< string >();

			// Profit taking, time sheet and orders documents each become their own row, and cash
			// flows are held back to be merged. Any other document needs a native type and a GUID
			// other than Guid.Empty to be queued for lookup; otherwise the loop throws.
			foreach( var document in TransferServiceClientFactory.ExportService.ExportDocuments( filter ).CallSync() )
			{
				if( document is ExternalProfitTaking )
				{
					var record = new ProfitTackingExportDocumentRecord( document as ExternalProfitTaking );
					result.Add( new ExportDocumentRecordWrapper( record ) );
				}
				else if( document is ExternalCashFlow )
				{
					tempExternalCashFlowDocuments.Add( document as ExternalCashFlow );
				}
				else if( document is ExternalEmployeeTimeSheetDocument )
				{
					var record = new EmployeeTimeSheetDocumentRecord( document as ExternalEmployeeTimeSheetDocument );
					result.Add( new ExportDocumentRecordWrapper( record ) );
				}
				else if( document is ExternalOrdersDocument )
				{
					var record = new SessionOrdersDocumentRecord( document as ExternalOrdersDocument );
					result.Add( new ExportDocumentRecordWrapper( record ) );
				}
				else if( document.Type.NativeType != null && document.RmsDocumentGuid.GetValueOrFakeDefault() != Guid.Empty )
				{
					List< Guid > ids;

					if( !typesForUpdate.TryGetValue( document.Type.NativeType, out ids ) )
					{
						ids = new List< Guid >();
						typesForUpdate.Add( document.Type.NativeType, ids );
					}

					ids.Add( document.RmsDocumentGuid.GetValueOrFakeDefault() );
					// Dictionary.Add throws if two exported documents share the same GUID.
					externalRmsDocuments.Add( document.RmsDocumentGuid.GetValueOrFakeDefault(), document );
				}
				else
				{
					throw new BrarovoException( "Unknown external document" );
				}

				// Checked after every document; returning here skips both the cash-flow merge and
				// the native document lookup.
				if( bw.CancellationPending )
				{
					return result;
				}
			}

			if( tempExternalCashFlowDocuments.Count > 0 )
			{
				// All cash flows of this request end up in one row.
				result.Add( new ExportDocumentRecordWrapper( new CashFlowExportDocumentRecord( tempExternalCashFlowDocuments, filter ) ) );
			}

			if( externalRmsDocuments.Count > 0 )
			{
				result.AddRange( LoadRmsDocumnetInfo( externalRmsDocuments, typesForUpdate, bw ) );
			}

			return result;
		}

		/// <summary>
		/// Makes one service call per native type with all of that type's GUIDs, then pairs each
		/// returned list record with its external document by DocumentID. Returned records with no
		/// matching GUID are skipped.
		/// </summary>
		private List< ExportDocumentRecordWrapper > LoadRmsDocumnetInfo( Dictionary< Guid, ExternalDocument > externalRmsDocuments,
			Dictionary< DocumentType, List< Guid > > typesForUpdate,
			IWorkerState bw )
		{
			var result = new List< ExportDocumentRecordWrapper >();

			foreach( var type in typesForUpdate )
			{
				var documents = ServiceClientFactory.DocumentService.GetIncomingDocumentsRecordsByIds( type.Key, type.Value ).CallSync();

				foreach( var document in documents )
				{
					if( externalRmsDocuments.ContainsKey( document.DocumentID.GetValueOrFakeDefault() ) )
					{
						var record = new RmsExportDocumentRecord( document, externalRmsDocuments[ document.DocumentID.GetValueOrFakeDefault() ] );
						result.Add( new ExportDocumentRecordWrapper( record ) );

						// Cancellation is checked only after a matched record, so a type whose
						// records all miss is processed in full.
						if( bw.CancellationPending )
						{
							return result;
						}
					}
				}
			}

			return result;
		}
	}
}
