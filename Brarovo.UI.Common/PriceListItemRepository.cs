using System;
using System.Collections.Generic;
using Brarovo.Data;

namespace Brarovo.UI.Common
{
    /// <summary>
    /// How a price-list update is called: in the background, with the wait window, or waiting for it
    /// (FORCED_NEW_SESSION too: each call here is a session of its own).
    /// </summary>
    public enum PriceListUpdateCallType
    {
        Async,
        SoftAsync,
        Sync,
        FORCED_NEW_SESSION
    }

    public delegate void CacheDataUpdated<T>(T data);

    /// <summary>
    /// The client's cache of the server's price list.
    /// </summary>
    public interface IPriceListItemRepository
    {
        event CacheDataUpdated<PriceListUpdateDto> Updated;

        bool IncludedInMenu(Product product, DepartmentEntity department, bool considerScheduledDocuments, DateTime? date = null);

        /// <summary>
        /// The prices of the products' sizes in the department on the date, for the client price category (none: the base price).
        /// </summary>
        Dictionary<ProductSizeKey, decimal> GetPricesForCategory(HashSet<ProductSizeKey> productSizeKeys, DepartmentEntity department,
            ClientPriceCategory category, DateTime date, PriceListUpdateCallType callType = PriceListUpdateCallType.Sync);
    }

    /// <summary>
    /// The price-list cache of the program; the program sets it at start.
    /// </summary>
    public static class PriceListItemRepositoryInstance
    {
        public static IPriceListItemRepository INSTANCE { get; set; }
    }
}
