using System;
using System.Collections.Generic;
using System.Linq;
using Brarovo.UI.PrintTemplates.Documents.Report;

namespace Brarovo.UI.PrintTemplates.Reports.OP6
{
    /// <summary>
    /// The heading of a page of the OP-6 form (goods issued by a store in a cash session).
    /// </summary>
    public class OP6TemplateProperties : TemplateProperties
    {
        public OP6TemplateProperties(PrintTemplateHeaderSettings header, string storeFrom, string storeTo, DateTime date, string conception)
            : base(header, storeFrom, storeTo, conception, date)
        {
            StoreFrom = storeFrom;
            StoreTo = storeTo;
            Date = date;
            Conception = conception;
        }

        public string StoreFrom { get; private set; }

        public string StoreTo { get; private set; }

        public DateTime Date { get; private set; }

        public string Conception { get; private set; }
    }

    /// <summary>
    /// A row of the OP-6 form: an amount of a product by a payment type, in an hour of the session for the
    /// hourly form (0 otherwise).
    /// </summary>
    public class OP6TemplateItem
    {
        public OP6TemplateItem(string productName, string productCode, string productUnit, string paymentType, decimal amount)
            : this(productName, productCode, productUnit, paymentType, null, paymentType, amount)
        {
        }

        public OP6TemplateItem(string productName, string productCode, string productUnit, string paymentType, string paymentTypeId, string sortPaymentType, decimal amount)
            : this(productName, productCode, productUnit, paymentType, paymentTypeId, sortPaymentType, amount, 0)
        {
        }

        public OP6TemplateItem(string productName, string productCode, string productUnit, string paymentType, string paymentTypeId, string sortPaymentType, decimal amount, int numericHour)
        {
            ProductName = productName;
            ProductCode = productCode;
            ProductUnit = productUnit;
            PaymentType = paymentType;
            PaymentTypeId = paymentTypeId;
            SortPaymentType = sortPaymentType;
            Amount = amount;
            NumericHour = numericHour;
        }

        public string ProductName { get; private set; }

        public string ProductCode { get; private set; }

        public string ProductUnit { get; private set; }

        public string PaymentType { get; private set; }

        public string PaymentTypeId { get; private set; }

        /// <summary>
        /// The payment type's place among the form's columns.
        /// </summary>
        public string SortPaymentType { get; private set; }

        public decimal Amount { get; private set; }

        public int NumericHour { get; private set; }
    }

    /// <summary>
    /// The OP-6 forms: a product's rows by payment type (and hour), in the order of the form's columns.
    /// </summary>
    public abstract class OP6MultiReportFactory : MultiReportFactory<OP6TemplateProperties, OP6TemplateItem>
    {
        protected OP6MultiReportFactory(string name, SortedDictionary<OP6TemplateProperties, IEnumerable<OP6TemplateItem>> data, params string[] lines)
            : base(name, data, lines)
        {
        }

        protected override IEnumerable<OP6TemplateItem> Sort(IEnumerable<OP6TemplateItem> items)
        {
            return items.OrderBy(i => i.ProductName).ThenBy(i => i.SortPaymentType).ThenBy(i => i.NumericHour);
        }
    }

    /// <summary>
    /// OP-6 by store and the store goods went to.
    /// </summary>
    public class OP6ReportFactory : OP6MultiReportFactory
    {
        public OP6ReportFactory(SortedDictionary<OP6TemplateProperties, IEnumerable<OP6TemplateItem>> data)
            : base("OP-6", data,
                "OP-6, {Properties.Date}",
                "Store: {Properties.StoreFrom}",
                "To store: {Properties.StoreTo}",
                "{Items.ProductName} | {Items.ProductCode} | {Items.ProductUnit} | {Items.PaymentType} | {Items.Amount}")
        {
        }
    }

    /// <summary>
    /// OP-6 by store: what came in less what went out.
    /// </summary>
    public class ExtraOP6ReportFactory : OP6MultiReportFactory
    {
        public ExtraOP6ReportFactory(SortedDictionary<OP6TemplateProperties, IEnumerable<OP6TemplateItem>> data)
            : base("OP-6 by store", data,
                "OP-6 of {Properties.StoreFrom}, {Properties.Date}",
                "{Items.ProductName} | {Items.ProductCode} | {Items.ProductUnit} | {Items.PaymentType} | {Items.Amount}")
        {
        }
    }

    /// <summary>
    /// OP-6 by conception, amounts signed as the payment types move the goods.
    /// </summary>
    public class ConceptionOP6ReportFactory : OP6MultiReportFactory
    {
        public ConceptionOP6ReportFactory(SortedDictionary<OP6TemplateProperties, IEnumerable<OP6TemplateItem>> data)
            : base("OP-6 by conception", data,
                "OP-6 of conception {Properties.Conception}, {Properties.Date}",
                "{Items.ProductName} | {Items.ProductCode} | {Items.ProductUnit} | {Items.PaymentType} | {Items.Amount}")
        {
        }
    }

    /// <summary>
    /// OP-6 by conception and hour, with the totals.
    /// </summary>
    public class HourlyConceptionOP6ReportFactory : OP6MultiReportFactory
    {
        public HourlyConceptionOP6ReportFactory(SortedDictionary<OP6TemplateProperties, IEnumerable<OP6TemplateItem>> data)
            : base("OP-6 by conception and hour", data,
                "OP-6 of conception {Properties.Conception} by hour, {Properties.Date}",
                "{Items.ProductName} | {Items.ProductCode} | {Items.ProductUnit} | {Items.PaymentType} | {Items.NumericHour} | {Items.Amount}")
        {
        }
    }
}
