namespace Brarovo.UI.PrintTemplates.Models.Entity
{
    public class ModelMeasureUnit
    {
        public string Code { get; set; }

        public string FullName { get; set; }

        public bool IsMainUnit { get; set; }

        public string Name { get; set; }

        public bool IsSystem { get; set; }

        public string SystemName { get; set; }
    }

    public class ModelProduct
    {
        public string Name { get; set; }

        public ModelProductType Type { get; set; }

        public ModelAccountingCategory AccountingCategory { get; set; }

        public ModelProductGroup Parent { get; set; }

        public string Num { get; set; }

        public string Code { get; set; }

        public bool UseDefaultCookingTime { get; set; }

        public int CookingTimeNormal { get; set; }

        public int CookingTimePeak { get; set; }

        public ModelCookingPlaceType PlaceType { get; set; }

        public decimal DefaultSalePrice { get; set; }

        public ModelMeasureUnit MainUnit { get; set; }

        public decimal UnitWeight { get; set; }

        public decimal UnitCapacity { get; set; }

        public string FullName { get; set; }

        public string Description { get; set; }

        public string NameEnglish { get; set; }

        public string DescriptionEnglish { get; set; }

        public string FullNameEnglish { get; set; }

        public string NameKitchen { get; set; }

        public decimal EstimatedPurchasePrice { get; set; }

        public ModelProductCategory Category { get; set; }

        public ModelTaxCategory TaxCategory { get; set; }

        public int ExpirationDate { get; set; }

        public bool IsFlyerProgram { get; set; }

        public bool PrintOnAdd { get; set; }

        public bool PrechequePrintable { get; set; }

        public bool ChequePrintable { get; set; }

        public decimal PriceMarkupPercent { get; set; }

        public bool IsFixedSize { get; set; }

        public bool IsDishOfDay { get; set; }

        public bool IsTimePayProduct { get; set; }

        public decimal ColdLossPercent { get; set; }

        public decimal HotLossPercent { get; set; }

        public decimal DefaultMinimumStoreBalanceLevel { get; set; }

        public decimal DefaultMaximumStoreBalanceLevel { get; set; }

        public ModelProductTypeForCooking ProductTypeForCooking { get; set; }

        public ModelCookingType CookingType { get; set; }

        public decimal FatAmount { get; set; }

        public string FatAmountRuGOST { get; set; }

        public decimal FiberAmount { get; set; }

        public string FiberAmountRuGOST { get; set; }

        public decimal CarbohydrateAmount { get; set; }

        public string CarbohydrateAmountRuGOST { get; set; }

        public decimal EnergyAmount { get; set; }

        public string EnergyAmountRuGOST { get; set; }

        public decimal EnergyKJouleAmount { get; set; }

        public string EnergyKJouleAmountRuGOST { get; set; }

        public ModelSourceNature SourceNature { get; set; }

        public string Barcode { get; set; }

        public string UzFiscalCode { get; set; }

        public ModelOuterEconomicActivityNomenclatureCode OuterEconomicActivityNomenclatureCode { get; set; }
    }

    public class ModelProductSize
    {
        public string Name { get; set; }

        public string ShortName { get; set; }
    }

    public class ModelOuterEconomicActivityNomenclatureCode
    {
        public string Code { get; set; }

        public bool IsMarked { get; set; }

        public string Name { get; set; }
    }

    public class ModelStore
    {
        public string Name { get; set; }

        public string Description { get; set; }

        public string Code { get; set; }

        public ModelDepartment Department { get; set; }

        public ModelDepartment DepartmentEntity { get; set; }

        public ModelUser RepresentativeSupplier { get; set; }
    }

    public class ModelUser
    {
        public string Name { get; set; }

        public string Code { get; set; }

        public string LastName { get; set; }

        public string FirstName { get; set; }

        public string MiddleName { get; set; }

        public ModelGender Gender { get; set; }

        public ModelDateInfo Birthday { get; set; }

        public string Address { get; set; }

        public string Phone { get; set; }

        public string CellPhone { get; set; }

        public string Email { get; set; }

        public string Company { get; set; }

        public ModelRole MainRole { get; set; }

        public ModelSupplierType SupplierType { get; set; }

        public ModelClientPriceCategory PriceCategory { get; set; }

        public long HireDate { get; set; }

        public ModelJurPerson JurPerson { get; set; }

        public string Note { get; set; }

        public ModelConception Conception { get; set; }

        public ModelCard AuthCard { get; set; }

        public string Pin { get; set; }

        public string LoginName { get; set; }

        public ModelPassportInfo PassportInfo { get; set; }

        public string TaxpayerIdNumber { get; set; }

        public string AccountingReasonCode { get; set; }

        public string BusinessClassificationCode { get; set; }

        public string EconomicActivityClassificationCode { get; set; }

        public string Bank { get; set; }

        public string Bik { get; set; }

        public string SettlementAccount { get; set; }

        public string CorrespondentAccount { get; set; }

        public string LegalAddress { get; set; }

        public string ActualAddress { get; set; }

        public string Iban { get; set; }

        public string SwiftBic { get; set; }

        public string RegistrationNumber { get; set; }
    }

    public class ModelCompany
    {
        public string AccountantName { get; set; }

        public string LeaderName { get; set; }

        public string LegalAddress { get; set; }

        public string LegalName { get; set; }

        public string TaxId { get; set; }

        public ModelJurPerson JurPerson { get; set; }

        public ModelDepartment Department { get; set; }
    }

    public class ModelDepartment
    {
        public string Name { get; set; }

        public string Description { get; set; }

        public ModelJurPerson JurPerson { get; set; }

        public string RegistrationNumber { get; set; }
    }

    public class ModelContainer
    {
        public string Name { get; set; }

        public decimal Count { get; set; }

        public decimal ContainerWeight { get; set; }

        public decimal FullContainerWeight { get; set; }

        public decimal MaxContainerWeight { get; set; }

        public decimal MinContainerWeight { get; set; }

        public bool UseInFront { get; set; }

        public string Num { get; set; }
    }

    public class ModelProductType
    {
        public string Value { get; set; }

        public bool Accountable { get; set; }
    }

    public class ModelSourceNature
    {
        public string Code { get; set; }

        public string Name { get; set; }

        public string ThreeLettersCode { get; set; }

        public string TwoLettersCode { get; set; }
    }

    public class ModelCookingType
    {
        public string Name { get; set; }

        public bool Def { get; set; }
    }

    public class ModelCookingPlaceType
    {
        public string Name { get; set; }

        public int DefaultCookingTimeMs { get; set; }

        public int DefaultCookingTimePeakMs { get; set; }
    }

    public class ModelProductTypeForCooking
    {
        public string Name { get; set; }

        public bool Def { get; set; }
    }

    public class ModelRateSchedule
    {
    }

    public class ModelCorporated
    {
        public string Name { get; set; }

        public string Description { get; set; }
    }

    public class ModelDateInfo
    {
        public int Day { get; set; }

        public int Month { get; set; }

        public int Year { get; set; }
    }

    public class ModelDayTime
    {
        public int Minutes { get; set; }
    }

    public class ModelCard
    {
        public string Slip { get; set; }
    }

    public class ModelGender
    {
        public string Value { get; set; }
    }

    public class ModelJurPerson
    {
        public string Name { get; set; }

        public string Inn { get; set; }

        public string AccountingReasonCode { get; set; }

        public string BusinessClassificationCode { get; set; }

        public string EconomicActivityClassificationCode { get; set; }

        public string Address { get; set; }

        public string SettlementAccount { get; set; }

        public string Bik { get; set; }

        public string Bank { get; set; }

        public string CorrespondentAccount { get; set; }

        public string Description { get; set; }

        public ModelCorporation Corporation { get; set; }

        public string Iban { get; set; }

        public string SwiftBic { get; set; }

        public string RegistrationNumber { get; set; }
    }

    public class ModelConception
    {
        public string Code { get; set; }

        public string Name { get; set; }
    }

    public class ModelPassportInfo
    {
        public string Series { get; set; }

        public string Number { get; set; }

        public string Issuer { get; set; }

        public ModelDateInfo IssueDate { get; set; }
    }

    public class ModelRole
    {
        public decimal Advance { get; set; }

        public ModelDayTime AttendanceOvertime { get; set; }

        public bool CanWorkBySubstitutedCard { get; set; }

        public string Code { get; set; }

        public string Comment { get; set; }

        public string Name { get; set; }

        public decimal PaymentPerHour { get; set; }

        public decimal SteadySalary { get; set; }
    }

    public class ModelProductGroup
    {
        public string Name { get; set; }

        public string Num { get; set; }

        public ModelProductCategory Category { get; set; }

        public ModelAccountingCategory AccountingCategory { get; set; }

        public ModelAlcoholClass AlcoholClass { get; set; }

        public string Code { get; set; }

        public ModelTaxCategory TaxCategory { get; set; }

        public decimal PriceMarkupPercent { get; set; }

        public bool IsFixedSize { get; set; }

        public decimal DefaultMinimumStoreBalanceLevel { get; set; }

        public decimal DefaultMaximumStoreBalanceLevel { get; set; }
    }

    public class ModelEvaluableDecimalValue
    {
        public bool IsEvaluable { get; set; }

        public decimal? Value { get; set; }
    }

    public class ModelBarcodeContainer
    {
        public string Value { get; set; }

        public ModelContainer Container { get; set; }
    }

    public class ModelAccountingCategory
    {
        public string Name { get; set; }

        public string Code { get; set; }

        public bool System { get; set; }
    }

    public class ModelProductCategory
    {
        public string Name { get; set; }
    }

    public class ModelTaxCategory
    {
        public string Name { get; set; }

        public decimal VatPercent { get; set; }
    }

    public class ModelSupplierType
    {
        public string Value { get; set; }
    }

    public class ModelClientPriceCategory
    {
        public string Code { get; set; }

        public string Name { get; set; }

        public bool AssignableManually { get; set; }
    }

    public class ModelAlcoholClass
    {
        public string Code { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }
    }

    public class ModelAccount
    {
        public ModelAccountType Type { get; set; }

        public string Code { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }
    }

    public class ModelAccountType
    {
        public string Value { get; set; }
    }

    public class ModelCounteragentType
    {
        public string Name { get; set; }
    }

    public class ModelCorporation
    {
        public string Name { get; set; }

        public string Description { get; set; }
    }

    public class ModelTransactionType
    {
        public string Name { get; set; }

        public string ShortName { get; set; }
    }

    public class ModelDocumentType
    {
        public string Name { get; set; }

        public string ShortName { get; set; }
    }
}
