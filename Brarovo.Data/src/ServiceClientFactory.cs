using System;

namespace Brarovo.Data
{
	/// <summary>
	/// The back office's service clients, one instance of each, over the service transport
	/// (RemoteMethodCaller). A part that needs a service adds its client here: a Lazy field and a property.
	/// </summary>
	public static partial class ServiceClientFactory
	{
		private static readonly Lazy<IDocumentService> documentService = new Lazy<IDocumentService>(() => new DocumentService());
		private static readonly Lazy<IBrarovoSetupService> brarovoSetupService = new Lazy<IBrarovoSetupService>(() => new BrarovoSetupService());
		private static readonly Lazy<IDBMaintenanceService> dbMaintenanceService = new Lazy<IDBMaintenanceService>(() => new DBMaintenanceService());
		private static readonly Lazy<IFranchiseService> franchiseService = new Lazy<IFranchiseService>(() => new FranchiseService());
		private static readonly Lazy<ISystemService> systemService = new Lazy<ISystemService>(() => new SystemService());
		private static readonly Lazy<IUsersService> usersService = new Lazy<IUsersService>(() => new UsersService());
		private static readonly Lazy<ICustomerService> customerService = new Lazy<ICustomerService>(() => new CustomerService());
		private static readonly Lazy<ITemplateReportService> templateReportService = new Lazy<ITemplateReportService>(() => new TemplateReportService());
		private static readonly Lazy<IPriceListUpdateService> priceListUpdateService = new Lazy<IPriceListUpdateService>(() => new PriceListUpdateService());
		private static readonly Lazy<ISessionService> sessionService = new Lazy<ISessionService>(() => new SessionService());
		private static readonly Lazy<IStoreService> storeService = new Lazy<IStoreService>(() => new StoreService());
		private static readonly Lazy<IOlapReportService> olapReportService = new Lazy<IOlapReportService>(() => new OlapReportService());
		private static readonly Lazy<ISalesReportService> salesReportService = new Lazy<ISalesReportService>(() => new SalesReportService());

		public static IDocumentService DocumentService { get { return documentService.Value; } }

		public static IBrarovoSetupService BrarovoSetupService { get { return brarovoSetupService.Value; } }

		public static IDBMaintenanceService DBMaintenanceService { get { return dbMaintenanceService.Value; } }

		public static IFranchiseService FranchiseService { get { return franchiseService.Value; } }

		public static ISystemService SystemService { get { return systemService.Value; } }

		public static IUsersService UsersService { get { return usersService.Value; } }

		public static ICustomerService CustomerService { get { return customerService.Value; } }

		public static ITemplateReportService TemplateReportService { get { return templateReportService.Value; } }

		public static IPriceListUpdateService PriceListUpdateService { get { return priceListUpdateService.Value; } }

		public static ISessionService SessionService { get { return sessionService.Value; } }

		public static IStoreService StoreService { get { return storeService.Value; } }

		public static IOlapReportService OlapReportService { get { return olapReportService.Value; } }

		public static ISalesReportService SalesReportService { get { return salesReportService.Value; } }
	}
}
