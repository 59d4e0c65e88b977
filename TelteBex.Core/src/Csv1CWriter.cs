using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Brarovo.Data;
using Brarovo.Framework.Common;
using Brarovo.Framework.Common.XmlSerialization;
using TelteBex.Core.Properties;

namespace TelteBex.Core
{
	/// <summary>
	/// Выгрузка документов в CSV-файлы для 1С, по файлу на вид документов
	/// </summary>
	public static class Csv1CWriter
	{
		private const string Separator = ";";
		private const int ErrorSharingViolation = 32;
		private const int ErrorLockViolation = 33;

		/// <summary>
		/// Конвертеры видов документов: строки по документу, по позиции или копии движений денежных средств
		/// </summary>
		private static readonly Dictionary< ExternalDocumentType, Func< ICsv1CDataConverter > > Converters = new Dictionary< ExternalDocumentType, Func< ICsv1CDataConverter > >
		{
			{ ExternalDocumentType.CASH_FLOW, () => new Csv1CDataConverter< ExternalCashFlowPreviewItem >( Columns( "sum", "Sum", "comment", "Comment" ) ) },
			{ ExternalDocumentType.PROFIT_TAKING_DOCUMENT, () => new Csv1CDataConverter< ExternalProfitTaking >( Columns( "sessionNumber", "Session", "cashRegisterNumber", "Cash register",
				"sessionFiscalNumber", "Fiscal session", "cashRegisterSerial", "Cash register serial", "totalSum", "Sum", "proccessed", "Processed" ) ) },
			{ ExternalDocumentType.EMPLOYEE_TIME_ACCOUNTING, () => new Csv1CDataConverter< ExternalDocumentItemPreviewItem >( Columns( "name", "Employee", "amount", "Hours" ) ) },
			{ ExternalDocumentType.SESSION_ORDERS, () => new Csv1CDataConverter< ExternalDocumentItemPreviewItem >( Columns( "name", "Dish", "amount", "Amount", "sum", "Sum",
				"dishSumAfterDiscount", "Sum after discount", "ndsSum", "VAT" ) ) },
			{ ExternalDocumentType.INCOMING_INVOICE, () => new Csv1CDataConverter< ExternalDocumentItemPreviewItem >( Columns( "name", "Product", "amount", "Amount", "sum", "Sum" ) ) },
			{ ExternalDocumentType.OUTGOING_INVOICE, () => new Csv1CDataConverter< ExternalDocumentItemPreviewItem >( Columns( "name", "Product", "amount", "Amount", "sum", "Sum" ) ) },
			{ ExternalDocumentType.INTERNAL_TRANSFER, () => new Csv1CDataConverter< ExternalDocumentItemPreviewItem >( Columns( "departmentNameFrom", "From department",
				"name", "Product", "amount", "Amount", "sum", "Sum" ) ) },
		};

		/// <summary>
		/// Выгружает отмеченные строки в папку: файл "вид документов.csv" на каждый вид
		/// </summary>
		/// <returns>Сообщение о выгруженных файлах</returns>
		public static string Export( IEnumerable< ExportDocumentRecordWrapper > rows, string folder )
		{
			var exported = rows.Where( row => row.Export ).ToList();
			var documents = new List< ExternalDocument >();
			foreach( var row in exported )
			{
				var cashFlowRecord = row.Record as CashFlowExportDocumentRecord;
				if( cashFlowRecord != null )
				{
					documents.AddRange( cashFlowRecord.CashFlows );
				}
				else
				{
					documents.Add( row.ExternalDocument );
				}
			}

			var files = new List< string >();
			foreach( var kind in documents.GroupBy( document => document.Type ) )
			{
				var converter = Converters[ kind.Key ]();
				converter.Update( kind.ToList() );
				var path = Path.Combine( folder, kind.Key + ".csv" );
				Write( converter.Csv1CData, path );
				files.Add( path );
			}

			var now = DateTime.Now;
			exported.ForEach( row => row.LastExport = now );
			return string.Format( Resources.UnloadedFilesInfo, string.Join( Environment.NewLine, files ) );
		}

		/// <summary>
		/// Пишет строку заголовков и строки данных в файл
		/// </summary>
		public static void Write( Csv1CData data, string path )
		{
			var lines = new List< string > { string.Join( Separator, data.Columns.Select( column => Quote( column.Caption ) ) ) };
			foreach( var record in data.Records )
			{
				var fields = Serializer.Fields( record.GetType() ).ToList();
				lines.Add( string.Join( Separator, data.Columns.Select( column => Quote( Format( fields.Last( field => field.Name == column.FieldName ).GetValue( record ) ) ) ) ) );
			}

			try
			{
				File.WriteAllLines( path, lines, Encoding.UTF8 );
			}
			catch( IOException ex )
			{
				var error = ex.HResult & 0xFFFF;
				if( error == ErrorSharingViolation || error == ErrorLockViolation )
				{
					throw new BrarovoException( string.Format( Resources.ExportDataFileOpenedInAnotherProgrammErrorMessage, path ) );
				}
				throw new BrarovoException( string.Format( Resources.UnabaleToExportToFileErrorMEssage, path, ex.Message ) );
			}
			catch( UnauthorizedAccessException ex )
			{
				throw new BrarovoException( string.Format( Resources.UnabaleToExportToFileErrorMEssage, path, ex.Message ) );
			}
		}

		/// <summary>
		/// Колонки даты, номера и подразделения документа, затем данные пары "поле, заголовок"
		/// </summary>
		private static DocumentPreviewItemInfo[] Columns( params string[] fieldsAndCaptions )
		{
			var all = new[] { "date", "Date", "number", "Number", "departmentName", "Department" }.Concat( fieldsAndCaptions ).ToArray();
			return Enumerable.Range( 0, all.Length / 2 ).Select( i => new DocumentPreviewItemInfo( all[ 2 * i ], all[ 2 * i + 1 ] ) ).ToArray();
		}

		private static string Format( object value )
		{
			if( value == null )
			{
				return string.Empty;
			}
			if( value is DateTime )
			{
				return ( ( DateTime )value ).ToString( Resources.ExportDataDataTime, CultureInfo.InvariantCulture );
			}
			if( value is bool )
			{
				return ( bool )value ? Resources.TextYes : Resources.TextNo;
			}
			var formattable = value as IFormattable;
			return formattable != null ? formattable.ToString( null, CultureInfo.InvariantCulture ) : value.ToString();
		}

		private static string Quote( string text )
		{
			return text.IndexOfAny( new[] { ';', '"', '\r', '\n' } ) < 0 ? text : "\"" + text.Replace( "\"", "\"\"" ) + "\"";
		}
	}
}
