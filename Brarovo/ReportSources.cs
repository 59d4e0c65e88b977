using System;
using System.Collections.Generic;
using System.Linq;
using Brarovo.Common.Models;
using Brarovo.Common.Models.Records;
using Brarovo.Data;
using Brarovo.Framework.Common;
using Brarovo.Framework.Data;
using Brarovo.UI.Common;
using Brarovo.UI.Common.Models;
using Brarovo.UI.PrintTemplates.Core.Providers;
using Brarovo.UI.PrintTemplates.Models.Common;
using Brarovo.UI.PrintTemplates.Models.Reports;

namespace Brarovo
{
    /// <summary>
    /// The data of the reports that print with templates, as their report windows would give it, from the
    /// server and the price-list cache: a department and a day (or a period).
    /// </summary>
    public static class ReportSources
    {
        public static ITemplateDataProvider CreateProvider(TemplateModelType kind, Department department, DateTime dateFrom, DateTime dateTo)
        {
            switch (kind)
            {
                case TemplateModelType.PriceTag:
                    return new PriceTagDataProvider(MenuPrices(department, dateFrom).Select(price => (IPriceTagRecord)new PriceTagRecord(price.Key, price.Value)).ToList(),
                        new PriceTagProperties(department, dateFrom));
                case TemplateModelType.MenuReport:
                    return new MenuReportDataProvider(MenuRecords(department, dateFrom), new MenuReportProperties(department, dateFrom), ProductOutcomes());
                case TemplateModelType.GoodsMoveReport:
                    var stores = Stores(department);
                    return new GoodsMoveReportDataProvider(ServiceClientFactory.StoreService.GetGoodsMoveReport(dateFrom, dateTo, stores).CallSync(),
                        new GoodsMoveReportProperties { DateFrom = dateFrom, DateTo = dateTo, Stores = stores });
                case TemplateModelType.TradeReport:
                    return TradeReport(department, dateFrom, dateTo);
                case TemplateModelType.AssemblyChart:
                    return new AssemblyChartDataProvider(EntityManager.INSTANCE.GetAll<AssemblyChart>().Select(chart => (IAssemblyChartData)new AssemblyChartData(chart, department)).ToList());
                case TemplateModelType.NomenclatureItem:
                case TemplateModelType.NomenclatureReport:
                    var invoices = IncomingInvoices();
                    return new NomenclatureItemDataProvider(EntityManager.INSTANCE.GetAll<Product>().OrderBy(product => product.NameLocal)
                        .Select(product => (INomenclatureItemData)new NomenclatureItemData(product, department, invoices)).ToList(), kind == TemplateModelType.NomenclatureReport);
                default:
                    throw new ArgumentException("No report for " + kind);
            }
        }

        /// <summary>
        /// The incoming invoices up to today, read once for all the products' cards.
        /// </summary>
        private static List<IncomingInvoice> IncomingInvoices()
        {
            var ids = ServiceClientFactory.DocumentService.GetIncomingDocumentsRecords(DocumentType.INCOMING_INVOICE, DateTime.MinValue, DateTime.Today).CallSync()
                .Select(record => record.DocumentID.Value).ToList();
            return ServiceClientFactory.DocumentService.GetDocuments(DocumentType.INCOMING_INVOICE, ids).CallSync().OfType<IncomingInvoice>().ToList();
        }

        private static List<Store> Stores(DepartmentEntity department)
        {
            return EntityManager.INSTANCE.GetAll<Store>().Where(store => Equals(store.DepartmentEntity, department)).ToList();
        }

        /// <summary>
        /// The products in the department's menu on the day, with their prices.
        /// </summary>
        private static Dictionary<ProductSizeKey, decimal> MenuPrices(Department department, DateTime date)
        {
            var keys = EntityManager.INSTANCE.GetAll<Product>()
                .Where(product => PriceListItemRepositoryInstance.INSTANCE.IncludedInMenu(product, department, true, date))
                .Select(product => new ProductSizeKey(product, product.DefaultSize)).ToHashSet();
            return PriceListItemRepositoryInstance.INSTANCE.GetPricesForCategory(keys, department, null, date)
                .OrderBy(price => price.Key.ToString()).ToDictionary(price => price.Key, price => price.Value);
        }

        private static List<IMenuReportRecord> MenuRecords(Department department, DateTime date)
        {
            return MenuPrices(department, date).Select(price => (IMenuReportRecord)new MenuReportRecord { ProductSizeKey = price.Key, Price = price.Value }).ToList();
        }

        /// <summary>
        /// The output of each product that an assembly chart makes, as menus give it.
        /// </summary>
        private static IDictionary<Product, string> ProductOutcomes()
        {
            return EntityManager.INSTANCE.GetAll<AssemblyChart>().ToDictionary(chart => chart.Product,
                chart => string.Format("{0:0} g", chart.Items.Sum(item => item.AmountOut) * 1000));
        }

        /// <summary>
        /// TORG-29: the documents of the period that brought goods to the department's stores or took them away,
        /// each with its lines at cost, and the goods' sums at the start and end.
        /// </summary>
        private static ITemplateDataProvider TradeReport(DepartmentEntity department, DateTime dateFrom, DateTime dateTo)
        {
            var stores = Stores(department);
            var records = new List<Torg29RecordBase>();
            var kinds = new[]
            {
                DocumentType.INCOMING_INVOICE, DocumentType.INCOMING_RETURNED_INVOICE, DocumentType.INTERNAL_TRANSFER, DocumentType.SALES_DOCUMENT,
                DocumentType.OUTGOING_INVOICE, DocumentType.RETURNED_INVOICE, DocumentType.WRITEOFF_DOCUMENT
            };
            foreach (var kind in kinds)
            {
                var ids = ServiceClientFactory.DocumentService.GetIncomingDocumentsRecords(kind, dateFrom, dateTo).CallSync().Select(record => record.DocumentID.Value).ToList();
                var documents = ServiceClientFactory.DocumentService.GetDocuments(kind, ids).CallSync();
                var costs = ServiceClientFactory.DocumentService.GetDocumentsItemsCosts(ids).CallSync();
                foreach (var document in documents)
                {
                    records.AddRange(TradeRecords(document, stores, costs));
                }
            }
            var income = records.OfType<Torg29Record>().Where(record => record.IsIncome).Sum(record => record.DocumentSum);
            var outcome = records.OfType<Torg29Record>().Where(record => !record.IsIncome).Sum(record => record.DocumentSum);
            Func<DateTime, decimal> balance = date => ServiceClientFactory.StoreService.GetStoresProductsBalance(date, stores, null).CallSync().Balances.Sum(b => b.Sum);
            return new TradeReportDataProvider(records, new TradeReportProperties
            {
                DateFrom = dateFrom, DateTo = dateTo, IncomeSum = income, OutcomeSum = outcome, StartSum = balance(dateFrom.Date), EndSum = balance(dateTo.Date.AddDays(1))
            });
        }

        private static IEnumerable<Torg29RecordBase> TradeRecords(AbstractDocument document, List<Store> stores, Dictionary<Guid, decimal> costs)
        {
            var invoice = document as AbstractInvoice;
            var lines = invoice != null
                ? invoice.Items.Select(item => new { item.Id, item.Product, item.Amount, item.Store, Sum = item.Sum ?? 0, NdsSum = (item.Sum ?? 0) - (item.SumWithoutNds ?? item.Sum ?? 0), NdsPercent = item.NdsPercent ?? 0 })
                : ((AbstractIncomingDocument)document).DocItems.Select(item => new { item.Id, item.Product, item.Amount, Store = (Store)null, Sum = costs.GetOrDefault(item.Id), NdsSum = 0m, NdsPercent = 0m });
            var transfer = document as InternalTransfer;
            var writeoff = document as WriteoffDocument;
            var incomeStore = transfer != null ? transfer.StoreTo : document is IncomingInvoice || document is IncomingReturnedInvoice ? invoice.DefaultStore : null;
            var outgoneStore = transfer != null ? transfer.StoreFrom : writeoff != null ? writeoff.Store : incomeStore == null ? invoice.DefaultStore : null;
            var isIncome = incomeStore != null && stores.Contains(incomeStore);
            if (!isIncome && (outgoneStore == null || !stores.Contains(outgoneStore)))
            {
                yield break;
            }
            var lineList = lines.ToList();
            Action<Torg29RecordBase> header = record =>
            {
                record.IsIncome = isIncome;
                record.IncomeStore = incomeStore;
                record.OutgoneStore = outgoneStore;
                record.DocumentComment = document.Comment;
                record.DocumentDate = document.DateIncoming;
                record.DocumentNumber = document.DocumentNumber;
                record.IncomingDocumentNumber = document is IncomingInvoice ? ((IncomingInvoice)document).IncomingDocumentNumber : null;
                record.DocumentType = document.DocumentType;
                record.RevenueAccount = document is AbstractOutgoingDocument ? ((AbstractOutgoingDocument)document).RevenueAccount : null;
                record.ExpenseAccount = writeoff != null ? writeoff.AccountTo : invoice != null ? invoice.AccountTo : null;
            };
            var documentRecord = new Torg29Record
            {
                Name = document.DocumentType.ToString(),
                ReportName = document.DocumentNumber,
                GoodsSumm = lineList.Sum(line => line.Sum),
                DocumentSum = lineList.Sum(line => line.Sum)
            };
            header(documentRecord);
            yield return documentRecord;
            foreach (var line in lineList)
            {
                var goods = new Torg29GoodsRecord
                {
                    Nomenclature = line.Product,
                    AmountInMeasureUnit = line.Amount,
                    CostPrice = costs.GetOrDefault(line.Id, line.Sum),
                    CostPricePerUnit = line.Amount == 0 ? 0 : costs.GetOrDefault(line.Id, line.Sum) / line.Amount,
                    CostPriceWithoutNDS = line.Sum - line.NdsSum,
                    NDSSum = line.NdsSum,
                    NDSPercent = line.NdsPercent
                };
                header(goods);
                yield return goods;
            }
        }

        private sealed class PriceTagRecord : IPriceTagRecord
        {
            public PriceTagRecord(ProductSizeKey key, decimal price)
            {
                Product = key.Product;
                ProductSize = key.ProductSize;
                Price = price;
            }

            public Product Product { get; private set; }

            public ProductSize ProductSize { get; private set; }

            public decimal? Price { get; private set; }
        }

        private sealed class PriceTagProperties : IPriceTagProperties
        {
            public PriceTagProperties(DepartmentEntity department, DateTime date)
            {
                DepartmentEntity = department;
                Date = date;
                JurPerson = department.GetJurPerson();
            }

            public DepartmentEntity DepartmentEntity { get; private set; }

            public DateTime Date { get; private set; }

            public JurPerson JurPerson { get; private set; }
        }

        private sealed class MenuReportRecord : IMenuReportRecord
        {
            public ProductSizeKey ProductSizeKey { get; set; }

            public string ScheduleName { get; set; }

            public string SchedulePeriods { get; set; }

            public decimal Price { get; set; }

            public decimal NextPrice { get; set; }

            public DateTime? NextPriceDate { get; set; }

            public string DocumentNumber { get; set; }
        }

        private sealed class MenuReportProperties : IMenuReportProperties
        {
            public MenuReportProperties(Department department, DateTime date)
            {
                SelectedDepartment = department;
                Date = date;
            }

            public Department SelectedDepartment { get; private set; }

            public DateTime Date { get; private set; }

            public ClientPriceCategory UserSelectedPriceCategory { get; set; }

            public string ScheduleNames { get; set; }
        }

        /// <summary>
        /// An assembly chart of the server for a department: the ingredients' amounts per portion in grams, their
        /// losses, and the food values from the ingredients' own.
        /// </summary>
        private sealed class AssemblyChartData : IAssemblyChartData
        {
            private readonly AssemblyChart chart;
            private readonly Dictionary<Product, EvaluableDecimalValue> costs;

            public AssemblyChartData(AssemblyChart chart, DepartmentEntity department)
            {
                this.chart = chart;
                Department = department;
                costs = ServiceClientFactory.StoreService.GetCostPrices(DateTime.Today, chart.Items.Select(item => item.Product).ToList()).CallSync();
                var portions = chart.AssembledAmount == 0 ? 1 : chart.AssembledAmount;
                Items = chart.Items.Select((item, i) => new AssemblyChartRecord
                {
                    Product = item.Product,
                    Number = i + 1,
                    ItemId = i + 1,
                    AmountIn = item.AmountIn,
                    AmountMiddle = item.AmountMiddle,
                    AmountOut = item.AmountOut,
                    AmountInMU = item.AmountIn,
                    AmountMiddleMU = item.AmountMiddle,
                    AmountOutMU = item.AmountOut,
                    AmountPerPortion = item.AmountOut / portions,
                    AmountInGrammOnePortion = item.AmountIn * 1000 / portions,
                    AmountMiddleGrammOnePortion = item.AmountMiddle * 1000 / portions,
                    AmountOutGrammOnePortion = item.AmountOut * 1000 / portions,
                    ColdLossPercent = item.AmountIn == 0 ? 0 : (item.AmountIn - item.AmountMiddle) * 100 / item.AmountIn,
                    HotLossPercent = item.AmountMiddle == 0 ? 0 : (item.AmountMiddle - item.AmountOut) * 100 / item.AmountMiddle,
                    LossesCount = item.AmountIn - item.AmountOut,
                    LossesPercent = item.AmountIn == 0 ? 0 : (item.AmountIn - item.AmountOut) * 100 / item.AmountIn,
                    AllergenGroups = item.Product.AllergenGroups.Select(group => group.ToString()).Join(", ")
                }).ToList();
                FullOut = chart.Items.Sum(item => item.AmountOut);
                var weight = FullOut == 0 ? 1 : FullOut * 10;
                Func<Func<NutritionValue, decimal?>, decimal> per100Gramm = value =>
                    chart.Items.Sum(item => (value(item.Product.GetNutritionValue(null, department)) ?? 0) * item.AmountOut * 10) / weight;
                FatPer100Gramm = per100Gramm(value => value.FatAmount);
                FiberPer100Gramm = per100Gramm(value => value.FiberAmount);
                CarbohydratePer100Gramm = per100Gramm(value => value.CarbohydrateAmount);
                CaloriesPer100Gramm = per100Gramm(value => value.EnergyAmount);
                AllergenGroups = chart.Items.SelectMany(item => item.Product.AllergenGroups).Distinct().Select(group => group.ToString()).Join(", ");
                var jurPerson = department == null ? null : department.GetJurPerson();
                JurPerson = jurPerson == null ? string.Empty : jurPerson.NameLocal;
                Departments = department == null ? string.Empty : department.NameLocal;
            }

            public ProductSizeKey ProductSizeKey
            {
                get { return new ProductSizeKey(chart.Product, chart.Product.DefaultSize); }
            }

            public DepartmentEntity Department { get; private set; }

            public decimal FullOut { get; private set; }

            public decimal AssembledAmount
            {
                get { return chart.AssembledAmount; }
            }

            public string TechnologyDescription
            {
                get { return chart.TechnologyDescription; }
            }

            public string Appearance
            {
                get { return chart.Appearance; }
            }

            public string Organoleptic
            {
                get { return chart.Organoleptic; }
            }

            public string OutputComment
            {
                get { return chart.OutputComment; }
            }

            public string AllergenGroups { get; private set; }

            public string AllergenGroupsFull
            {
                get { return AllergenGroups; }
            }

            public string LeaderName { get; set; }

            public string TechnologistName { get; set; }

            public string WorksManager { get; set; }

            public DateTime ACStartDate
            {
                get { return chart.DateFrom; }
            }

            public string NomenclatureCode
            {
                get { return chart.Product.Code; }
            }

            public decimal FatPer100Gramm { get; private set; }

            public decimal CarbohydratePer100Gramm { get; private set; }

            public decimal FiberPer100Gramm { get; private set; }

            public decimal CaloriesPer100Gramm { get; private set; }

            public string JurPerson { get; private set; }

            public string Departments { get; private set; }

            public string CustomOutString { get; set; }

            public IEnumerable<AssemblyChartRecord> Items { get; private set; }

            public EvaluableDecimalValue GetCostPricePerUnit(Product product)
            {
                EvaluableDecimalValue cost;
                return costs.TryGetValue(product, out cost) ? cost : new EvaluableDecimalValue(true, product.EstimatedPurchasePrice);
            }
        }

        /// <summary>
        /// A product's card: its allergens, its suppliers (from the server's incoming invoices) and the food values
        /// of its assembly chart's ingredients.
        /// </summary>
        private sealed class NomenclatureItemData : INomenclatureItemData
        {
            public NomenclatureItemData(Product product, DepartmentEntity department, List<IncomingInvoice> invoices)
            {
                Product = product;
                Department = department;
                var chart = EntityManager.INSTANCE.GetAll<AssemblyChart>().FirstOrDefault(c => c.Product.Equals(product));
                FoodValueRecords = chart == null ? new List<FoodValueRecord>() : chart.Items.Select(item =>
                {
                    var value = item.Product.GetNutritionValue(null, department);
                    return new FoodValueRecord
                    {
                        Product = item.Product,
                        Amount = item.AmountOut,
                        Fat = value.FatAmount ?? 0,
                        Fiber = value.FiberAmount ?? 0,
                        Calories = value.EnergyAmount ?? 0,
                        Carbonhidrates = value.CarbohydrateAmount ?? 0,
                        FatOut = (value.FatAmount ?? 0) * item.AmountOut * 10,
                        FiberOut = (value.FiberAmount ?? 0) * item.AmountOut * 10,
                        CaloriesOut = (value.EnergyAmount ?? 0) * item.AmountOut * 10,
                        CarbonhidratesOut = (value.CarbohydrateAmount ?? 0) * item.AmountOut * 10
                    };
                }).ToList();
                SupplierInfos = invoices
                    .SelectMany(invoice => invoice.Items.Where(item => item.Product.Equals(product)).Select(item => new SupplierInfo
                    {
                        Product = item.Product,
                        Supplier = invoice.Supplier,
                        Price = item.Price ?? 0,
                        Container = item.Product.GetContainerById(item.ContainerId ?? Guid.Empty)
                    })).ToList();
            }

            public Product Product { get; private set; }

            public ProductSize ProductSize
            {
                get { return Product.DefaultSize; }
            }

            public IEnumerable<AllergenGroup> AllergenGroups
            {
                get { return Product.AllergenGroups; }
            }

            public DepartmentEntity Department { get; private set; }

            public IEnumerable<SupplierInfo> SupplierInfos { get; private set; }

            public IEnumerable<FoodValueRecord> FoodValueRecords { get; private set; }
        }
    }
}
