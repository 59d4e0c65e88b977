using Brarovo.UI.PrintTemplates.Models.Entity;

namespace Brarovo.UI.PrintTemplates.Models.Documents
{
    /// <summary>
    /// A line of a document that moves goods at their cost.
    /// </summary>
    public class BaseModelDocumentItem
    {
        public ModelProduct Product { get; set; }

        public ModelBarcodeContainer Barcode { get; set; }

        public ModelContainer Container { get; set; }

        public ModelMeasureUnit MainUnit { get; set; }

        public decimal Amount { get; set; }

        public decimal ContainerCount { get; set; }

        public ModelEvaluableDecimalValue CostPrice { get; set; }

        public ModelEvaluableDecimalValue CostPriceSum { get; set; }

        public decimal? SumContainer { get; set; }

        /// <summary>
        /// The line's sum: its cost.
        /// </summary>
        public decimal SumTotal
        {
            get { return CostPriceSum == null ? 0 : CostPriceSum.Value ?? 0; }
        }
    }

    /// <summary>
    /// A line of an invoice.
    /// </summary>
    public class BaseModelInvoiceItem
    {
        public ModelProduct Product { get; set; }

        public ModelStore Store { get; set; }

        public ModelBarcodeContainer Barcode { get; set; }

        public ModelContainer Container { get; set; }

        public ModelMeasureUnit MainUnit { get; set; }

        public decimal ContainerCount { get; set; }

        public decimal Amount { get; set; }

        public decimal SumContainer { get; set; }

        public decimal SumTotal { get; set; }

        public decimal SumWithoutNds { get; set; }

        public decimal NdsPercent { get; set; }

        public decimal NdsSum { get; set; }

        public ModelEvaluableDecimalValue CostPrice { get; set; }

        public ModelEvaluableDecimalValue CostPriceSum { get; set; }

        public decimal AmountBefore { get; set; }

        public decimal AmountAfter { get; set; }

        public decimal Discount { get; set; }
    }
}
