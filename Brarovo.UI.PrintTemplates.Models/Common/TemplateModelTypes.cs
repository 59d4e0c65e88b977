using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Brarovo.Data;
using Brarovo.UI.PrintTemplates.Models.Documents.Disassemble;
using Brarovo.UI.PrintTemplates.Models.Documents.IncomingInvoice;
using Brarovo.UI.PrintTemplates.Models.Documents.IncomingReturnedInvoice;
using Brarovo.UI.PrintTemplates.Models.Documents.InternalTransfer;
using Brarovo.UI.PrintTemplates.Models.Documents.Inventory;
using Brarovo.UI.PrintTemplates.Models.Documents.OutgoingInvoice;
using Brarovo.UI.PrintTemplates.Models.Documents.Production;
using Brarovo.UI.PrintTemplates.Models.Documents.ReturnedInvoice;
using Brarovo.UI.PrintTemplates.Models.Documents.SalesInvoice;
using Brarovo.UI.PrintTemplates.Models.Documents.Transformation;
using Brarovo.UI.PrintTemplates.Models.Documents.Writeoff;
using Brarovo.UI.PrintTemplates.Models.Reports.AssemblyChart;
using Brarovo.UI.PrintTemplates.Models.Reports.GoodsMove;
using Brarovo.UI.PrintTemplates.Models.Reports.MenuReport;
using Brarovo.UI.PrintTemplates.Models.Reports.Nomenclature;
using Brarovo.UI.PrintTemplates.Models.Reports.NomenclatureReport;
using Brarovo.UI.PrintTemplates.Models.Reports.PriceTag;
using Brarovo.UI.PrintTemplates.Models.Reports.Trade;

namespace Brarovo.UI.PrintTemplates.Models.Common
{
    /// <summary>
    /// The print models of every kind, and the model types that the server keeps with a template.
    /// </summary>
    public static class TemplateModelTypes
    {
        private static readonly Func<IModelTemplate>[] Factories =
        {
            () => new ModelInternalTransfer(),
            () => new ModelDisassemble(),
            () => new ModelProduction(),
            () => new ModelTransformation(),
            () => new ModelWriteoff(),
            () => new ModelInventory(),
            () => new ModelSalesInvoice(),
            () => new ModelIncomingInvoice(),
            () => new ModelOutgoingInvoice(),
            () => new ModelIncomingReturnedInvoice(),
            () => new ModelReturnedInvoice(),
            () => new ModelPriceTag(),
            () => new ModelGoodsMoveReport(),
            () => new ModelMenuReport(),
            () => new ModelTradeReport(),
            () => new ModelAssemblyChart(),
            () => new ModelNomenclatureItem(),
            () => new ModelNomenclatureReport()
        };

        private static readonly IDictionary<TemplateModelType, TemplateReportModelType> types =
            Factories.Select(factory => factory()).ToDictionary(model => model.Type, model => new TemplateReportModelType(model.Type.ToString(), model.Version));

        /// <summary>
        /// An empty model of each kind.
        /// </summary>
        public static IList GetModels()
        {
            return Factories.Select(factory => factory()).ToList();
        }

        /// <summary>
        /// The server's model type (name and current version) of each kind.
        /// </summary>
        public static IDictionary<TemplateModelType, TemplateReportModelType> Types
        {
            get { return types; }
        }

        public static TemplateModelType GetTypeByModelType(TemplateReportModelType modelType)
        {
            return (TemplateModelType)Enum.Parse(typeof(TemplateModelType), modelType.Name);
        }
    }
}
