/*
 * Defines the OLAP query behind the OP6 print sheets for one session and converts its result into
 * a print-template factory. OlapReportBuilder sends the query built from the row, column,
 * aggregate and filter properties. GetData then calls CreatePrintTemplateFactory, which gets item
 * groups keyed by source and destination store from GetOp6Data, drops pairs from different
 * departments, and builds a sorted map from headers to items for GetPrintTemplateFactory.
 * Subclasses override those last two methods to change the grouping and the factory.
 */
namespace Brarovo.UI.PrintTemplates.Utils
{
    using System;
    using Brarovo.Data;
    using Framework.Common;
    using Framework.Data;
    using PrintTemplates.Reports.OP6;
    using Brarovo.Common.Data;
    using System.Collections.Generic;
    using System.Linq;
    using Data = Data;

    public class Op6OlapReport : IOlapSubReport
    {
        /// <summary>
        /// These column names index the rows of Report.Data, so each must match a field requested
        /// in RowFields, ColFields or AggregateFields.
        /// </summary>
        protected const string StoreFromId = "Store.Id";
        protected const string StoreToID = "StoreTo.Id";
        protected const string DishName = "DishName";
        protected const string DishCode = "DishCode";
        protected const string DishMeasureUnit = "DishMeasureUnit";
        protected const string NonCashPaymentTypeId = "NonCashPaymentType.Id";
        protected const string DishAmountInt = "DishAmountInt";
        private const string SessionID = "SessionID";
        private readonly Guid sessionId;
        protected readonly DateTime sessionDateTime;

        public Op6OlapReport(Guid sessionId, DateTime sessionDateTime)
        {
            this.sessionId = sessionId;
            this.sessionDateTime = sessionDateTime;
        }

        /// <summary>
        /// Each of these properties returns a new list on every read, so changing a returned
        /// collection does not change the query.
        /// </summary>
        public virtual IEnumerable<String> RowFields
        {
            get { return new List<String> { StoreFromId, StoreToID, DishName, DishCode, DishMeasureUnit }; }
        }

        public virtual IEnumerable<String> ColFields
        {
            get { return new List<String> { NonCashPaymentTypeId }; }
        }

        public virtual IEnumerable<String> AggregateFields
        {
            get { return new List<String> { DishAmountInt }; }
        }

        /// <summary>
        /// The second filter uses the same set that later turns payment-type ids into names, so
        /// every row that passes it gets a name from GetConfigurablePaymentTypeName.
        /// </summary>
        public virtual Dictionary<String, FilterCriteria> Filters
        {
            get
            {
                return new Dictionary<String, FilterCriteria>
                {
                    {SessionID, SessionFilter},
                    {NonCashPaymentTypeId, ConfigurablePaymentTypeFilter}
                };
            }
        }

        private FilterIncludeValuesCriteria SessionFilter
        {
            get { return new FilterIncludeValuesCriteria(sessionId); }
        }

        private FilterIncludeValuesCriteria ConfigurablePaymentTypeFilter
        {
            get { return new FilterIncludeValuesCriteria(ConfigurablePaymentTypes.Select(t => t.Id.ToString())); }
        }

        public virtual IMultiReportFactory GetData(Report source)
        {
            return CreatePrintTemplateFactory(source);
        }

        /// <summary>
        /// Only payment types whose document processor is one of six processor types are admitted.
        /// Each read calls GetAll again and filters again, and nothing is cached here.
        /// </summary>
        protected virtual IEnumerable<ConfigurablePaymentType> ConfigurablePaymentTypes
        {
            get { return EntityManager.INSTANCE.GetAll<ConfigurablePaymentType>().Where(t => t.DocumentProcessor is WriteoffDocumentProcessor || t.DocumentProcessor is InternalTransferProcessor || t.DocumentProcessor is ProductionDocumentProcessor || t.DocumentProcessor is TransformationDocumentProcessor ||
                    t.DocumentProcessor is OutgoingInvoiceDocumentProcessor || t.DocumentProcessor is SalesDocumentProcessor); }
        }

        /// <summary>
        /// A missing destination always counts as a match, so groups with a single store are kept.
        /// Otherwise both stores must belong to departments with the same Id.
        /// </summary>
        protected static bool ContainsSameDepartment(Store @from, Store to)
        {
            return to == null || from.GetDepartment().Id == to.GetDepartment().Id;
        }

        /// <summary>
        /// new Guid throws FormatException when the string is not a Guid. An id that is not among
        /// ConfigurablePaymentTypes yields null, which the name lookup below turns into an empty
        /// string.
        /// </summary>
        protected ConfigurablePaymentType GetConfigurablePaymentType(String stringId)
        {
            var id = new Guid(stringId);
            return ConfigurablePaymentTypes.FirstOrDefault(i => i.Id == id);
        }

        protected String GetConfigurablePaymentTypeName(String stringId)
        {
            var configurablePaymentType = GetConfigurablePaymentType(stringId);
            return configurablePaymentType == null ? "" : configurablePaymentType.NameLocal;
        }

        protected virtual OP6MultiReportFactory CreatePrintTemplateFactory(Report source)
        {
            var report = new SortedDictionary<OP6TemplateProperties, IEnumerable<OP6TemplateItem>>();
            foreach (var group in GetOp6Data(source))
            {
                var storeFrom = EntityManager.INSTANCE.Get<Store>(group.Key.First);
                // Guid.Empty marks a group with no destination, so no store is loaded and the
                // header gets an empty destination name.
                var storeTo = group.Key.Second != Guid.Empty ? EntityManager.INSTANCE.Get<Store>(@group.Key.Second) : null;
                if (ContainsSameDepartment(storeFrom, storeTo))
                {
                    var key = new OP6TemplateProperties(PrintTemplateHeaderSettingsHelper.Create(new List<Store> { storeFrom }),
                                              storeFrom.NameLocal, storeTo != null ? storeTo.NameLocal : "", sessionDateTime, "");
                    // This is an indexer assignment, so a later group whose key compares equal
                    // replaces the earlier one instead of throwing as Add would.
                    report[key] = group.ToList();
                }
            }
            return GetPrintTemplateFactory(report);
        }

        /// <summary>
        /// Groups the rows by their (source, destination) store pair. Each row becomes one
        /// OP6TemplateItem that keeps its amount as it is, and a null dish code becomes an empty
        /// string.
        /// </summary>
        protected virtual IEnumerable<IGrouping<Pair<Guid, Guid>, OP6TemplateItem>> GetOp6Data(Report source)
        {
            return source.Data.Select(p => new
                {
                    StoreFromId = new Guid(p[StoreFromId].ToString()),
                    StoreToId = p[StoreToID] != null ? new Guid(p[StoreToID].ToString()) : Guid.Empty,
                    Item = new OP6TemplateItem(p[DishName].ToString(), p[DishCode] != null ? p[DishCode].ToString() : "", p[DishMeasureUnit].ToString(), GetConfigurablePaymentTypeName(p[NonCashPaymentTypeId].ToString()), Convert.ToDecimal(p[DishAmountInt]))
                })
                .GroupBy(i => new Pair<Guid, Guid>(i.StoreFromId, i.StoreToId), i => i.Item);
        }

        /// <summary>
        /// ExtraOp6OlapReport overrides this method to return ExtraOP6ReportFactory instead.
        /// </summary>
        protected virtual Brarovo.UI.PrintTemplates.Reports.OP6.OP6MultiReportFactory GetPrintTemplateFactory(SortedDictionary<OP6TemplateProperties, IEnumerable<OP6TemplateItem>> report)
        {
            return new Brarovo.UI.PrintTemplates.Reports.OP6.OP6ReportFactory(report);
        }
    }
}
