using Brarovo.Common.Extensions;
using Brarovo.Common.Localization;
using Brarovo.Data;
using TelteBex.Core.Properties;

namespace TelteBex.Core
{
	/// <summary>
	/// Документ сбора прибили в заведении
	/// </summary>
	internal class ProfitTackingExportDocumentRecord : EmptyExportDocumentRecord
	{
		private readonly ExternalProfitTaking externalProfitTaking;
		private readonly string comment;
		private readonly string departments;

		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="item">Документ сбора прибили в заведении</param>
		public ProfitTackingExportDocumentRecord( ExternalProfitTaking item )
		{
			externalProfitTaking = item;
			this.comment = string.Format( Resources.ProfitTackingExportDocumentRecordCommentMask,
										  externalProfitTaking.SessionNumber, externalProfitTaking.CashRegisterNumber,
										  externalProfitTaking.SessionFiscalNumber, externalProfitTaking.CashRegisterSerial );
			departments = RmsExportDocumentRecord.GetDocumentDepartments( externalProfitTaking );
		}

		/// <summary>
		/// Документ сбора прибили в заведении
		/// </summary>
		public override ExternalDocument ExternalDocument
		{
			get { return externalProfitTaking; }
		}

		/// <summary>
		/// Дата создания
		/// </summary>
		public override System.DateTime? DateCreated
		{
			get { return externalProfitTaking.Date.GetValueOrFakeDefault(); }
		}

		/// <summary>
		/// Сумма с НДС
		/// </summary>
		public override decimal? SumWithNds
		{
			get { return externalProfitTaking.TotalSum; }
		}

		/// <summary>
		/// Комментарий
		/// </summary>
		public override string Comment
		{
			get { return comment; }
		}

		/// <summary>
		/// /Номер
		/// </summary>
		public override string Number
		{
			get { return externalProfitTaking.Number; }
		}

		/// <summary>
		/// Дата
		/// </summary>
		public override System.DateTime? Date
		{
			get { return externalProfitTaking.Date.GetValueOrFakeDefault(); }
		}

		/// <summary>
		/// Тип документа
		/// </summary>
		public override string DocumentType
		{
			get { return ExternalDocumentType.PROFIT_TAKING_DOCUMENT.GetLocalName(); }
		}

		/// <summary>
		/// Номер кассового аппарата
		/// </summary>
		public override int? CashRegNumber
		{
			get { return externalProfitTaking.CashRegisterNumber; }
		}

		/// <summary>
		/// Номер смены
		/// </summary>
		public override int? SessionNumber
		{
			get { return externalProfitTaking.SessionNumber; }
		}

		/// <summary>
		/// Обработан
		/// </summary>
		public override bool Processed
		{
			get { return externalProfitTaking.Proccessed.GetValueOrFakeDefault(); }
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
