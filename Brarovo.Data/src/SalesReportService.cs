using System;
using System.Collections.Generic;

namespace Brarovo.Data {
    /// <summary>
    /// The sales of a product written into a document: amount, sums with and without VAT, and cost.
    /// </summary>
    public class DishSale {
        private Guid? documentId;
        private Product product;
        private decimal? amount;
        private decimal? sum;
        private decimal? sumWithoutNds;
        private decimal? cost;

        protected DishSale() {
        }

        public DishSale(Guid? documentId, Product product, decimal? amount, decimal? sum, decimal? sumWithoutNds, decimal? cost) {
            this.documentId = documentId;
            this.product = product;
            this.amount = amount;
            this.sum = sum;
            this.sumWithoutNds = sumWithoutNds;
            this.cost = cost;
        }

        public Guid? DocumentId {
            get { return documentId; }
        }

        public Product Product {
            get { return product; }
        }

        public decimal? Amount {
            get { return amount; }
            set { amount = value; }
        }

        public decimal? Sum {
            get { return sum; }
            set { sum = value; }
        }

        public decimal? SumWithoutNds {
            get { return sumWithoutNds; }
            set { sumWithoutNds = value; }
        }

        public decimal? Cost {
            get { return cost; }
            set { cost = value; }
        }
    }

    /// <summary>
    /// The server's sales reports.
    /// </summary>
    public interface ISalesReportService {
        /// <summary>
        /// The sales written into the documents, a row per document and product.
        /// </summary>
        IServiceMethodCall<List<DishSale>> GetSalesByDocumentIds(List<Guid> documentIds);
    }

    internal class SalesReportService : ISalesReportService {
        private readonly RemoteMethodCaller getSalesByDocumentIdsCaller;

        internal SalesReportService() {
            getSalesByDocumentIdsCaller = new RemoteMethodCaller("salesReport", "getSalesByDocumentIds");
            getSalesByDocumentIdsCaller.AddArg("documentIds", typeof(List<Guid>));
        }

        public IServiceMethodCall<List<DishSale>> GetSalesByDocumentIds(List<Guid> documentIds) {
            return getSalesByDocumentIdsCaller.CreateCall<List<DishSale>>(new object[]{documentIds});
        }
    }
}
