/*
 * Converts data-layer entities into the flat model objects that print templates bind to, with one
 * extension method per entity type. Every method returns null for a null input. Because extension
 * methods can be called on a null receiver, nested calls such as value.Type.ToModelProductType()
 * pass a missing reference through as null instead of throwing. Localized text comes from
 * NameLocal or a .Local member, and most nullable numbers collapse to 0 through ?? 0. The methods
 * call one another to build object graphs, so converting a product or user pulls in its
 * categories, legal person, role and so on.
 */
using Brarovo.Common;
using Brarovo.Common.Localization;
using Brarovo.Common.Models.Helpers;
using Brarovo.Data;
using Brarovo.UI.PrintTemplates.Models.Entity;
using Brarovo.UI.PrintTemplates.Models.Reports.Nomenclature;

// ReSharper disable once CheckNamespace
// ReSharper disable once InconsistentNaming
namespace Brarovo.UI.PrintTemplates.Core.Converter
{
    /// <summary>
    /// Stateless mapping extensions; each call creates new model instances and keeps no cache.
    /// </summary>
    public static class ConverterToEntity
    {
        /// <summary>
        /// Expects FullName to be set, because its Local member is read directly, while Name comes
        /// from NameLocal.
        /// </summary>
        public static ModelMeasureUnit ToModelMeasureUnit(this MeasureUnit value)
        {
            if (value == null)
                return null;

            return new ModelMeasureUnit
            {
                Code = value.Code,
                FullName = value.FullName.Local,
                IsMainUnit = value.MainUnit,
                Name = value.NameLocal,
                IsSystem = value.System,
                SystemName = value.SystemName
            };
        }

        /// <summary>
        /// Builds the product model, including nutrition values resolved for the given size and
        /// department; productSize and department are used only by GetNutritionValue. Missing
        /// nullable numbers become 0, so a template cannot tell an unset price, cooking time or
        /// nutrition amount from a real zero.
        /// </summary>
        public static ModelProduct ToModelProduct(this Product value, ProductSize productSize, DepartmentEntity department)
        {
            if (value == null)
                return null;

            // Nutrition is looked up once and reused by every nutrition field below, so all
            // amounts come from the same size and department.
            var nutrition = value.GetNutritionValue(productSize, department);
            // Kilojoules are derived from the kilocalorie amount, with a missing amount treated as
            // 0. The result is kept in a local so the numeric field and its GOST-formatted string
            // use the same value.
            var energyKjAmount = ProductValuesHelper.CalculateKJouleFromKCal(nutrition.EnergyAmount ?? 0);

            // Each macro is copied twice, as the raw number and as a string from the GOST helpers;
            // energy appears four times, in kilocalories and kilojoules, each raw and formatted.
            // Parent uses ?. while the other nested conversions rely on the null-tolerant
            // extensions; both give null for a missing reference. IsFixedSize is filled from
            // IsFixedPrice and Barcode from FirstBarCode.
            return new ModelProduct
            {
                Name = value.NameLocal,
                Type = value.Type.ToModelProductType(),
                AccountingCategory = value.AccountingCategory.ToModelAccountingCategory(),
                Parent = value.Parent?.ToModelProductGroup(),
                Num = value.Num,
                Code = value.Code,
                UseDefaultCookingTime = value.UseDefaultCookingTime,
                CookingTimeNormal = value.CookingTimeNormal ?? 0,
                CookingTimePeak = value.CookingTimePeak ?? 0,
                PlaceType = value.PlaceType.ToModelCookingPlaceType(),
                DefaultSalePrice = value.DefaultSalePrice ?? 0,
                MainUnit = value.MainUnit.ToModelMeasureUnit(),
                UnitWeight = value.UnitWeight,
                UnitCapacity = value.UnitCapacity,
                FullName = value.FullName,
                Description = value.Description,
                NameEnglish = value.NameEnglish,
                DescriptionEnglish = value.DescriptionEnglish,
                FullNameEnglish = value.FullNameEnglish,
                NameKitchen = value.NameKitchen,
                EstimatedPurchasePrice = value.EstimatedPurchasePrice ?? 0,
                Category = value.Category.ToModelProductCategory(),
                TaxCategory = value.TaxCategory.ToModelTaxCategory(),
                ExpirationDate = value.ExpirationDate ?? 0,
                IsFlyerProgram = value.IsFlyerProgram,
                PrintOnAdd = value.PrintOnAdd,
                PrechequePrintable = value.PrechequePrintable,
                ChequePrintable = value.ChequePrintable,
                PriceMarkupPercent = value.PriceMarkupPercent ?? 0,
                IsFixedSize = value.IsFixedPrice,
                IsDishOfDay = value.IsDishOfDay,
                IsTimePayProduct = value.IsTimePayProduct,
                ColdLossPercent = value.ColdLossPercent,
                HotLossPercent = value.HotLossPercent,
                DefaultMinimumStoreBalanceLevel = value.DefaultMinimumStoreBalanceLevel ?? 0,
                DefaultMaximumStoreBalanceLevel = value.DefaultMaximumStoreBalanceLevel ?? 0,
                ProductTypeForCooking = value.ProductTypeForCooking.ToModelProductTypeForCooking(),
                CookingType = value.CookingType.ToModelCookingType(),
                FatAmount = nutrition.FatAmount ?? 0,
                FatAmountRuGOST = ProductValuesHelper.FormatMacrosByGOST(nutrition.FatAmount ?? 0),
                FiberAmount = nutrition.FiberAmount ?? 0,
                FiberAmountRuGOST = ProductValuesHelper.FormatMacrosByGOST(nutrition.FiberAmount ?? 0),
                CarbohydrateAmount = nutrition.CarbohydrateAmount ?? 0,
                CarbohydrateAmountRuGOST = ProductValuesHelper.FormatMacrosByGOST(nutrition.CarbohydrateAmount ?? 0),
                EnergyAmount = nutrition.EnergyAmount ?? 0,
                EnergyAmountRuGOST = ProductValuesHelper.FormatEnergyByGOST(nutrition.EnergyAmount ?? 0),
                EnergyKJouleAmount = energyKjAmount,
                EnergyKJouleAmountRuGOST = ProductValuesHelper.FormatEnergyByGOST(energyKjAmount),
                SourceNature = value.SourceNature.ToModelSourceNature(),
                Barcode = value.FirstBarCode,
                UzFiscalCode = value.UzFiscalCode,
                OuterEconomicActivityNomenclatureCode = value.OuterEconomicActivityNomenclatureCode.ToModelOuterEconomicActivityNomenclatureCode()
            };
        }

        /// <summary>
        /// Maps a size to its localized name and short name; ShortName is read through Local, so it
        /// must be set.
        /// </summary>
        public static ModelProductSize ToModelProductSize(this ProductSize value)
        {
            if (value == null)
                return null;

            return new ModelProductSize
            {
                Name = value.NameLocal,
                ShortName = value.ShortName.Local
            };
        }

        /// <summary>
        /// The model's Code is the source's OuterEanCode, and it sits alongside the marking flag
        /// and the localized name.
        /// </summary>
        public static ModelOuterEconomicActivityNomenclatureCode ToModelOuterEconomicActivityNomenclatureCode(
            this OuterEconomicActivityNomenclatureCode value)
        {
            if (value == null)
                return null;

            return new ModelOuterEconomicActivityNomenclatureCode
            {
                Code = value.OuterEanCode,
                IsMarked = value.IsMarked,
                Name = value.NameLocal
            };
        }

        /// <summary>
        /// Maps a store with two department views: Department from GetDepartment() and
        /// DepartmentEntity from GetDepartmentEntity(), both converted by ToModelDepartment. The
        /// representative supplier is converted as a user, which brings in that user's whole nested
        /// graph.
        /// </summary>
        public static ModelStore ToModelStore(this Data.Store value)
        {
            if (value == null)
                return null;

            return new ModelStore
            {
                Name = value.NameLocal,
                Description = value.Description,
                Code = value.Code,
                Department = value.GetDepartment().ToModelDepartment(),
                DepartmentEntity = value.GetDepartmentEntity().ToModelDepartment(),
                RepresentativeSupplier = value.RepresentativeSupplier.ToModelUser()
            };
        }

        /// <summary>
        /// Copies the user's personal, contact, banking and login data. Gender, birthday, role,
        /// supplier type, price category, legal person, conception, auth card and passport each go
        /// through their own null-tolerant mapper. HireDate becomes 0 when unset.
        /// </summary>
        public static ModelUser ToModelUser(this Data.User value)
        {
            if (value == null)
                return null;

            return new ModelUser
            {
                Name = value.NameLocal,
                Code = value.Code,
                LastName = value.LastName,
                FirstName = value.FirstName,
                MiddleName = value.MiddleName,
                Gender = value.Gender.ToModelGender(),
                Birthday = value.Birthday.ToModelDateInfo(),
                Address = value.Address,
                Phone = value.Phone,
                CellPhone = value.CellPhone,
                Email = value.Email,
                Company = value.Company,
                MainRole = value.MainRole.ToModelRole(),
                SupplierType = value.SupplierType.ToModelSupplierType(),
                PriceCategory = value.PriceCategory.ToModelClientPriceCategory(),
                HireDate = value.HireDate ?? 0,
                JurPerson = value.JurPerson.ToModelJurPerson(),
                Note = value.Note,
                Conception = value.Conception.ToModelConception(),
                AuthCard = value.AuthCard.ToModelCard(),
                Pin = value.Pin,
                LoginName = value.LoginName,
                PassportInfo = value.PassportInfo.ToModelPassportInfo(),
                TaxpayerIdNumber = value.TaxpayerIdNumber,
                AccountingReasonCode = value.AccountingReasonCode,
                BusinessClassificationCode = value.BusinessClassificationCode,
                EconomicActivityClassificationCode = value.EconomicActivityClassificationCode,
                Bank = value.Bank,
                Bik = value.Bik,
                SettlementAccount = value.SettlementAccount,
                CorrespondentAccount = value.CorrespondentAccount,
                LegalAddress = value.LegalAddress,
                ActualAddress = value.ActualAddress,
                Iban = value.Iban,
                SwiftBic = value.SwiftBic,
                RegistrationNumber = value.RegistrationNumber
            };
        }

        /// <summary>
        /// The legal person and the department are converted separately, so either can be null
        /// while the company model itself is present.
        /// </summary>
        public static ModelCompany ToModelCompany(this CompanySetup value)
        {
            if (value == null)
                return null;

            return new ModelCompany
            {
                AccountantName = value.AccountantName,
                LeaderName = value.LeaderName,
                LegalAddress = value.LegalAddress,
                LegalName = value.LegalName,
                TaxId = value.TaxId,
                JurPerson = value.JurPerson.ToModelJurPerson(),
                Department = value.Department.ToModelDepartment()
            };
        }

        /// <summary>
        /// The department's legal person comes from GetJurPerson() rather than a property, then
        /// goes through ToModelJurPerson, which adds the parent corporation in turn.
        /// </summary>
        public static ModelDepartment ToModelDepartment(this DepartmentEntity value)
        {
            if (value == null)
                return null;

            return new ModelDepartment
            {
                Name = value.NameLocal,
                Description = value.Description,
                JurPerson = value.GetJurPerson().ToModelJurPerson(),
                RegistrationNumber = value.RegistrationNumber
            };
        }

        /// <summary>
        /// Copies the container's count and weights as they are; no null-to-zero handling is
        /// applied here.
        /// </summary>
        public static ModelContainer ToModelContainer(this Container value)
        {
            if (value == null)
                return null;

            return new ModelContainer
            {
                Name = value.Name,
                Count = value.Count,
                ContainerWeight = value.ContainerWeight,
                FullContainerWeight = value.FullContainerWeight,
                MaxContainerWeight = value.MaxContainerWeight,
                MinContainerWeight = value.MinContainerWeight,
                UseInFront = value.UseInFront,
                Num = value.Num
            };
        }

        /// <summary>
        /// Value is the type's ToString() text, so templates compare product types by that string;
        /// Accountable is carried alongside it.
        /// </summary>
        public static ModelProductType ToModelProductType(this ProductType value)
        {
            if (value == null)
                return null;

            return new ModelProductType
            {
                Value = value.ToString(),
                Accountable = value.Accountable
            };
        }

        /// <summary>
        /// Copies Code, the three-letter code, the two-letter code and Name as they are.
        /// </summary>
        public static ModelSourceNature ToModelSourceNature(this SourceNature value)
        {
            if (value == null)
                return null;

            return new ModelSourceNature
            {
                Code = value.Code,
                Name = value.Name,
                ThreeLettersCode = value.ThreeLettersCode,
                TwoLettersCode = value.TwoLettersCode
            };
        }

        /// <summary>
        /// Localized name plus Def, copied unchanged; this has the same shape as
        /// ToModelProductTypeForCooking.
        /// </summary>
        public static ModelCookingType ToModelCookingType(this CookingType value)
        {
            if (value == null)
                return null;

            return new ModelCookingType
            {
                Name = value.NameLocal,
                Def = value.Def
            };
        }

        /// <summary>
        /// Default cooking times stay in milliseconds; only the property names change, from the
        /// Millis suffix to Ms.
        /// </summary>
        public static ModelCookingPlaceType ToModelCookingPlaceType(this CookingPlaceType value)
        {
            if (value == null)
                return null;

            return new ModelCookingPlaceType
            {
                Name = value.NameLocal,
                DefaultCookingTimeMs = value.DefaultCookingTimeMillis,
                DefaultCookingTimePeakMs = value.DefaultCookingTimePeakMillis
            };
        }

        /// <summary>
        /// Localized name plus Def, the same shape as ToModelCookingType.
        /// </summary>
        public static ModelProductTypeForCooking ToModelProductTypeForCooking(this ProductTypeForCooking value)
        {
            if (value == null)
                return null;

            return new ModelProductTypeForCooking
            {
                Name = value.NameLocal,
                Def = value.Def
            };
        }

        /// <summary>
        /// Returns an empty model for any non-null schedule and null otherwise, so a template can
        /// only tell whether a schedule exists.
        /// </summary>
        public static ModelRateSchedule ToModelRateSchedule(this RateSchedule value)
        {
            if (value == null)
                return null;

            return new ModelRateSchedule();
        }

        /// <summary>
        /// Takes the same fields as ToModelCorporation but produces a ModelCorporated;
        /// ToModelJurPerson uses the other method for a parent.
        /// </summary>
        public static ModelCorporated ToModelCorporated(this CorporatedEntity value)
        {
            if (value == null)
                return null;

            return new ModelCorporated
            {
                Name = value.NameLocal,
                Description = value.Description
            };
        }

        /// <summary>
        /// Day, Month and Year are copied as separate parts without building a DateTime, so this
        /// method does no date validation.
        /// </summary>
        public static ModelDateInfo ToModelDateInfo(this DateInfo value)
        {
            if (value == null)
                return null;

            return new ModelDateInfo
            {
                Day = value.Day,
                Month = value.Month,
                Year = value.Year
            };
        }

        /// <summary>
        /// Only Minutes is carried over.
        /// </summary>
        public static ModelDayTime ToModelDayTime(this DayTime value)
        {
            if (value == null)
                return null;

            return new ModelDayTime
            {
                Minutes = value.Minutes
            };
        }

        /// <summary>
        /// Only the card's Slip is exposed to templates.
        /// </summary>
        public static ModelCard ToModelCard(this Card value)
        {
            if (value == null)
                return null;

            return new ModelCard
            {
                Slip = value.Slip
            };
        }

        /// <summary>
        /// Gender is passed as its ToString() text.
        /// </summary>
        public static ModelGender ToModelGender(this Gender value)
        {
            if (value == null)
                return null;

            return new ModelGender
            {
                Value = value.ToString()
            };
        }

        /// <summary>
        /// Maps a legal person with its tax, classification and bank details. Parent becomes
        /// Corporation through ToModelCorporation, which completes the chain from department to
        /// legal person to corporation.
        /// </summary>
        public static ModelJurPerson ToModelJurPerson(this JurPerson value)
        {
            if (value == null)
                return null;

            return new ModelJurPerson
            {
                Name = value.NameLocal,
                Inn = value.Inn,
                AccountingReasonCode = value.AccountingReasonCode,
                BusinessClassificationCode = value.BusinessClassificationCode,
                EconomicActivityClassificationCode = value.EconomicActivityClassificationCode,
                Address = value.Address,
                SettlementAccount = value.SettlementAccount,
                Bik = value.Bik,
                Bank = value.Bank,
                CorrespondentAccount = value.CorrespondentAccount,
                Description = value.Description,
                Corporation = value.Parent.ToModelCorporation(),
                Iban = value.Iban,
                SwiftBic = value.SwiftBic,
                RegistrationNumber = value.RegistrationNumber
            };
        }

        /// <summary>
        /// Carries only the code and the localized name.
        /// </summary>
        public static ModelConception ToModelConception(this Conception value)
        {
            if (value == null)
                return null;

            return new ModelConception
            {
                Code = value.Code,
                Name = value.NameLocal
            };
        }

        /// <summary>
        /// IssueDate goes through ToModelDateInfo, so a passport without an issue date yields a
        /// null IssueDate rather than an exception.
        /// </summary>
        public static ModelPassportInfo ToModelPassportInfo(this PassportInfo value)
        {
            if (value == null)
                return null;

            return new ModelPassportInfo
            {
                Series = value.Series,
                Number = value.Number,
                Issuer = value.Issuer,
                IssueDate = value.IssueDate.ToModelDateInfo()
            };
        }

        /// <summary>
        /// AttendanceOvertime becomes a ModelDayTime, and Advance, PaymentPerHour and SteadySalary
        /// fall back to 0 when unset.
        /// </summary>
        public static ModelRole ToModelRole(this Role value)
        {
            if (value == null)
                return null;

            return new ModelRole
            {
                Advance = value.Advance ?? 0,
                AttendanceOvertime = value.AttendanceOvertime.ToModelDayTime(),
                CanWorkBySubstitutedCard = value.CanWorkBySubstitutedCard,
                Code = value.Code,
                Comment = value.Comment,
                Name = value.NameLocal,
                PaymentPerHour = value.PaymentPerHour ?? 0,
                SteadySalary = value.SteadySalary ?? 0
            };
        }

        /// <summary>
        /// Maps a product group with its categories, alcohol class and tax category. As with
        /// products, IsFixedSize takes IsFixedPrice, and the markup and store balance levels fall
        /// back to 0.
        /// </summary>
        public static ModelProductGroup ToModelProductGroup(this ProductGroup value)
        {
            if (value == null)
                return null;

            return new ModelProductGroup
            {
                Name = value.NameLocal,
                Num = value.Num,
                Category = value.Category.ToModelProductCategory(),
                AccountingCategory = value.AccountingCategory.ToModelAccountingCategory(),
                AlcoholClass = value.AlcoholClass.ToModelAlcoholClass(),
                Code = value.Code,
                TaxCategory = value.TaxCategory.ToModelTaxCategory(),
                PriceMarkupPercent = value.PriceMarkupPercent ?? 0,
                IsFixedSize = value.IsFixedPrice,
                DefaultMinimumStoreBalanceLevel = value.DefaultMinimumStoreBalanceLevel ?? 0,
                DefaultMaximumStoreBalanceLevel = value.DefaultMaximumStoreBalanceLevel ?? 0
            };
        }

        /// <summary>
        /// IsEvaluable comes from Evaluative, and a null Value becomes 0, so an evaluable value
        /// with no number reads as 0.
        /// </summary>
        public static ModelEvaluableDecimalValue ToModelEvaluableDecimalValue(this EvaluableDecimalValue value)
        {
            if (value == null)
                return null;

            return new ModelEvaluableDecimalValue
            {
                IsEvaluable = value.Evaluative,
                Value = value.Value ?? 0
            };
        }

        /// <summary>
        /// The barcode string goes to Value and its container goes through ToModelContainer.
        /// </summary>
        public static ModelBarcodeContainer ToModelBarcodeContainer(this BarcodeContainer value)
        {
            if (value == null)
                return null;

            return new ModelBarcodeContainer
            {
                Value = value.Barcode,
                Container = value.Container.ToModelContainer()
            };
        }

        /// <summary>
        /// Copies the localized name, Code and the System flag.
        /// </summary>
        public static ModelAccountingCategory ToModelAccountingCategory(this AccountingCategory value)
        {
            if (value == null)
                return null;

            return new ModelAccountingCategory
            {
                Name = value.NameLocal,
                Code = value.Code,
                System = value.System
            };
        }

        /// <summary>
        /// Carries the localized name only.
        /// </summary>
        public static ModelProductCategory ToModelProductCategory(this ProductCategory value)
        {
            if (value == null)
                return null;

            return new ModelProductCategory
            {
                Name = value.NameLocal
            };
        }

        /// <summary>
        /// Copies the localized name and VatPercent unchanged.
        /// </summary>
        public static ModelTaxCategory ToModelTaxCategory(this TaxCategory value)
        {
            if (value == null)
                return null;

            return new ModelTaxCategory
            {
                Name = value.NameLocal,
                VatPercent = value.VatPercent
            };
        }

        /// <summary>
        /// Exposes the supplier type's raw _Value as Value.
        /// </summary>
        public static ModelSupplierType ToModelSupplierType(this SupplierType value)
        {
            if (value == null)
                return null;

            return new ModelSupplierType
            {
                Value = value._Value
            };
        }

        /// <summary>
        /// Copies the code, the localized name and the manual-assignment flag.
        /// </summary>
        public static ModelClientPriceCategory ToModelClientPriceCategory(this ClientPriceCategory value)
        {
            if (value == null)
                return null;

            return new ModelClientPriceCategory
            {
                Code = value.Code,
                Name = value.NameLocal,
                AssignableManually = value.AssignableManually
            };
        }

        /// <summary>
        /// Copies the code, the localized name and the description.
        /// </summary>
        public static ModelAlcoholClass ToModelAlcoholClass(this AlcoholClass value)
        {
            if (value == null)
                return null;

            return new ModelAlcoholClass
            {
                Code = value.Code,
                Name = value.NameLocal,
                Description = value.Description
            };
        }

        /// <summary>
        /// Maps an account, converting its type through ToModelAccountType.
        /// </summary>
        public static ModelAccount ToModelAccount(this Account value)
        {
            if (value == null)
                return null;

            return new ModelAccount
            {
                Type = value.Type.ToModelAccountType(),
                Code = value.Code,
                Name = value.NameLocal,
                Description = value.Description
            };
        }

        /// <summary>
        /// Exposes the account type's raw _Value as Value.
        /// </summary>
        public static ModelAccountType ToModelAccountType(this AccountType value)
        {
            if (value == null)
                return null;

            return new ModelAccountType
            {
                Value = value._Value
            };
        }

        /// <summary>
        /// Unlike the supplier and account types, the counteragent type's _Value lands in Name
        /// rather than Value.
        /// </summary>
        public static ModelCounteragentType ToModelCounteragentType(this CounteragentType value)
        {
            if (value == null)
                return null;

            return new ModelCounteragentType
            {
                Name = value._Value
            };
        }

        /// <summary>
        /// Used for a legal person's parent; it takes the same fields as ToModelCorporated.
        /// </summary>
        public static ModelCorporation ToModelCorporation(this CorporatedEntity value)
        {
            if (value == null)
                return null;

            return new ModelCorporation
            {
                Name = value.NameLocal,
                Description = value.Description
            };
        }

        /// <summary>
        /// Name is the type's ToString() text and ShortName is the LocalShortName property.
        /// </summary>
        public static ModelTransactionType ToModelTransactionType(this TransactionType value)
        {
            if (value == null)
                return null;

            return new ModelTransactionType
            {
                Name = value.ToString(),
                ShortName = value.LocalShortName
            };
        }

        /// <summary>
        /// Mirrors ToModelTransactionType, but the short name comes from the GetLocalShortName()
        /// method.
        /// </summary>
        public static ModelDocumentType ToModelDocumentType(this DocumentType value)
        {
            if (value == null)
                return null;

            return new ModelDocumentType
            {
                Name = value.ToString(),
                ShortName = value.GetLocalShortName()
            };
        }

        /// <summary>
        /// Turns a modifier binding into a template row. Product is the localized name string of
        /// the bound modifier, not a product model, and the amount limits and flags are copied
        /// unchanged. Modifier and its Name are read directly, so the binding must have both set.
        /// </summary>
        public static ModelNomenclatureItemModifier ToModelModifier(this ChoiceBinding value)
        {
            if (value == null)
                return null;

            return new ModelNomenclatureItemModifier
            {
                Product = value.Modifier.Name.Local,
                MinAmount = value.MinimumAmount,
                MaxAmount = value.MaximumAmount,
                DefaultAmount = value.DefaultAmount,
                Required = value.Required,
                ChildModifiersHaveMinMaxRestrictions = value.ChildModifiersHaveMinMaxRestrictions,
                HideIfDefaultAmount = value.HideIfDefaultAmount
            };
        }
    }
}
