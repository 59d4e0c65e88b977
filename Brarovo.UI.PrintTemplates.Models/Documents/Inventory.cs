using System;
using System.Collections.Generic;
using Brarovo.UI.PrintTemplates.Models.Common;
using Brarovo.UI.PrintTemplates.Models.Entity;

namespace Brarovo.UI.PrintTemplates.Models.Documents.Inventory
{
    public class ModelInventory : ModelTemplate
    {
        public ModelInventory()
            : base(TemplateModelType.Inventory)
        {
            Properties = new ModelInventoryProperties();
            Items = new List<ModelInventoryItem>();
        }

        public ModelInventoryProperties Properties { get; private set; }

        public List<ModelInventoryItem> Items { get; private set; }
    }

    public class ModelInventoryProperties
    {
        public string Number { get; set; }

        public DateTime Date { get; set; }

        public ModelConception Conception { get; set; }

        public string Comment { get; set; }

        public ModelStore DefaultStore { get; set; }

        public ModelAccount ShortageAccount { get; set; }

        public decimal ShortageSum { get; set; }

        public ModelAccount SurplusAccount { get; set; }

        public decimal SurplusSum { get; set; }

        public decimal SumTotal { get; set; }
    }

    public class ModelInventoryItem
    {
        public ModelProduct Product { get; set; }

        public ModelBarcodeContainer Barcode { get; set; }

        public ModelContainer Container { get; set; }

        public decimal ContainerCount { get; set; }

        public ModelMeasureUnit MainUnit { get; set; }

        public ModelEvaluableDecimalValue CostPrice { get; set; }

        public string Comment { get; set; }

        public CountSumValue ActualRemain { get; set; }

        public CountSumValue ExpectedRemain { get; set; }

        public CountSumValue Excess { get; set; }

        public CountSumValue Shortage { get; set; }

        /// <summary>
        /// The line's sum: that of the goods found.
        /// </summary>
        public decimal SumTotal
        {
            get { return ActualRemain == null ? 0 : ActualRemain.Sum; }
        }

        public class CountSumValue
        {
            public CountSumValue()
            {
            }

            public CountSumValue(decimal count, decimal sum)
            {
                Count = count;
                Sum = sum;
            }

            public decimal Count { get; set; }

            public decimal Sum { get; set; }
        }
    }
}
