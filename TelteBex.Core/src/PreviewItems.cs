using System;

namespace TelteBex
{
	/// <summary>
	/// Строка выгрузки движения денежных средств: поля с теми же именами, что у ExternalCashFlow
	/// </summary>
	public class ExternalCashFlowPreviewItem
	{
		public DateTime? date;
		public string number;
		public string departmentName;
		public decimal? sum;
		public string comment;
	}

	/// <summary>
	/// Строка выгрузки одной позиции документа: поля документа и позиции с теми же именами
	/// </summary>
	public class ExternalDocumentItemPreviewItem
	{
		public DateTime? date;
		public string number;
		public string departmentName;
		public string departmentNameFrom;
		public string name;
		public decimal? amount;
		public decimal? sum;
		public decimal? dishSumAfterDiscount;
		public decimal? ndsSum;
	}
}
