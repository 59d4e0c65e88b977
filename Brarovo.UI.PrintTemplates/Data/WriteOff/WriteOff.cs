using System;
using System.Collections.Generic;
using System.Linq;
using Brarovo.UI.PrintTemplates.Documents.Report;

namespace Brarovo.UI.PrintTemplates.Data.WriteOff
{
    /// <summary>
    /// The heading of a write-off act: of a document (its account, stores and comment), or of a period; the
    /// total at cost in words.
    /// </summary>
    public class WriteOffTemplateProperties : TemplateProperties
    {
        public WriteOffTemplateProperties(PrintTemplateHeaderSettings header, string sumInWords, string account, string accountCode, string number, DateTime date,
            IEnumerable<string> storeNames, string comment, string reason)
            : base(header, date, number)
        {
            SumInWords = sumInWords;
            Account = account;
            AccountCode = accountCode;
            Number = number;
            Date = date;
            StoreNames = storeNames.ToList();
            Comment = comment;
            Reason = reason;
        }

        public WriteOffTemplateProperties(PrintTemplateHeaderSettings header, string sumInWords, string period)
            : base(header, period)
        {
            SumInWords = sumInWords;
            Period = period;
            StoreNames = new List<string>();
        }

        public string SumInWords { get; private set; }

        public string Account { get; private set; }

        public string AccountCode { get; private set; }

        public string Number { get; private set; }

        public DateTime? Date { get; private set; }

        public string Period { get; private set; }

        public List<string> StoreNames { get; private set; }

        public string Comment { get; private set; }

        public string Reason { get; private set; }
    }

    /// <summary>
    /// A numbered row of a write-off act: a product's amount and its cost per unit and in all.
    /// </summary>
    public class WriteOffTemplateItem
    {
        public WriteOffTemplateItem(int number, string productCode, string productName, string productUnit, decimal amount, decimal costOne, decimal costWhole)
        {
            Number = number;
            ProductCode = productCode;
            ProductName = productName;
            ProductUnit = productUnit;
            Amount = amount;
            CostOne = costOne;
            CostWhole = costWhole;
        }

        public int Number { get; private set; }

        public string ProductCode { get; private set; }

        public string ProductName { get; private set; }

        public string ProductUnit { get; private set; }

        public decimal Amount { get; private set; }

        public decimal CostOne { get; private set; }

        public decimal CostWhole { get; private set; }
    }
}
