using System.Collections.Generic;
using Brarovo.UI.PrintTemplates.Models.Common;
using Brarovo.UI.PrintTemplates.Models.Entity;

namespace Brarovo.UI.PrintTemplates.Models.Reports.Nomenclature
{
    public class ModelNomenclatureItem : ModelTemplate
    {
        public ModelNomenclatureItem()
            : base(TemplateModelType.NomenclatureItem)
        {
            NomenclatureItem = new ModelNomenclatureItemProperties();
            Modifiers = new List<ModelNomenclatureItemModifier>();
            Containers = new List<ModelContainer>();
            Barcodes = new List<ModelBarcodeContainer>();
            SupplierInfos = new List<ModelNomenclatureItemSupplierInfo>();
            FoodValues = new List<ModelNomenclatureItemFoodValue>();
        }

        public ModelNomenclatureItemProperties NomenclatureItem { get; private set; }

        public List<ModelNomenclatureItemModifier> Modifiers { get; private set; }

        public List<ModelContainer> Containers { get; private set; }

        public List<ModelBarcodeContainer> Barcodes { get; private set; }

        public List<ModelNomenclatureItemSupplierInfo> SupplierInfos { get; private set; }

        public List<ModelNomenclatureItemFoodValue> FoodValues { get; private set; }
    }

    public class ModelNomenclatureItemProperties
    {
        public ModelProduct Product { get; set; }

        public bool CookWithMainDish { get; set; }

        public bool CanSetOpenPrice { get; set; }

        public string AllergenGroupsFull { get; set; }

        public string ProductGroupName { get; set; }

        public decimal FatAmountFull { get; set; }

        public decimal FiberAmountFull { get; set; }

        public decimal CarbohydrateAmountFull { get; set; }

        public decimal EnergyAmountFull { get; set; }

        public ModelProductSize ProductSize { get; set; }
    }

    public class ModelNomenclatureItemModifier
    {
        public string Product { get; set; }

        public int MinAmount { get; set; }

        public int MaxAmount { get; set; }

        public int DefaultAmount { get; set; }

        public bool Required { get; set; }

        public bool ChildModifiersHaveMinMaxRestrictions { get; set; }

        public bool HideIfDefaultAmount { get; set; }
    }

    public class ModelNomenclatureItemSupplierInfo
    {
        public ModelProduct Product { get; set; }

        public ModelUser Supplier { get; set; }

        public decimal Price { get; set; }

        public ModelContainer Container { get; set; }
    }

    public class ModelNomenclatureItemFoodValue
    {
        public ModelProduct Product { get; set; }

        public decimal Amount { get; set; }

        public decimal Fat { get; set; }

        public decimal Fiber { get; set; }

        public decimal Calories { get; set; }

        public decimal Carbonhidrates { get; set; }

        public decimal FatOut { get; set; }

        public decimal FiberOut { get; set; }

        public decimal CarbonhidratesOut { get; set; }

        public decimal CaloriesOut { get; set; }
    }
}
