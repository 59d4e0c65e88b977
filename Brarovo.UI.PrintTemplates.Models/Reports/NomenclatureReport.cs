using System.Collections.Generic;
using Brarovo.UI.PrintTemplates.Models.Common;
using Brarovo.UI.PrintTemplates.Models.Entity;
using Brarovo.UI.PrintTemplates.Models.Reports.Common;
using Brarovo.UI.PrintTemplates.Models.Reports.Nomenclature;

namespace Brarovo.UI.PrintTemplates.Models.Reports.NomenclatureReport
{
    public class ModelNomenclatureReport : ModelTemplate
    {
        public ModelNomenclatureReport()
            : base(TemplateModelType.NomenclatureReport)
        {
            CommonReportProperties = new ModelCommonReportProperties();
            NomenclatureItems = new List<ModelNomenclatureReportItem>();
        }

        public ModelCommonReportProperties CommonReportProperties { get; private set; }

        public List<ModelNomenclatureReportItem> NomenclatureItems { get; private set; }
    }

    public class ModelNomenclatureReportItem
    {
        public List<ModelBarcodeContainer> Barcodes { get; set; }

        public List<ModelContainer> Containers { get; set; }

        public List<ModelNomenclatureItemFoodValue> FoodValues { get; set; }

        public List<ModelNomenclatureItemModifier> Modifiers { get; set; }

        public ModelNomenclatureItemProperties NomenclatureItem { get; set; }

        public List<ModelNomenclatureItemSupplierInfo> SupplierInfos { get; set; }
    }
}
