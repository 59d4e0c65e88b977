using System;
using System.Linq;
using Brarovo.Data;

namespace Brarovo.Common.Models
{
    /// <summary>
    /// A barcode of a product as a line shows it.
    /// </summary>
    public class BarcodeRecord
    {
        public BarcodeRecord(BarcodeContainer barcodeContainer)
        {
            BarcodeContainer = barcodeContainer;
        }

        public BarcodeContainer BarcodeContainer { get; private set; }

        /// <summary>
        /// The product's barcode for the package (for the product's unit when the barcode names no package), or null.
        /// </summary>
        public static BarcodeRecord Find(Product product, Container container)
        {
            var barcodes = product == null ? null : product.Barcodes;
            var found = barcodes == null ? null : barcodes.Values.FirstOrDefault(barcode =>
                barcode.Container == null ? container == null || container.Id == Guid.Empty : barcode.Container.Equals(container));
            return found == null ? null : new BarcodeRecord(found);
        }

        public override string ToString()
        {
            return BarcodeContainer.Barcode;
        }
    }

    /// <summary>
    /// A line of a document that moves goods at their cost, as its editor shows it: the amount in the product's
    /// unit and in packages, and its cost (known once the document is processed).
    /// </summary>
    public class IncomingDocumentRecord
    {
        public IncomingDocumentRecord(IncomingDocumentItem item)
        {
            Item = item;
            Product = item.Product;
            ProductSize = item.ProductSize;
            Amount = item.Amount;
            Container = item.Product.GetContainerById(item.ContainerId);
            Barcode = BarcodeRecord.Find(Product, Container);
        }

        public IncomingDocumentItem Item { get; private set; }

        public Product Product { get; private set; }

        public ProductSize ProductSize { get; private set; }

        public BarcodeRecord Barcode { get; private set; }

        public Container Container { get; private set; }

        public decimal Amount { get; private set; }

        public decimal ContainerAmount
        {
            get { return Container.PackagesOf(Amount); }
        }

        public decimal? CostForOne { get; set; }

        public decimal CostWhole { get; set; }

        /// <summary>
        /// The cost of one package.
        /// </summary>
        public decimal? Price
        {
            get { return CostForOne * Container.Count; }
        }

        /// <summary>
        /// The product's balance in the store it leaves, before the document.
        /// </summary>
        public decimal RestInStoreFromBefore { get; set; }

        /// <summary>
        /// The product's balance in the store it comes to, before the document.
        /// </summary>
        public decimal RestInStoreToBefore { get; set; }
    }

    /// <summary>
    /// A line of an invoice or a sales document as its editor shows it: the amount in packages and in the
    /// product's unit, the prices and sums with and without VAT, its cost (an estimate from the product's
    /// purchase price), and how the document changes the product's amount in the store up to this line.
    /// </summary>
    public class InvoiceRecord
    {
        /// <param name="records">The lines of the document made so far; this one is added to them.</param>
        public InvoiceRecord(InvoiceItem item, User supplier, System.ComponentModel.BindingList<InvoiceRecord> records)
        {
            Item = item;
            Supplier = supplier;
            Product = item.Product;
            ProductSize = item.ProductSize;
            Store = item.Store;
            Container = Product.GetContainerById(item.ContainerId ?? Guid.Empty);
            Barcode = BarcodeRecord.Find(Product, Container);
            InCount = item.Amount;
            PackageAmount = Container.PackagesOf(InCount);
            ActualAmount = item.ActualAmount;
            Price = item.Price ?? 0;
            InPrice = item.Sum ?? 0;
            SummWithoutNDS = item.SumWithoutNds ?? InPrice;
            Nds = item.NdsPercent ?? 0;
            NDSSumm = InPrice - SummWithoutNDS;
            PriceWithoutVat = PackageAmount == 0 ? 0 : SummWithoutNDS / PackageAmount;
            Discount = item.DiscountSum ?? 0;
            CostPrice = new EvaluableDecimalValue(true, Product.EstimatedPurchasePrice);
            CostPriceSummary = CostPrice.Multiply(InCount);
            Comment = item.Comment;
            ChangeBefore = records.Where(record => Equals(record.Product, Product) && Equals(record.Store, Store)).Sum(record => record.InCount);
            ChangeAfter = ChangeBefore + InCount;
            records.Add(this);
        }

        public InvoiceItem Item { get; private set; }

        public User Supplier { get; private set; }

        public Product Product { get; private set; }

        public ProductSize ProductSize { get; private set; }

        public Store Store { get; private set; }

        public BarcodeRecord Barcode { get; private set; }

        public Container Container { get; private set; }

        /// <summary>
        /// The amount in packages.
        /// </summary>
        public decimal PackageAmount { get; private set; }

        /// <summary>
        /// The amount in the product's unit.
        /// </summary>
        public decimal InCount { get; private set; }

        public decimal? ActualAmount { get; private set; }

        /// <summary>
        /// The price of a package.
        /// </summary>
        public decimal Price { get; private set; }

        public decimal PriceWithoutVat { get; private set; }

        /// <summary>
        /// The line's sum.
        /// </summary>
        public decimal InPrice { get; private set; }

        public decimal SummWithoutNDS { get; private set; }

        /// <summary>
        /// The VAT percent.
        /// </summary>
        public decimal Nds { get; private set; }

        public decimal NDSSumm { get; private set; }

        public decimal Discount { get; private set; }

        public EvaluableDecimalValue CostPrice { get; private set; }

        public EvaluableDecimalValue CostPriceSummary { get; private set; }

        /// <summary>
        /// How much of the product the lines before this one bring to its store.
        /// </summary>
        public decimal ChangeBefore { get; private set; }

        public decimal ChangeAfter { get; private set; }

        /// <summary>
        /// The supplier's own product for this one, where the supplier's price list names it.
        /// </summary>
        public Product SupplierProduct { get; set; }

        public string Comment { get; private set; }
    }

    /// <summary>
    /// A line of an invoice of returned goods as its editor shows it; the editor sets what the line holds.
    /// </summary>
    public class AbstractInvoiceRecord
    {
        public InvoiceItem Item { get; set; }

        public Product InvoiceProduct { get; set; }

        public Store RecordStore { get; set; }

        public Container ProductContainer { get; set; }

        public decimal AmountInMeasureUnit { get; set; }

        public decimal AmountInContainer { get; set; }

        /// <summary>
        /// The price of a package.
        /// </summary>
        public decimal Price { get; set; }

        public decimal NDSPercent { get; set; }

        public decimal NDSSum { get; set; }

        public decimal SumWithoutNDS { get; set; }

        public decimal RecordSum { get; set; }

        public decimal RecordDiscount { get; set; }

        public decimal IncomePricePerUnit { get; set; }

        public decimal IncomePriceSum { get; set; }

        public string CustomsDeclarationNumber { get; set; }

        /// <summary>
        /// The product's balance in the store before and after the document.
        /// </summary>
        public decimal RemainsBefore { get; set; }

        public decimal RemainsAfter { get; set; }

        public Product Product
        {
            get { return InvoiceProduct; }
        }

        public Store Store
        {
            get { return RecordStore; }
        }

        public decimal Amount
        {
            get { return AmountInMeasureUnit; }
        }

        public BarcodeRecord BarCode
        {
            get { return BarcodeRecord.Find(InvoiceProduct, ProductContainer); }
        }

        public decimal PriceWithoutVat
        {
            get { return AmountInContainer == 0 ? 0 : SumWithoutNDS / AmountInContainer; }
        }

        /// <summary>
        /// The cost of the product's unit: an estimate from its purchase price.
        /// </summary>
        public EvaluableDecimalValue CostPrice
        {
            get { return new EvaluableDecimalValue(true, InvoiceProduct.EstimatedPurchasePrice); }
        }

        public decimal? CostPriceSummary
        {
            get { return CostPrice.Value * AmountInMeasureUnit; }
        }
    }
}
