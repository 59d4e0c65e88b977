#pragma warning disable 1591

namespace Brarovo.Licensing.Core.Properties {
    // ReSharper disable once ClassNeverInstantiated.Global
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    // ReSharper disable once CheckNamespace
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Brarovo.Licensing.Core.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string AddressCity {
            get {
                return ResourceManager.GetString("AddressCity", resourceCulture);
            }
        }
        
        public static string AddressInternational {
            get {
                return ResourceManager.GetString("AddressInternational", resourceCulture);
            }
        }
        
        public static string AddressIntNoPostCode {
            get {
                return ResourceManager.GetString("AddressIntNoPostCode", resourceCulture);
            }
        }
        
        public static string AddressLookupDadata {
            get {
                return ResourceManager.GetString("AddressLookupDadata", resourceCulture);
            }
        }
        
        public static string AddressUkGetaddress {
            get {
                return ResourceManager.GetString("AddressUkGetaddress", resourceCulture);
            }
        }
        
        public static string ChangePrintedDishCourse {
            get {
                return ResourceManager.GetString("ChangePrintedDishCourse", resourceCulture);
            }
        }
        
        public static string Evotor {
            get {
                return ResourceManager.GetString("Evotor", resourceCulture);
            }
        }

        public static string GuestBill
        {
            get
            {
                return ResourceManager.GetString("GuestBill", resourceCulture);
            }
        }

        public static string LicenseOrganizationId {
            get {
                return ResourceManager.GetString("LicenseOrganizationId", resourceCulture);
            }
        }
        
        public static string LicenseTextCompany {
            get {
                return ResourceManager.GetString("LicenseTextCompany", resourceCulture);
            }
        }
        
        public static string LicenseTextDescription {
            get {
                return ResourceManager.GetString("LicenseTextDescription", resourceCulture);
            }
        }
        
        public static string LicenseTextGenerated {
            get {
                return ResourceManager.GetString("LicenseTextGenerated", resourceCulture);
            }
        }
        
        public static string LicenseTextHardwareId {
            get {
                return ResourceManager.GetString("LicenseTextHardwareId", resourceCulture);
            }
        }
        
        public static string LicenseTextHeader {
            get {
                return ResourceManager.GetString("LicenseTextHeader", resourceCulture);
            }
        }
        
        public static string LicenseTextModule {
            get {
                return ResourceManager.GetString("LicenseTextModule", resourceCulture);
            }
        }
        
        public static string ModuleAdditionalInfo {
            get {
                return ResourceManager.GetString("ModuleAdditionalInfo", resourceCulture);
            }
        }
        
        public static string ModuleAdditionalUserDataInCheque {
            get {
                return ResourceManager.GetString("ModuleAdditionalUserDataInCheque", resourceCulture);
            }
        }
        
        public static string ModuleApiEmployees {
            get {
                return ResourceManager.GetString("ModuleApiEmployees", resourceCulture);
            }
        }
        
        public static string ModuleApiEvents {
            get {
                return ResourceManager.GetString("ModuleApiEvents", resourceCulture);
            }
        }
        
        public static string ModuleBackOffice {
            get {
                return ResourceManager.GetString("ModuleBackOffice", resourceCulture);
            }
        }
        
        public static string ModuleCallCenter {
            get {
                return ResourceManager.GetString("ModuleCallCenter", resourceCulture);
            }
        }
        
        public static string ModuleChainOperation {
            get {
                return ResourceManager.GetString("ModuleChainOperation", resourceCulture);
            }
        }
        
        public static string ModuleCheckOut {
            get {
                return ResourceManager.GetString("ModuleCheckOut", resourceCulture);
            }
        }
        
        public static string ModuleDelivery {
            get {
                return ResourceManager.GetString("ModuleDelivery", resourceCulture);
            }
        }
        
        public static string ModuleDeliveryCouriersMap {
            get {
                return ResourceManager.GetString("ModuleDeliveryCouriersMap", resourceCulture);
            }
        }
        
        public static string ModuleDeliveryMobile {
            get {
                return ResourceManager.GetString("ModuleDeliveryMobile", resourceCulture);
            }
        }
        
        public static string ModuleDeliveryMobileFiscal {
            get {
                return ResourceManager.GetString("ModuleDeliveryMobileFiscal", resourceCulture);
            }
        }
        
        public static string ModuleDeliveryRestrictions {
            get {
                return ResourceManager.GetString("ModuleDeliveryRestrictions", resourceCulture);
            }
        }
        
        public static string ModuleDeveloperSandboxMode {
            get {
                return ResourceManager.GetString("ModuleDeveloperSandboxMode", resourceCulture);
            }
        }
        
        public static string ModuleEgaisUtmSupport {
            get {
                return ResourceManager.GetString("ModuleEgaisUtmSupport", resourceCulture);
            }
        }
        
        public static string ModuleFinance {
            get {
                return ResourceManager.GetString("ModuleFinance", resourceCulture);
            }
        }
        
        public static string ModuleFiscalizeZeroBill {
            get {
                return ResourceManager.GetString("ModuleFiscalizeZeroBill", resourceCulture);
            }
        }
        
        public static string ModuleFrontOfficeFastFood {
            get {
                return ResourceManager.GetString("ModuleFrontOfficeFastFood", resourceCulture);
            }
        }
        
        public static string ModuleFrontOfficeTableService {
            get {
                return ResourceManager.GetString("ModuleFrontOfficeTableService", resourceCulture);
            }
        }
        
        public static string ModuleGasDispenser {
            get {
                return ResourceManager.GetString("ModuleGasDispenser", resourceCulture);
            }
        }
        
        public static string ModuleMidaRexCallCenter {
            get {
                return ResourceManager.GetString("ModuleMidaRexCallCenter", resourceCulture);
            }
        }
        
        public static string ModuleMidaRexFront {
            get {
                return ResourceManager.GetString("ModuleMidaRexFront", resourceCulture);
            }
        }
        
        public static string ModuleIndependentCashRegisterSessions {
            get {
                return ResourceManager.GetString("ModuleIndependentCashRegisterSessions", resourceCulture);
            }
        }
        
        public static string ModuleIntegration {
            get {
                return ResourceManager.GetString("ModuleIntegration", resourceCulture);
            }
        }
        
        public static string ModuleKitchen {
            get {
                return ResourceManager.GetString("ModuleKitchen", resourceCulture);
            }
        }
        
        public static string ModuleLogistics {
            get {
                return ResourceManager.GetString("ModuleLogistics", resourceCulture);
            }
        }
        
        public static string ModuleMobileReport {
            get {
                return ResourceManager.GetString("ModuleMobileReport", resourceCulture);
            }
        }
        
        public static string ModulePbxCallCenter {
            get {
                return ResourceManager.GetString("ModulePbxCallCenter", resourceCulture);
            }
        }
        
        public static string ModulePbxFront {
            get {
                return ResourceManager.GetString("ModulePbxFront", resourceCulture);
            }
        }
        
        public static string ModulePersonnel {
            get {
                return ResourceManager.GetString("ModulePersonnel", resourceCulture);
            }
        }
        
        public static string ModulePlEInvoice {
            get {
                return ResourceManager.GetString("ModulePlEInvoice", resourceCulture);
            }
        }
        
        public static string ModulePluginDeveloper {
            get {
                return ResourceManager.GetString("ModulePluginDeveloper", resourceCulture);
            }
        }
        
        public static string ModuleRegionalFeatures {
            get {
                return ResourceManager.GetString("ModuleRegionalFeatures", resourceCulture);
            }
        }
        
        public static string ModuleRestApi {
            get {
                return ResourceManager.GetString("ModuleRestApi", resourceCulture);
            }
        }
        
        public static string ModuleRmsChainConnector {
            get {
                return ResourceManager.GetString("ModuleRmsChainConnector", resourceCulture);
            }
        }
        
        public static string ModuleRoEInvoice {
            get {
                return ResourceManager.GetString("ModuleRoEInvoice", resourceCulture);
            }
        }
        
        public static string ModuleServer {
            get {
                return ResourceManager.GetString("ModuleServer", resourceCulture);
            }
        }
        
        public static string ModuleShelfManager {
            get {
                return ResourceManager.GetString("ModuleShelfManager", resourceCulture);
            }
        }
        
        public static string ModuleSousChef {
            get {
                return ResourceManager.GetString("ModuleSousChef", resourceCulture);
            }
        }
        
        public static string ModuleStandbyTerminals {
            get {
                return ResourceManager.GetString("ModuleStandbyTerminals", resourceCulture);
            }
        }
        
        public static string ModuleTechSupport {
            get {
                return ResourceManager.GetString("ModuleTechSupport", resourceCulture);
            }
        }
        
        public static string ModuleUnknown {
            get {
                return ResourceManager.GetString("ModuleUnknown", resourceCulture);
            }
        }
        
        public static string ModuleVideoSecurity {
            get {
                return ResourceManager.GetString("ModuleVideoSecurity", resourceCulture);
            }
        }
        
        public static string OnlyFiscalBillPrinters {
            get {
                return ResourceManager.GetString("OnlyFiscalBillPrinters", resourceCulture);
            }
        }
        
        public static string RestrictionCannotGetConnection {
            get {
                return ResourceManager.GetString("RestrictionCannotGetConnection", resourceCulture);
            }
        }
        
        public static string RestrictionCheckRevenuePeriodForDemo {
            get {
                return ResourceManager.GetString("RestrictionCheckRevenuePeriodForDemo", resourceCulture);
            }
        }
        
        public static string RestrictionConnectionsAndExpirations {
            get {
                return ResourceManager.GetString("RestrictionConnectionsAndExpirations", resourceCulture);
            }
        }
        
        public static string RestrictionConnectionsAndExpirations_Connections {
            get {
                return ResourceManager.GetString("RestrictionConnectionsAndExpirations_Connections", resourceCulture);
            }
        }
        
        public static string RestrictionConnectionsAndExpirations_From {
            get {
                return ResourceManager.GetString("RestrictionConnectionsAndExpirations_From", resourceCulture);
            }
        }
        
        public static string RestrictionConnectionsAndExpirations_To {
            get {
                return ResourceManager.GetString("RestrictionConnectionsAndExpirations_To", resourceCulture);
            }
        }
        
        public static string RestrictionDemo {
            get {
                return ResourceManager.GetString("RestrictionDemo", resourceCulture);
            }
        }
        
        public static string RestrictionEdition {
            get {
                return ResourceManager.GetString("RestrictionEdition", resourceCulture);
            }
        }
        
        public static string RestrictionExpireDate {
            get {
                return ResourceManager.GetString("RestrictionExpireDate", resourceCulture);
            }
        }
        
        public static string RestrictionMaxConnections {
            get {
                return ResourceManager.GetString("RestrictionMaxConnections", resourceCulture);
            }
        }
        
        public static string RestrictionMaxRevenueForDemo {
            get {
                return ResourceManager.GetString("RestrictionMaxRevenueForDemo", resourceCulture);
            }
        }
        
        public static string RestrictionModuleNotLicensed {
            get {
                return ResourceManager.GetString("RestrictionModuleNotLicensed", resourceCulture);
            }
        }
        
        public static string RestrictionUnknown {
            get {
                return ResourceManager.GetString("RestrictionUnknown", resourceCulture);
            }
        }
    }
}

#pragma warning restore 1591
