using System;
using System.Collections.Generic;
using Brarovo.UI.PrintTemplates.Models.Common;
using Brarovo.UI.PrintTemplates.Models.Entity;

namespace Brarovo.UI.PrintTemplates.Models.Reports.Trade
{
    public class ModelTradeReport : ModelTemplate
    {
        public ModelTradeReport()
            : base(TemplateModelType.TradeReport)
        {
            Properties = new ModelTradeReportProperties();
            Items = new List<ModelTradeReportItem>();
        }

        public ModelTradeReportProperties Properties { get; private set; }

        public List<ModelTradeReportItem> Items { get; private set; }
    }

    public class ModelTradeReportProperties
    {
        public DateTime DateFrom { get; set; }

        public DateTime DateTo { get; set; }

        public decimal IncomeSum { get; set; }

        public decimal OutcomeSum { get; set; }

        public decimal StartSum { get; set; }

        public decimal EndSum { get; set; }
    }

    public class ModelTradeReportItem
    {
        public bool IsIncome { get; set; }

        public DocumentInfo Document { get; set; }

        public bool HasProceeds { get; set; }

        public ModelAccount RevenueAccount { get; set; }

        public ModelAccount ExpenseAccount { get; set; }

        public ModelTransactionType TransactionType { get; set; }

        public ModelStore IncomeStore { get; set; }

        public ModelStore OutgoneStore { get; set; }

        public string Name { get; set; }

        public string ReportName { get; set; }

        public decimal ProductSum { get; set; }

        public decimal ContainerSum { get; set; }

        public decimal DocumentSum { get; set; }

        public ModelProduct Product { get; set; }

        public decimal AmountInMeasureUnit { get; set; }

        public decimal CostPricePerUnit { get; set; }

        public decimal CostPrice { get; set; }

        public decimal CostPriceWithoutNds { get; set; }

        public decimal NdsSum { get; set; }

        public decimal NdsPercent { get; set; }

        public class DocumentInfo
        {
            public string Comment { get; set; }

            public DateTime Date { get; set; }

            public string Num { get; set; }

            public string IncomeNum { get; set; }

            public ModelDocumentType Type { get; set; }

            /// <summary>
            /// The kind of a document of the report.
            /// </summary>
            public class DocumentType : ModelDocumentType
            {
            }
        }
    }
}
