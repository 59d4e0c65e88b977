using System;
using System.Collections.Generic;

namespace Brarovo.Data {
    /// <summary>
    /// The server's price list: what is in the menu of the departments, and at what price.
    /// </summary>
    public interface IPriceListUpdateService {
        /// <summary>
        /// What changed in the price list of the departments (all when null) since the revision known on the known day,
        /// for the target day; all of it (a full update) for revision -1 or another day.
        /// </summary>
        IServiceMethodCall<PriceListUpdateDto> GetPriceListUpdateFlushed(int knownRevision, DateTime? knownDate, DateTime targetDay, bool onlyIncluded, HashSet<DepartmentEntity> departments);

        /// <summary>
        /// The same, for the given products only.
        /// </summary>
        IServiceMethodCall<PriceListUpdateDto> GetPriceListUpdate(int knownRevision, DateTime? knownDate, DateTime targetDay, bool onlyIncluded, HashSet<DepartmentEntity> departments, HashSet<Product> products);
    }

    internal class PriceListUpdateService : IPriceListUpdateService {
        private readonly RemoteMethodCaller getPriceListUpdateFlushedCaller;
        private readonly RemoteMethodCaller getPriceListUpdateCaller;

        internal PriceListUpdateService() {
            getPriceListUpdateFlushedCaller = new RemoteMethodCaller("priceListUpdate", "getPriceListUpdateFlushed");
            getPriceListUpdateCaller = new RemoteMethodCaller("priceListUpdate", "getPriceListUpdate");
            foreach (var caller in new[] { getPriceListUpdateFlushedCaller, getPriceListUpdateCaller }) {
                caller.AddArg("knownRevision", typeof(int));
                caller.AddArg("knownDate", typeof(DateTime?));
                caller.AddArg("targetDay", typeof(DateTime));
                caller.AddArg("onlyIncluded", typeof(bool));
                caller.AddArg("departments", typeof(HashSet<DepartmentEntity>));
            }
            getPriceListUpdateCaller.AddArg("products", typeof(HashSet<Product>));
        }

        public IServiceMethodCall<PriceListUpdateDto> GetPriceListUpdateFlushed(int knownRevision, DateTime? knownDate, DateTime targetDay, bool onlyIncluded, HashSet<DepartmentEntity> departments) {
            return getPriceListUpdateFlushedCaller.CreateCall<PriceListUpdateDto>(new object[]{knownRevision, knownDate, targetDay, onlyIncluded, departments});
        }

        public IServiceMethodCall<PriceListUpdateDto> GetPriceListUpdate(int knownRevision, DateTime? knownDate, DateTime targetDay, bool onlyIncluded, HashSet<DepartmentEntity> departments, HashSet<Product> products) {
            return getPriceListUpdateCaller.CreateCall<PriceListUpdateDto>(new object[]{knownRevision, knownDate, targetDay, onlyIncluded, departments, products});
        }
    }
}
