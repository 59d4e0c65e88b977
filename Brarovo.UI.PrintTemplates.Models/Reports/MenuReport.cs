using System;
using System.Collections.Generic;
using Brarovo.UI.PrintTemplates.Models.Common;
using Brarovo.UI.PrintTemplates.Models.Entity;

namespace Brarovo.UI.PrintTemplates.Models.Reports.MenuReport
{
    public class ModelMenuReport : ModelTemplate
    {
        public ModelMenuReport()
            : base(TemplateModelType.MenuReport)
        {
            Properties = new ModelMenuReportProperties();
            Items = new List<ModelMenuReportItem>();
        }

        public ModelMenuReportProperties Properties { get; private set; }

        public List<ModelMenuReportItem> Items { get; private set; }
    }

    public class ModelMenuReportProperties
    {
        public DateTime Date { get; set; }

        public ModelClientPriceCategory PriceCategory { get; set; }

        public ModelDepartment Department { get; set; }

        public string Schedules { get; set; }
    }

    public class ModelMenuReportItem
    {
        public ModelProduct Product { get; set; }

        public string ScheduleName { get; set; }

        public string SchedulePeriods { get; set; }

        public decimal Price { get; set; }

        public decimal NextPrice { get; set; }

        public DateTime NextPriceDate { get; set; }

        public string DocumentNumber { get; set; }

        public string ProductOut { get; set; }

        public ModelProductGroup Group { get; set; }

        public ModelProductType Type { get; set; }

        public ModelAccountingCategory AccountingCategory { get; set; }

        public ModelCookingPlaceType PlaceType { get; set; }

        public ModelMeasureUnit MainUnit { get; set; }

        public ModelProductCategory Category { get; set; }

        public ModelTaxCategory TaxCategory { get; set; }

        public ModelProductTypeForCooking ProductTypeForCooking { get; set; }

        public ModelCookingType CookingType { get; set; }

        public ModelSourceNature SourceNature { get; set; }
    }
}
