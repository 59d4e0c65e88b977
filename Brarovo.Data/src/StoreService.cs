using System;
using System.Collections.Generic;
using Brarovo.Common.Collections;

namespace Brarovo.Data {
    /// <summary>
    /// The server's knowledge of the stores: balances, costs and the movement of goods.
    /// </summary>
    public interface IStoreService {
        /// <summary>
        /// The balances of the products in the stores before the date, leaving out one document (or none).
        /// </summary>
        IServiceMethodCall<StoresProductsBalance> GetStoresProductsBalance(DateTime date, List<Store> stores, Guid? excludedDocumentId);

        /// <summary>
        /// The cost of a unit of each product on the date; an estimate where no invoice gives it.
        /// </summary>
        IServiceMethodCall<Dictionary<Product, EvaluableDecimalValue>> GetCostPrices(DateTime date, List<Product> products);

        /// <summary>
        /// The movement of each product in the stores from one day to another.
        /// </summary>
        IServiceMethodCall<List<GoodsMoveRecord>> GetGoodsMoveReport(DateTime dateFrom, DateTime dateTo, List<Store> stores);
    }

    internal class StoreService : IStoreService {
        private readonly RemoteMethodCaller getStoresProductsBalanceCaller;
        private readonly RemoteMethodCaller getCostPricesCaller;
        private readonly RemoteMethodCaller getGoodsMoveReportCaller;

        internal StoreService() {
            getStoresProductsBalanceCaller = new RemoteMethodCaller("stores", "getStoresProductsBalance");
            getStoresProductsBalanceCaller.AddArg("date", typeof(DateTime));
            getStoresProductsBalanceCaller.AddArg("stores", typeof(List<Store>));
            getStoresProductsBalanceCaller.AddArg("excludedDocumentId", typeof(Guid?));
            getCostPricesCaller = new RemoteMethodCaller("stores", "getCostPrices");
            getCostPricesCaller.AddArg("date", typeof(DateTime));
            getCostPricesCaller.AddArg("products", typeof(List<Product>));
            getGoodsMoveReportCaller = new RemoteMethodCaller("stores", "getGoodsMoveReport");
            getGoodsMoveReportCaller.AddArg("dateFrom", typeof(DateTime));
            getGoodsMoveReportCaller.AddArg("dateTo", typeof(DateTime));
            getGoodsMoveReportCaller.AddArg("stores", typeof(List<Store>));
        }

        public IServiceMethodCall<StoresProductsBalance> GetStoresProductsBalance(DateTime date, List<Store> stores, Guid? excludedDocumentId) {
            return getStoresProductsBalanceCaller.CreateCall<StoresProductsBalance>(new object[]{date, stores, excludedDocumentId});
        }

        public IServiceMethodCall<Dictionary<Product, EvaluableDecimalValue>> GetCostPrices(DateTime date, List<Product> products) {
            return getCostPricesCaller.CreateCall<Dictionary<Product, EvaluableDecimalValue>>(new object[]{date, products});
        }

        public IServiceMethodCall<List<GoodsMoveRecord>> GetGoodsMoveReport(DateTime dateFrom, DateTime dateTo, List<Store> stores) {
            return getGoodsMoveReportCaller.CreateCall<List<GoodsMoveRecord>>(new object[]{dateFrom, dateTo, stores});
        }
    }
}
