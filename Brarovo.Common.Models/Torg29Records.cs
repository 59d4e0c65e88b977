using System;
using Brarovo.Data;

namespace Brarovo.Common.Models.Records
{
    /// <summary>
    /// A line of the trade report (TORG-29): a document that brought goods to the stores (income) or took them
    /// away, with its accounts.
    /// </summary>
    public abstract class Torg29RecordBase
    {
        public bool IsIncome { get; set; }

        public Store IncomeStore { get; set; }

        public Store OutgoneStore { get; set; }

        public string DocumentComment { get; set; }

        public DateTime DocumentDate { get; set; }

        public string DocumentNumber { get; set; }

        public string IncomingDocumentNumber { get; set; }

        public DocumentType DocumentType { get; set; }

        public Account RevenueAccount { get; set; }

        public Account ExpenseAccount { get; set; }

        public TransactionType TransactionType { get; set; }
    }

    /// <summary>
    /// A document's line of the trade report: its sums of goods and packages.
    /// </summary>
    public class Torg29Record : Torg29RecordBase
    {
        public string Name { get; set; }

        public string ReportName { get; set; }

        public decimal GoodsSumm { get; set; }

        public decimal ContainerSumm { get; set; }

        public decimal DocumentSum { get; set; }
    }

    /// <summary>
    /// A product's line of a document of the trade report: its amount and cost.
    /// </summary>
    public class Torg29GoodsRecord : Torg29RecordBase
    {
        public Product Nomenclature { get; set; }

        public decimal AmountInMeasureUnit { get; set; }

        public decimal CostPricePerUnit { get; set; }

        public decimal CostPrice { get; set; }

        public decimal CostPriceWithoutNDS { get; set; }

        public decimal NDSSum { get; set; }

        public decimal NDSPercent { get; set; }
    }
}
