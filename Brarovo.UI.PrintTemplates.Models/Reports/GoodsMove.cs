using System;
using System.Collections.Generic;
using Brarovo.UI.PrintTemplates.Models.Common;
using Brarovo.UI.PrintTemplates.Models.Entity;

namespace Brarovo.UI.PrintTemplates.Models.Reports.GoodsMove
{
    public class ModelGoodsMoveReport : ModelTemplate
    {
        public ModelGoodsMoveReport()
            : base(TemplateModelType.GoodsMoveReport)
        {
            Properties = new ModelGoodsMoveReportProperties();
            Items = new List<ModelGoodsMoveReportItem>();
        }

        public ModelGoodsMoveReportProperties Properties { get; private set; }

        public List<ModelGoodsMoveReportItem> Items { get; private set; }
    }

    public class ModelGoodsMoveReportProperties
    {
        public DateTime DateFrom { get; set; }

        public DateTime DateTo { get; set; }

        public ModelProductCategory Category { get; set; }

        public List<ModelStore> Stores { get; set; }
    }

    public class ModelGoodsMoveReportItem
    {
        public ModelProduct Product { get; set; }

        public decimal SalePrice { get; set; }

        public ModelMeasureUnit MainUnit { get; set; }

        public DataContainer InventoryExcess { get; set; }

        public DataContainer InventoryShortage { get; set; }

        public DataContainer Invoice { get; set; }

        public DataContainer RemainsStart { get; set; }

        public DataContainer RemainsEnd { get; set; }

        public DataContainer Sale { get; set; }

        public DataContainer Transfer { get; set; }

        public DataContainer Writeoff { get; set; }

        public class DataContainer
        {
            public decimal Amount { get; set; }

            public decimal Nds { get; set; }

            public decimal Sum { get; set; }
        }
    }
}
