/*
 * Keeps a client-side cache of price-list items and schedule documents, filled from the price-list
 * update service, and answers menu-inclusion and price lookups from it. The cache is four linked
 * dictionaries (items by key, items by id, keys by id, and a department→product→keys index) plus
 * the schedule documents. Update checks the busy/force flags, chooses which departments and which
 * revision/date to request, and calls LoadDataFromServer, whose result goes through
 * SuccessfulCall, UpdateData and ProcessCacheByUpdateType before Updated is raised. A WinForms
 * timer runs a non-forced update when the nomenclature tab is current, and UpdateNow runs a forced
 * one and restarts that timer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Brarovo.Common;
using Brarovo.Data;
using Brarovo.Framework.Common;
using Brarovo.Framework.Data;
using Brarovo.Framework.UI.Common;
using Brarovo.UI.Common;
using Timer = System.Windows.Forms.Timer;

namespace Brarovo.PriceListItemRepositoryImplementation
{
    public class PriceListItemRepository : IPriceListItemRepository
    {
        private const string NomenclatureTabPrefix = "nomenclature";
        /// <summary>
        /// Timer interval in milliseconds used when the setup gives none: 300000 ms is five
        /// minutes.
        /// </summary>
        private const int DefaultAutoUpdateInterval = 300000;

        private readonly Timer timer;
        /// <summary>
        /// Busy flag for non-forced updates. Forced updates use IsInForceMode instead, and
        /// EndUpdate clears whichever one the call set.
        /// </summary>
        private bool isWorking;
        /// <summary>
        /// Departments whose data the cache holds. Null means the last request had no department
        /// filter, and then no per-department tracking or partial clearing is done.
        /// </summary>
        private HashSet<DepartmentEntity> knownDepartments;

        public PriceListItemRepository()
        {
            isWorking = false;
            knownDepartments = new HashSet<DepartmentEntity>();

            // -1 marks "no revision known"; Update also sends -1 whenever it needs a full reload.
            KnownRevision = -1;
            
            Indexes = new Dictionary<DepartmentEntity, Dictionary<Product, List<PriceListItemKey>>>();
            ItemsByKey = new Dictionary<PriceListItemKey, PriceListItemDto>();
            ItemsById = new Dictionary<Guid, PriceListItemDto>();
            KeysById = new Dictionary<Guid, PriceListItemKey>();
            
            ScheduleDocuments = new Dictionary<Guid, TreeMenuChangeDocumentHeaderDto>();
            
            // UpdateInterval is read once here, so a later change to the setup value does not
            // affect this timer.
            timer = new Timer { Interval = UpdateInterval };
            timer.Tick += timer_Tick;
            timer.Start();
        }

        public int KnownRevision { get; private set; }
        
        public DateTime? KnownDate { get; private set; }

        public bool IsInForceMode { get; private set; }

        public bool Enabled
        {
            get
            {
                return timer.Enabled;
            }
            set
            {
                timer.Enabled = value;
            }
        }

        public event CacheDataUpdated<PriceListUpdateDto> Updated;

        public Dictionary<PriceListItemKey, PriceListItemDto> ItemsByKey { get; private set; }

        public Dictionary<Guid, PriceListItemDto> ItemsById { get; private set; }

        public Dictionary<Guid, PriceListItemKey> KeysById { get; private set; }

        public Dictionary<DepartmentEntity, Dictionary<Product, List<PriceListItemKey>>> Indexes { get; private set; }

        public bool WasUpdatedToday => KnownDate.HasValue && Equals(KnownDate.Value.Date, DateTime.Today);

        public Dictionary<Guid, TreeMenuChangeDocumentHeaderDto> ScheduleDocuments { get; private set; }

        public void UpdateNow(PriceListUpdateCallType callType = PriceListUpdateCallType.Async)
        {
            UpdateNow(null, callType);
        }

        public void UpdateNow(ICollection<DepartmentEntity> departments, PriceListUpdateCallType priceListUpdateCallType)
        {
            // A rejected update (disconnected, or another forced update running) leaves the timer
            // alone.
            if (!Update(departments, priceListUpdateCallType, true))
            {
                return;
            }

            // Restarting pushes the next automatic tick a full interval past this manual update,
            // so the two do not run back to back.
            if (Enabled)
            {
                timer.Stop();
                timer.Start();
            }
        }

        public bool Update(ICollection<DepartmentEntity> departments, PriceListUpdateCallType priceListUpdateCallType, bool force = false, bool fullUpdate = false, bool requestKnownDepartmentsAfter = false)
        {
            // Besides rejecting, this sets the flag that every exit path below releases through
            // EndUpdate.
            if (!CheckBeforeUpdate(force))
            {
                return false;
            }

            var targetDay = DateTimeUtils.GetOperationalDay(departments);

            HashSet<DepartmentEntity> departmentsOrKnown = null;

            if (departments != null)
            {
                // The cache is for a different operational day, so known departments get a forced
                // asynchronous refresh and this request becomes a full reload (revision -1, no
                // known date) instead of an increment.
                if (!fullUpdate && KnownDate != null && KnownDate != targetDay)
                {
                    Update(knownDepartments, PriceListUpdateCallType.Async, true);
                    fullUpdate = true;
                }

                if (knownDepartments != null)
                {
                    // Example: known {A, B}, requested {B, C} gives unknown {C}. Only C is
                    // requested, as a full load, and requestKnownDepartmentsAfter makes
                    // SuccessfulCall refresh A, B and C afterwards.
                    var unknownDepartments = departments.Where(department => !knownDepartments.Contains(department)).ToHashSet();
                    if (unknownDepartments.Any())
                    {
                        knownDepartments.AddRange(unknownDepartments);
                        fullUpdate = true;

                        departmentsOrKnown = new HashSet<DepartmentEntity>(unknownDepartments);
                        requestKnownDepartmentsAfter = true;
                    }
                    else
                    {
                        // All requested departments are already cached, so the request covers
                        // every known department and the response keeps them all in step.
                        departmentsOrKnown = knownDepartments;
                    }
                }
            }

            try
            {
                LoadDataFromServer(
                    force, 
                    fullUpdate? -1 : KnownRevision, 
                    fullUpdate ? null : KnownDate, 
                    targetDay, 
                    departmentsOrKnown, 
                    requestKnownDepartmentsAfter,
                    priceListUpdateCallType);
            }
            finally
            {
                // Releases the flag even when LoadDataFromServer throws. For the async call type
                // the flag is already released when LoadDataFromServer returns, before the
                // response arrives.
                EndUpdate(force);
            }

            return true;
        }
        
        public bool IncludedInMenu(Product product, DepartmentEntity department, bool considerScheduledDocuments, DateTime? date = null)
        {
            return IncludedInMenu(product, department, considerScheduledDocuments, out _, date);
        }

        /// <summary>
        /// Works out whether any size of the product is in the department's menu on a day. With no
        /// index entry for the department or the product, and when no matching item applies, the
        /// product's own default is returned.
        /// </summary>
        public bool IncludedInMenu(Product product, DepartmentEntity department, bool considerScheduledDocuments, out bool isIncludedAndExcluded, DateTime? date = null)
        {
            isIncludedAndExcluded = false;

            if (!Indexes.ContainsKey(department))
            {
                return product.DefaultIncludedInMenu;
            }

            var keysForDepartment = Indexes[department];
            if (!keysForDepartment.ContainsKey(product))
            {
                return product.DefaultIncludedInMenu;
            }

            List<PriceListItemKey> priceListKeysForDepartment;
            if (!considerScheduledDocuments)
            {
                // Items from schedule documents are dropped here, so only basic price-list items
                // can decide the answer.
                priceListKeysForDepartment = keysForDepartment[product]
                    .Where(map => !map.ScheduledDocumentId.HasValue)
                    .ToList();
            }
            else
            {
                priceListKeysForDepartment = keysForDepartment[product];
            }

            var sizeIncludesBasic = new HashSet<ProductSizeKey>();
            var sizeExcludesBasic = new HashSet<ProductSizeKey>();
            var sizeIncludesScheduled = new HashSet<ProductSizeKey>();
            var sizeExcludesScheduled = new HashSet<ProductSizeKey>();

            if (!date.HasValue)
            {
                // With no date given, the department's current operational day is used, so
                // time-bound items are judged against that day.
                date = DateTimeUtils.GetOperationalDay(department.AsSequence());
            }

            foreach (PriceListItemKey priceListItemKey in priceListKeysForDepartment)
            {
                var priceListItemDto = ItemsByKey.GetOrDefault(priceListItemKey);
                if (priceListItemDto == null)
                {
                    // Keys can remain in the index after their item has been removed from
                    // ItemsByKey, so a missing item is skipped rather than treated as an error.
                    continue;
                }

                if (priceListItemKey.ScheduledDocumentId.HasValue)
                {
                    Guid documentId = priceListItemKey.ScheduledDocumentId.Value;
                    // A scheduled item counts only when its document is known and the document's
                    // schedule is active on the date; otherwise it is ignored, not treated as an
                    // exclusion.
                    if (!ScheduleDocuments.ContainsKey(documentId))
                    {
                        continue;
                    }

                    if (!ScheduleDocuments[documentId].Schedule.IsActiveAt(date.Value))
                    {
                        continue;
                    }

                    if (priceListItemDto.Included)
                    {
                        sizeIncludesScheduled.Add(priceListItemKey.ProductSizeKey);
                    }
                    else
                    {
                        sizeExcludesScheduled.Add(priceListItemKey.ProductSizeKey);
                    }
                }
                else // не из плана
                {
                    // A basic item counts only inside its own DateFrom..DateTo range, bounds
                    // included.
                    if (priceListItemDto.DateFrom <= date && date <= priceListItemDto.DateTo)
                    {
                        if (priceListItemDto.Included)
                        {
                            sizeIncludesBasic.Add(priceListItemKey.ProductSizeKey);
                        }   
                        else
                        {
                            sizeExcludesBasic.Add(priceListItemKey.ProductSizeKey);
                        }
                    }
                }
            }

            // Checks for intersections
            if (sizeIncludesBasic.Intersect(sizeExcludesBasic).Any()
                || sizeIncludesScheduled.Intersect(sizeExcludesScheduled).Any())
            {
                // The flag is set only when one size is both included and excluded within the same
                // group. Example: size S included by a basic item and excluded by a scheduled one
                // is not flagged, and the method returns true.
                isIncludedAndExcluded = true;
            }

            // Any inclusion outweighs every exclusion, so one included size makes the whole
            // product count as in the menu.
            if (sizeIncludesBasic.Any() || sizeIncludesScheduled.Any())
            {
                return true;
            }

            if (sizeExcludesBasic.Any() || sizeExcludesScheduled.Any())
            {
                return false;
            }

            // Also reached when the product's key list is empty, because removals leave empty
            // lists in the index.
            return product.DefaultIncludedInMenu;
        }

        /// <summary>
        /// Returns one price per requested size for a department, date and client category. Any
        /// size without a usable basic price-list item gets the product's default sale price, or 0
        /// when that is null.
        /// </summary>
        public Dictionary<ProductSizeKey, decimal> GetPricesForCategory(HashSet<ProductSizeKey> productSizeKeys,
            DepartmentEntity department, ClientPriceCategory category, DateTime date, PriceListUpdateCallType callType)
        {
            var priceCategoryPrices = new Dictionary<ProductSizeKey, decimal>(productSizeKeys.Count);

            var indexesToCheck = new Dictionary<DepartmentEntity, Dictionary<Product, List<PriceListItemKey>>>();
            var sizesCounts = new Dictionary<PriceListItemKey, PriceListItemDto>();

            // Null KnownDate never matches. When the cache covers the requested day, the
            // department is refreshed with a forced update first, and the shared cache
            // dictionaries are then read directly.
            if (KnownDate == date.Date)
            {
                UpdateNow(new HashSet<DepartmentEntity> { department }, callType);
                indexesToCheck = Indexes;
                sizesCounts = ItemsByKey;
            }
            else
            {
                var operationalDay = DateTimeUtils.GetOperationalDay(department.AsSequence(), date);
                // For another day a full, one-off request (revision -1, no known date) is made for
                // just this department and the requested products. Its response fills the local
                // dictionaries and leaves KnownRevision and KnownDate as they are.
                var call = ServiceClientFactory.PriceListUpdateService.GetPriceListUpdate(
                    -1,
                    null,
                    operationalDay,
                    false,
                    new HashSet<DepartmentEntity> { department },
                    productSizeKeys.Select(sizeKey => sizeKey.Product).ToHashSet());

                PriceListUpdateDto priceListUpdate = null;

                if (callType == PriceListUpdateCallType.Sync)
                {
                    priceListUpdate = call.CallSync();
                }

                else
                {
                    var helper = new AsyncCallHelper<PriceListUpdateDto>();
                    if (helper.Call(call))
                    {
                        priceListUpdate = helper.Value;
                    }
                }

                // A failed or empty asynchronous call leaves the local dictionaries empty, so
                // every size falls back to its default price below.
                if (priceListUpdate != null)
                {
                    foreach (var priceList in priceListUpdate.CurrentPrices)
                    {
                        AddOrReplaceIndexes(priceList, indexesToCheck);
                        AddOrReplaceItemByKey(priceList, sizesCounts);
                    }
                }
            }

            if (!indexesToCheck.ContainsKey(department))
            {
                foreach (var productSizeKey in productSizeKeys)
                {
                    // GetValueOrDefault turns a missing default sale price into 0 instead of
                    // throwing.
                    priceCategoryPrices.Add(productSizeKey, productSizeKey.Product.DefaultSalePrice.GetValueOrDefault());
                }

                return priceCategoryPrices;
            }

            foreach (var productSizeKey in productSizeKeys)
            {
                if (indexesToCheck[department].ContainsKey(productSizeKey.Product))
                {
                    decimal priceCategoryPrice;
                    var keysForProduct = indexesToCheck[department][productSizeKey.Product];
                    var keyForSize = keysForProduct.Any(priceForProduct => priceForProduct.ProductSizeKey.Equals(productSizeKey));

                    if (!keyForSize)
                    {
                        priceCategoryPrice = productSizeKey.Product.DefaultSalePrice.GetValueOrDefault();
                    }
                    else
                    {
                        // Scheduled items are not considered for prices; only basic items for this
                        // exact size are.
                        var priceListItemsForSize = keysForProduct.Where(item => !item.ScheduledDocumentId.HasValue && item.ProductSizeKey.Equals(productSizeKey)).ToArray();
                        if (priceListItemsForSize.Count() > 1)
                        {
                            // Two basic items for one size on one day make the price ambiguous, so
                            // the lookup fails instead of picking one.
                            throw new BrarovoException(string.Format("More than one price list for {0} ({1}) on {2}", productSizeKey.Product, productSizeKey.ProductSize, date));
                        }

                        if (priceListItemsForSize.Any())
                        {
                            var priceForSize = sizesCounts[priceListItemsForSize.Single()];

                            // The category's own price is preferred. With no category, or no entry
                            // for it, the item's base price is used, or 0 when that is null.
                            if (category == null ||
                                !priceForSize.PricesForCategories.TryGetValue(category.Id, out priceCategoryPrice))
                            {
                                priceCategoryPrice = priceForSize.Price.GetValueOrDefault();
                            }
                        }
                        else
                        {
                            // Every item for this size comes from a schedule document, so the
                            // default price is used.
                            priceCategoryPrice = productSizeKey.Product.DefaultSalePrice.GetValueOrDefault();
                        }
                    }
                    // productSizeKeys is a HashSet, so each size is added once and Add cannot meet
                    // a duplicate key.
                    priceCategoryPrices.Add(productSizeKey, priceCategoryPrice);
                }
                else
                {
                    priceCategoryPrices.Add(productSizeKey, productSizeKey.Product.DefaultSalePrice.GetValueOrDefault());
                }
            }
            return priceCategoryPrices;

        }

        private static bool CanUpdate => ServerSession.IsConnected;

        /// <summary>
        /// Gate taken by every update. A running forced update blocks all others, including forced
        /// ones, while a running normal update blocks only normal ones. On success it marks the
        /// matching flag as taken.
        /// </summary>
        private bool CheckBeforeUpdate(bool force)
        {
            if (!CanUpdate)
            {
                return false;
            }

            if (IsInForceMode)
            {
                return false;
            }

            if (isWorking && !force)
            {
                return false;
            }

            if (force)
            {
                IsInForceMode = true;
            }
            else
            {
                isWorking = true;
            }

            return true;
        }
        
        /// <summary>
        /// Drops one item, found by id, from the index and all three maps. Unknown ids are ignored,
        /// as incremental deletions may name items that were never loaded.
        /// </summary>
        private void RemoveById(Guid id)
        {
            if (!KeysById.ContainsKey(id))
            {
                return;
            }

            var priceListItemKey = KeysById[id];
            RemoveFromIndexes(priceListItemKey);
            
            ItemsByKey.Remove(priceListItemKey);
            ItemsById.Remove(id);
            KeysById.Remove(id);
        }

        /// <summary>
        /// Same removal as RemoveById but driven by a key/item pair, so it works without a KeysById
        /// entry.
        /// </summary>
        private void RemoveByDto(KeyValuePair<PriceListItemKey, PriceListItemDto> priceList)
        {
            ItemsByKey.Remove(priceList.Key);

            ItemsById.Remove(priceList.Value.Id);
            KeysById.Remove(priceList.Value.Id);

            RemoveFromIndexes(priceList.Key);
        }

        private void RemoveFromIndexes(PriceListItemKey priceListKey)
        {
            if (Indexes.ContainsKey(priceListKey.Department)
            && Indexes[priceListKey.Department].ContainsKey(priceListKey.Product))
            {
                // Only the key is removed. An emptied product list and department entry stay in
                // the index.
                Indexes[priceListKey.Department][priceListKey.Product].Remove(priceListKey); 
            }
        }

        private void ClearAll(ICollection<DepartmentEntity> departmentsToClear)
        {
            // Clears everything when no departments are named, when departments are not tracked,
            // or when the named ones cover every known department. Only a strict subset is cleared
            // item by item. Schedule documents are untouched here.
            if (departmentsToClear == null || knownDepartments == null || knownDepartments.All(departmentsToClear.Contains))
            {
                Indexes.Clear();
                ItemsByKey.Clear();
                ItemsById.Clear();
                KeysById.Clear();
                return;
            }

            foreach (var department in departmentsToClear)
            {
                if (Indexes.ContainsKey(department))
                {
                    var keysForDepartment = Indexes[department];

                    // The keys are copied, and ItemsByKey is snapshotted with ToList, because
                    // RemoveByDto changes both the index lists and ItemsByKey during the loop.
                    var allPriceListItemKeysForDepartment = new List<PriceListItemKey>();
                    foreach (var keys in keysForDepartment.Values)
                    {
                        allPriceListItemKeysForDepartment.AddRange(keys);
                    }

                    foreach (var itemByKey in ItemsByKey.Where(ibk => allPriceListItemKeysForDepartment.Contains(ibk.Key)).ToList())
                    {
                        RemoveByDto(itemByKey);
                    }
                }
            }
        }

        private void AddOrReplaceItemByKey(KeyValuePair<PriceListItemKey, PriceListItemDto> priceList, Dictionary<PriceListItemKey, PriceListItemDto> itemsByKeyToAlter)
        {
            // Remove before Add turns Dictionary.Add, which throws on an existing key, into an
            // upsert. The three methods below follow the same pattern.
            itemsByKeyToAlter.Remove(priceList.Key);
            itemsByKeyToAlter.Add(priceList.Key, priceList.Value);
        }

        private void AddOrReplaceItemById(KeyValuePair<PriceListItemKey, PriceListItemDto> priceList, Dictionary<Guid, PriceListItemDto> itemsByIdToAlter)
        {
            itemsByIdToAlter.Remove(priceList.Value.Id);
            itemsByIdToAlter.Add(priceList.Value.Id, priceList.Value);
        }

        private void AddOrReplaceKeysById(KeyValuePair<PriceListItemKey, PriceListItemDto> priceList, Dictionary<Guid, PriceListItemKey> keysByIdToAlter)
        {
            keysByIdToAlter.Remove(priceList.Value.Id);
            keysByIdToAlter.Add(priceList.Value.Id, priceList.Key);
        }

        protected void AddOrReplaceScheduleDocument(KeyValuePair<Guid, TreeMenuChangeDocumentHeaderDto> document)
        {
            ScheduleDocuments.Remove(document.Key);
            ScheduleDocuments.Add(document.Key, document.Value);
        }

        private void AddOrReplaceIndexes(KeyValuePair<PriceListItemKey, PriceListItemDto> priceList, Dictionary<DepartmentEntity, Dictionary<Product, List<PriceListItemKey>>> indexesToAlter)
        {
            if (!indexesToAlter.ContainsKey(priceList.Key.Department))
            {
                // A department is recorded as known only when the main index is changed and
                // departments are being tracked. Local indexes built for one-off price lookups do
                // not change knownDepartments.
                if (indexesToAlter == Indexes && knownDepartments != null && !knownDepartments.Contains(priceList.Key.Department))
                {
                    knownDepartments.Add(priceList.Key.Department);
                }

                var priceListKeys = new List<PriceListItemKey> { priceList.Key };
                var productDepartmentIndex = new Dictionary<Product, List<PriceListItemKey>> { { priceList.Key.Product, priceListKeys } };
                indexesToAlter.Add(priceList.Key.Department, productDepartmentIndex);
            }
            else
            {
                var productDepartmentIndex = indexesToAlter[priceList.Key.Department];
                if (!productDepartmentIndex.ContainsKey(priceList.Key.Product))
                {
                    var priceListKeys = new List<PriceListItemKey> { priceList.Key };
                    productDepartmentIndex.Add(priceList.Key.Product, priceListKeys);
                }
                else
                {
                    var priceListKeyItems = productDepartmentIndex[priceList.Key.Product];
                    // A key already listed means the item is being replaced. The old item is
                    // purged from all three maps by its own id, so a new item with a different id
                    // leaves no stale entry. Example: key K held id A and now arrives with id B;
                    // A's entries go, and AddOrReplace then adds B.
                    if (priceListKeyItems.Remove(priceList.Key) && ItemsByKey.ContainsKey(priceList.Key))
                    {
                        var itemId = ItemsByKey[priceList.Key].Id;
                        ItemsByKey.Remove(priceList.Key);
                        ItemsById.Remove(itemId);
                        KeysById.Remove(itemId);
                    }

                    // Re-adding after removal keeps exactly one copy of the key in the list.
                    priceListKeyItems.Add(priceList.Key);
                }
            }
        }

        /// <summary>
        /// The index must be updated first: it purges the replaced item's old id before the three
        /// maps receive the new item.
        /// </summary>
        protected void AddOrReplace(KeyValuePair<PriceListItemKey, PriceListItemDto> priceList)
        {
            AddOrReplaceIndexes(priceList, Indexes);
            AddOrReplaceItemByKey(priceList, ItemsByKey);
            AddOrReplaceItemById(priceList, ItemsById);
            AddOrReplaceKeysById(priceList, KeysById);
        }

        private void ProcessCacheByUpdateType(PriceListUpdateDto callResult, ICollection<DepartmentEntity> requestedDepartments)
        {
            // A full response replaces the requested departments' data and the schedule documents.
            // An incremental one applies deletions and upserts documents on top of the existing
            // cache.
            switch (callResult.UpdateType)
            {
                case PriceListUpdateType.Full:
                    ClearAll(requestedDepartments);
                    ScheduleDocuments.Set(callResult.Documents);
                    break;
                case PriceListUpdateType.Incremental:
                    foreach (var id in callResult.DeletedItemIds)
                    {
                        RemoveById(id);
                    }

                    foreach (var document in callResult.Documents)
                    {
                        AddOrReplaceScheduleDocument(document);
                    }
                    break;
                default:
                    throw new UnsupportedEnumValueException<PriceListUpdateType>(callResult.UpdateType);
            }
        }

        private void UpdateData(PriceListUpdateDto callResult, ICollection<DepartmentEntity> requestedDepartments, bool applyLowestRevision = false)
        {
            if (requestedDepartments == null)
            {
                // A request without a department filter covers everything, so department tracking
                // is turned off.
                knownDepartments = null;
            }

            ProcessCacheByUpdateType(callResult, requestedDepartments);

            // Removals run before additions, so an item listed both as expired and as current ends
            // up in the cache.
            foreach (var priceList in callResult.ExpiredPrices)
            {
                RemoveByDto(priceList);
            }

            foreach (var priceList in callResult.CurrentPrices)
            {
                AddOrReplace(priceList);
            }

            if (applyLowestRevision)
            {
                // Partial loads for new departments must not move the revision forward, or the
                // older departments would miss changes. Example: known -1 and response 130 keeps
                // -1, so the next request is a full one. KnownDate is not advanced either.
                KnownRevision = Math.Min(KnownRevision, callResult.RevisionTo);
            }
            else
            {
                // Revision and date only move forward, so an older response cannot roll them back.
                if (callResult.RevisionTo > KnownRevision)
                {
                    KnownRevision = callResult.RevisionTo;
                }

                if (KnownDate == null || callResult.TargetDay > KnownDate)
                {
                    KnownDate = callResult.TargetDay;
                }
            }
        }

        private void LoadDataFromServer(bool force, int knownRevisionForRequest, DateTime? knownDateForRequest, DateTime targetDay,
            HashSet<DepartmentEntity> departments, bool requestForKnownDepartmentsAfter, PriceListUpdateCallType priceListUpdateCallType)
        {
            // The fourth argument is passed as false, the same value used for the one-off request
            // in GetPricesForCategory.
            var call = ServiceClientFactory.PriceListUpdateService.GetPriceListUpdateFlushed(
                knownRevisionForRequest, 
                knownDateForRequest, 
                targetDay,
                false,
                departments);

            try
            {
                if (priceListUpdateCallType == PriceListUpdateCallType.Async)
                {
                    call.CallAsync(result =>
                        SuccessfulCall(result, departments, force, requestForKnownDepartmentsAfter, priceListUpdateCallType),
                        (error, exception) =>
                        {
                            // Connection failures stay silent, because the next update retries.
                            // Other service errors are shown to the user over the main form.
                            if (error && exception != null && !(exception is BrarovoServiceConnectionException))
                            {
                                GuiExceptionHandler.ShowExceptionForm(exception, MainFormInstance.MainForm);
                            }

                        });

                    // The finally block still runs on this return, so the flag is released before
                    // the asynchronous response arrives.
                    return;
                }

                PriceListUpdateDto result = null;
                // SoftAsync runs through AsyncCallHelper and yields a result only when Call
                // reports success. Any other call type blocks on CallSync.
                if (priceListUpdateCallType == PriceListUpdateCallType.SoftAsync)
                {
                    var asyncHelper = new AsyncCallHelper<PriceListUpdateDto>();
                    if (asyncHelper.Call(call))
                    {
                        result = asyncHelper.Value;
                    }
                }
                else
                {
                    result = call.CallSync();
                }

                if (result != null)
                {
                    SuccessfulCall(result, departments, force, requestForKnownDepartmentsAfter, priceListUpdateCallType);
                }
                else
                {
                    // A missing result still releases the flag. EndUpdate only resets flags, so
                    // repeating it in the finally block is harmless.
                    EndUpdate(force);
                }
            }
            finally
            {
                EndUpdate(force);
            }
        }

        private void SuccessfulCall(PriceListUpdateDto result, HashSet<DepartmentEntity> departments, bool force, bool requestForKnownDepartmentsAfter, PriceListUpdateCallType callType)
        {
            // After a partial load of new departments, the result is applied quietly with the
            // lowest revision, and a forced refresh of every known department follows, which
            // raises Updated. With a single known department, the partial response already covered
            // all of it.
            if (requestForKnownDepartmentsAfter && knownDepartments != null && knownDepartments.Count > 1)
            {
                HandleResultWithoutEvent(result, departments);

                // The flag must be released before the follow-up, because CheckBeforeUpdate
                // rejects any update while IsInForceMode is set.
                EndUpdate(force);

                Update(knownDepartments, callType, true);
            }
            else
            {
                HandleResult(result, departments);
                EndUpdate(force);
            }
        }

        private void EndUpdate(bool force)
        {
            if (force)
            {
                // A forced update never set isWorking, so a normal update running in parallel
                // keeps its flag.
                IsInForceMode = false;
                return;
            }

            isWorking = false;
        }

        private void HandleResultWithoutEvent(PriceListUpdateDto result, ICollection<DepartmentEntity> requestedDepartments)
        {
            UpdateData(result, requestedDepartments, true);
        }

        private void HandleResult(PriceListUpdateDto result, ICollection<DepartmentEntity> requestedDeprtments)
        {
            UpdateData(result, requestedDeprtments);

            if (Updated != null)
            {
                Updated(result);
            }
        }

        /// <summary>
        /// Automatic updates are non-forced, so they are skipped while another update runs. With
        /// null departments the request has no department filter, and department tracking is
        /// switched off once the response is applied.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            if (!ShouldUpdate)
            {
                return;
            }

            Update(null, PriceListUpdateCallType.Async);
        }

        /// <summary>
        /// Automatic refresh is only done while the setting allows it and the current tab's id
        /// contains the nomenclature prefix.
        /// </summary>
        private bool ShouldUpdate => Config.AutoUpdateNomenclature
              && TabManager.INSTANCE.GetCurrentTabId() != null
              && TabManager.INSTANCE.GetCurrentTabId().Contains(NomenclatureTabPrefix);

        protected virtual int UpdateInterval
        {
            // The setup's nomenclature interval wins when set; otherwise the five-minute default
            // applies.
            get { return CafeSetup.INSTANCE.NomenclatureUpdateInterval ?? DefaultAutoUpdateInterval; }
        }
    }
}
