/*
 * Collapses all external cash-flow documents returned for one export filter into a single export
 * row. The constructor flattens each flow's comment, builds a period comment from the filter
 * dates, totals the sums and joins the distinct department names. The overridden properties just
 * return those precomputed values, and the rest fall back to the null defaults of
 * EmptyExportDocumentRecord.
 */
using System.Collections.Generic;
using System.Linq;
using Brarovo.Common.Extensions;
using Brarovo.Common.Localization;
using Brarovo.Data;
using TelteBex.Core.Properties;

namespace TelteBex.Core
{
	/// <summary>
	/// Внешние движения денежных средств
	/// </summary>
	internal class CashFlowExportDocumentRecord : EmptyExportDocumentRecord
	{
		/// <summary>
		/// This is the same list instance the caller passed in, so later changes to that list show
		/// through CashFlows.
		/// </summary>
		private readonly List< ExternalCashFlow > cashFlows;
		private readonly string comment;
		private readonly decimal sumWithNds;
		private readonly string departments;

		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="items">Внешний документ движения денежных средств</param>
		/// <param name="filter">Фильтр</param>
		public CashFlowExportDocumentRecord( List< ExternalCashFlow > items, DocumentExportFilter filter )
		{
			cashFlows = items;
			foreach( var flow in cashFlows )
			{
				// Changes the caller's flow objects in place, turning line breaks into spaces so
				// each comment stays on one line; null or empty comments are left as they are.
				flow.Comment = string.IsNullOrEmpty( flow.Comment ) ? flow.Comment : flow.Comment.Replace( '\n', ' ' );
			}
			comment = string.Format( Resources.CashFlowExportDocumentRecord_CashFlowExportDocumentRecordTransfer, filter.DateFrom.ToShortDateString(), filter.DateTo.ToShortDateString() );
			foreach( var cashFlow in items )
			{
				// Running total over all flows; for example, sums of 100 and 250.5 give 350.5.
				sumWithNds += cashFlow.Sum.GetValueOrFakeDefault();
			}
			var counteragents = new HashSet< string >();
			foreach( var cashFlow in items )
			{
				counteragents.Add( cashFlow.DepartmentName );
			}
			// The set drops repeats, so departments A, B, A join into "A, B", although the set's
			// order is not guaranteed.
			departments = string.Join( ", ", counteragents.ToArray() );
		}

		/// <summary>
		/// Движения денежных средств
		/// </summary>
		public List< ExternalCashFlow > CashFlows
		{
			get { return cashFlows; }
		}

		/// <summary>
		/// Тип документа
		/// </summary>
		public override string DocumentType
		{
			get { return ExternalDocumentType.CASH_FLOW.GetLocalName(); }
		}

		/// <summary>
		/// Комментарий
		/// </summary>
		public override string Comment
		{
			get { return comment; }
		}

		/// <summary>
		/// Сумма с НДС
		/// </summary>
		public override decimal? SumWithNds
		{
			get { return sumWithNds; }
		}

		/// <summary>
		/// Департамент
		/// </summary>
		public override string Departments
		{
			get { return departments; }
		}
	}
}
