using Brarovo.Common.Models;
using Brarovo.Data;

namespace Brarovo.Common.Components
{
    /// <summary>
    /// A product's line of an inventory as its editor shows it: the amount found (full amount) against the
    /// book balance, their sums at the product's cost, and the difference (surplus when above zero).
    /// </summary>
    public class InventoryFormRecord
    {
        public Product Product { get; set; }

        public ProductSize ProductSize { get; set; }

        public BarcodeRecord Barcode { get; set; }

        public Container Container { get; set; }

        public decimal ContainerCount { get; set; }

        public string Info { get; set; }

        public decimal FullAmount { get; set; }

        public decimal BookCount { get; set; }

        public EvaluableDecimalValue CostPrice { get; set; }

        public EvaluableDecimalValue SumBefore { get; set; }

        public EvaluableDecimalValue SumAfter { get; set; }

        public decimal FullAdditionCount { get; set; }

        public EvaluableDecimalValue FullAdditionCostPrice { get; set; }
    }
}
