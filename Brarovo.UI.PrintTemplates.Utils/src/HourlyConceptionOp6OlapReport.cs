/*
 * Turns OLAP rows of dish amounts, pivoted by non-cash payment type and closing hour, into OP-6
 * parts, one per conception, in which hourly payment types get one column per hour.
 * GetConceptionData maps each row to a store pair, a conception and an item, keeps the rows that
 * pass the department check, and groups them by conception. Inside each conception, items are
 * grouped by payment type id and passed to GroupOP6TemplateItems. That method sums plain types per
 * product and spreads hourly types over hours 10 to 22, adding an hourly total.
 * CreateMainTotalColumn then appends a grand total per product, and the hourly factory prints the
 * result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brarovo.Data;
using Brarovo.Framework.Attributes.JetBrains;
using Brarovo.Framework.Common;
using Brarovo.Framework.Data;
using Brarovo.UI.PrintTemplates.Reports.OP6;
using Brarovo.UI.PrintTemplates.Utils.Properties;

namespace Brarovo.UI.PrintTemplates.Utils
{
    /// <summary>
    /// Получает почасовую ОП-6 с олапа.
    /// </summary>
    public class HourlyConceptionOp6OlapReport : ConceptionOp6OlapReport
    {
        /// <summary>
        /// Hides the inherited member of the same name. It is the key of the hour column, used both
        /// in ColFields and when reading each row.
        /// </summary>
        protected new const string HourClose = "HourClose";

        public HourlyConceptionOp6OlapReport(Guid sessionId, DateTime sessionDateTime)
            :
                base(sessionId, sessionDateTime)
        {
        }

        /// <summary>
        /// The pivot columns are the payment type followed by the closing hour, so every data row
        /// carries both values.
        /// </summary>
        [UsedImplicitly]
        public override IEnumerable<string> ColFields
        {
            get
            {
                return new List<string> {NonCashPaymentTypeId, HourClose};
            }
        }

        /// <summary>
        /// Проверяет, является ли тип оплаты почасовым.
        /// </summary>
        /// <param name="paymentTypeId">ID типа оплаты.</param>
        /// <returns></returns>
        private bool IsHourlyPaymentType(string paymentTypeId)
        {
            // A type counts as hourly only when its document processor is a
            // TransformationDocumentProcessor whose operation is ADDITION. Every other processor
            // gives false.
            var type = GetConfigurablePaymentType(paymentTypeId);
            return type.DocumentProcessor is TransformationDocumentProcessor && ((TransformationDocumentProcessor) type.DocumentProcessor).Operation==ItemOperation.ADDITION;
        }

        /// <summary>
        /// Формирует ОП-6 из печатного документа.
        /// </summary>
        /// <param name="source">Печатный документ.</param>
        /// <returns>Словарь списков частей ОП-6.</returns>
        protected override Dictionary<OP6TemplateProperties, List<OP6TemplateItem>> GetConceptionData(Report source)
        {
            var items = (from p in (List<Dictionary<string, object>>)source.Data
                         select new
                         {
                             // The store ids are parsed as Guids, so a value that is not a Guid
                             // throws. StoreTo may be null and then stays null, while StoreFrom is
                             // always read.
                             StoreFrom = EntityManager.INSTANCE.Get<Store>(new Guid(p[StoreFromId].ToString())),
                             StoreTo = p[StoreToID] != null ? EntityManager.INSTANCE.Get<Store>(new Guid(p[StoreToID].ToString())) : null,
                             Conception = GetConceptionName(p[NonCashPaymentTypeId].ToString()),
                             Item = new OP6TemplateItem(
                                    p[DishName].ToString(),
                                    p[DishCode] != null ? p[DishCode].ToString() : "",//Артикул, может быть null 
                                    p[DishMeasureUnit].ToString(),
                                    GetConfigurablePaymentTypeName(p[NonCashPaymentTypeId].ToString()),
                                    p[NonCashPaymentTypeId].ToString(),
                                    GetConfigurablePaymentTypeName(p[NonCashPaymentTypeId].ToString()),
                                    GetAmountByPaymentTypeOperation(p[NonCashPaymentTypeId].ToString(),Convert.ToDecimal(p[DishAmountInt])),
                                    Convert.ToInt32(p[HourClose])
                                    )
                         }).Where(i => ContainsSameDepartment(i.StoreFrom, i.StoreTo)).GroupBy(i => i.Conception, (c, list) =>
                                {
                                    // The header is built from the StoreFrom of the first row in
                                    // the group only, even when the conception's rows come from
                                    // several stores.
                                    var properties = new OP6TemplateProperties(
                                        PrintTemplateHeaderSettingsHelper.Create(new List<Store> {list.First().StoreFrom}),
                                        "", "", sessionDateTime, c);
                                    // Grouping by payment type id means every call to
                                    // GroupOP6TemplateItems receives the rows of one payment type.
                                    var conceptionItems = list.Select(j => j.Item).GroupBy(n => n.PaymentTypeId, GroupOP6TemplateItems).Select(g => g).ToList().SelectMany(e => e).ToList();

                                    //Получение полей, не попавших в концепции
                                    var remainTypes = GetRemainingPaymentTypes(source).Where(pt => GetConceptionName(pt) == c);

                                    //Формирование строчек с итогами 
                                    var totalItems = CreateMainTotalColumn(conceptionItems, remainTypes).ToList();
                                    // The grand total rows are appended after the payment type
                                    // rows, in the same list.
                                    conceptionItems.AddRange(totalItems);

                                    return new KeyValuePair<OP6TemplateProperties, List<OP6TemplateItem>>(properties, conceptionItems);
                                });

            // The keys are the OP6TemplateProperties objects built above, one per conception.
            return items.ToDictionary(p => p.Key, p => p.Value);
        }

        private IEnumerable<OP6TemplateItem> GroupOP6TemplateItems(string paymentTypeId, IEnumerable<OP6TemplateItem> list)
        {

            // An empty group is returned unchanged, because First below needs at least one item.
            if (!list.Any()) return list;

            // The first item supplies the payment type name and id for every item built here. The
            // group holds a single payment type id, so it can stand for all of them.
            var first = list.First();
                               
            if(!IsHourlyPaymentType(paymentTypeId))
            {
                // A plain type gives one item per product, summing all its amounts and ignoring
                // the hour.
                return list                    
                    .GroupBy(i => new {i.ProductName, i.ProductCode, i.ProductUnit}, (elem, items) => new OP6TemplateItem(elem.ProductName, elem.ProductCode,
                        elem.ProductUnit, first.PaymentType, first.PaymentTypeId, first.PaymentType,
                        items.Sum(n => n.Amount)
                        ));
            }

            var result = list.GroupBy(i => new { i.ProductName, i.ProductCode, i.ProductUnit }, (e, items) =>
                {
                    // Hours up to and including 10 are merged into the hour-10 column. For
                    // example, amounts 2 at hour 8 and 3 at hour 10 give 5 at hour 10.
                    var hourNight = items.Where(i => i.NumericHour <= 10).Sum(j => j.Amount);

                    // Hours 22 and later are merged into the hour-22 column.
                    var hourEvening = items.Where(i => i.NumericHour >= 22).Sum(j => j.Amount);

                    var res = new List<OP6TemplateItem>
                            {
                                new OP6TemplateItem(e.ProductName, e.ProductCode,
                            e.ProductUnit, first.PaymentType, first.PaymentTypeId, first.PaymentType,
                            hourNight, 10)
                            };
                    // Items for hours 11 to 21 are kept as they are, so a product may have several
                    // items for the same hour.
                    res.AddRange(items.Where(i=> i.NumericHour>10 && i.NumericHour<22).ToList());
                    res.Add(new OP6TemplateItem(e.ProductName, e.ProductCode,
                            e.ProductUnit, first.PaymentType, first.PaymentTypeId, first.PaymentType,
                            hourEvening, 22));

                    return res;
                }).SelectMany(n => n).ToList();

            // Добавляем колонки со значением 0 для часов без продаж
            foreach (var product in result.GroupBy(r => new { r.ProductName, r.ProductCode, r.ProductUnit }).ToList())
            for (var hour = 10; hour <= 22; hour++)
            {
                // Each product already has items at hours 10 and 22 from the merged night and
                // evening sums. So this check only adds zero items for missing hours 11 to 21, for
                // example 11 to 13 and 15 to 21 when sales happened only at 14.
                if (!product.Any(r => r.NumericHour == hour))
                {
                    result.Add(new OP6TemplateItem(product.Key.ProductName, product.Key.ProductCode,
                        product.Key.ProductUnit,
                        first.PaymentType, first.PaymentTypeId, first.PaymentType,
                        decimal.Zero,
                        hour));
                }
            }

            // The hourly total is computed over the list that already includes the zero items and
            // the merged night and evening items. This gives one total per product for this
            // payment type.
            result.AddRange(AddHourlyTotalColumn(first.PaymentTypeId, first.PaymentType, result));
            return result;
        }

        /// <summary>
        /// Колонка с итогами для отдельного типа оплаты
        /// </summary>
        /// <param name="paymentTypeId">Код типа оплаты.</param>
        /// <param name="paymentType">Название типа оплаты.</param>
        /// <param name="list">Исходный список.</param>
        /// <returns>Список с добавленной колонкой итогов.</returns>
        private static IEnumerable<OP6TemplateItem> AddHourlyTotalColumn(string paymentTypeId,
            string paymentType,
            IEnumerable<OP6TemplateItem> list)
        {
            // The total name is both the displayed payment type and the suffix of the sort key.
            // The sort key is built from the type's name plus this suffix.
            var total = Resources.HourlyTotalColumnName;

            return list
                .GroupBy(n => new { n.ProductName, n.ProductCode, n.ProductUnit }, (e, items) =>
                {
                    // The sum covers every item of the product in the list, whatever its hour.
                    var sum = items.Sum(r => r.Amount);

                    var i = new OP6TemplateItem(
                        e.ProductName, e.ProductCode, e.ProductUnit,
                        total, paymentTypeId, paymentType + total,
                        sum);

                    return new List<OP6TemplateItem> { i };
                }).SelectMany(e => e).ToList();
        }

        /// <summary>
        /// Формирование колонки с общим итогом всех типов оплат. 
        /// </summary>
        /// <param name="list">Список элементов.</param>
        /// <param name="remainTypes">Оставшиеся параметры</param>
        /// <returns>Список с добавленной колонкой.</returns>
        private static IEnumerable<OP6TemplateItem> CreateMainTotalColumn(IEnumerable<OP6TemplateItem> list,
            IEnumerable<ConfigurablePaymentType> remainTypes)
            
        {
            //Название колонки
            var total=Resources.AllTotalColumnName;

            //Последнее значение перед итогами для сортировки
            var p = list.Select(i => i.SortPaymentType).Distinct().ToList();
            // Payment types of the conception that have no rows still take part in the sort key,
            // so the total column follows them as well.
            p.AddRange(remainTypes.Select(j => j.NameLocal).ToList());
            // Appending the total name to the largest sort value gives a key that sorts after it.
            // For example, "Card" and "Voucher" give "Voucher" followed by the total name.
            var sortTotal = p.OrderBy(i=>i).Last()+total;

            //Добавление колонок со итогом всех типов оплат, иными словами суммируем по всем типам продукт
            return list.Where(i => i.NumericHour == 0).GroupBy(n => new {n.ProductName, n.ProductCode, n.ProductUnit},
                (e, items) =>
                {
                    // Only items with hour 0 reach this sum, so the per-hour items of hourly types
                    // (hours 10 to 22) are left out of the grand total.
                    var sum = items.Sum(r => r.Amount);

                    var i = new OP6TemplateItem(
                        e.ProductName, e.ProductCode, e.ProductUnit,
                        total, Guid.Empty.ToString(),
                        sortTotal, sum);

                    return new List<OP6TemplateItem> { i };
                }).Select(n => n).ToList().SelectMany(e => e);
        }

        protected override OP6MultiReportFactory GetPrintTemplateFactory(
            SortedDictionary<OP6TemplateProperties, IEnumerable<OP6TemplateItem>> report)
        {
            // The hourly factory receives the sorted conception parts for printing.
            return new HourlyConceptionOP6ReportFactory(report);
        }
    }
}
