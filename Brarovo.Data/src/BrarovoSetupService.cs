using System.Collections.Generic;

namespace Brarovo.Data
{
	/// <summary>
	/// The server's setup: its settings, its properties and the cost correction schedule.
	/// </summary>
	public interface IBrarovoSetupService
	{
		/// <summary>
		/// What the server's settings (CafeSetup.Settings) are.
		/// </summary>
		IServiceMethodCall<List<SettingsItem>> GetSettingsMetaData();

		/// <summary>
		/// A server property by name; null where it has none.
		/// </summary>
		IServiceMethodCall<string> GetServerProperty(string name);

		/// <summary>
		/// Sets a server property; saved, it outlives the server's restart; applied, it takes effect at once.
		/// </summary>
		IServiceMethodCall<object> SetServerProperty(string name, string value, bool save, bool apply);

		IServiceMethodCall<object> SetCostCorrectionSettings(bool distributeCostCorrections, string costCorrectionCron);

		/// <summary>
		/// Replaces the cafe setup by the given one.
		/// </summary>
		IServiceMethodCall<CafeSetup> UpdateCafeSetup(CafeSetup cafeSetup);
	}

	internal class BrarovoSetupService : IBrarovoSetupService
	{
		private readonly RemoteMethodCaller getSettingsMetaDataCaller = new RemoteMethodCaller("brarovoSetup", "getSettingsMetaData");
		private readonly RemoteMethodCaller getServerPropertyCaller = new RemoteMethodCaller("brarovoSetup", "getServerProperty");
		private readonly RemoteMethodCaller setServerPropertyCaller = new RemoteMethodCaller("brarovoSetup", "setServerProperty");
		private readonly RemoteMethodCaller setCostCorrectionSettingsCaller = new RemoteMethodCaller("brarovoSetup", "setCostCorrectionSettings");
		private readonly RemoteMethodCaller updateCafeSetupCaller = new RemoteMethodCaller("brarovoSetup", "updateCafeSetup");

		internal BrarovoSetupService()
		{
			getServerPropertyCaller.AddArg("name", typeof(string));
			setServerPropertyCaller.AddArg("name", typeof(string));
			setServerPropertyCaller.AddArg("value", typeof(string));
			setServerPropertyCaller.AddArg("save", typeof(bool));
			setServerPropertyCaller.AddArg("apply", typeof(bool));
			setCostCorrectionSettingsCaller.AddArg("distributeCostCorrections", typeof(bool));
			setCostCorrectionSettingsCaller.AddArg("costCorrectionCron", typeof(string));
			updateCafeSetupCaller.AddArg("cafeSetup", typeof(CafeSetup));
		}

		public IServiceMethodCall<List<SettingsItem>> GetSettingsMetaData()
		{
			return getSettingsMetaDataCaller.CreateCall<List<SettingsItem>>();
		}

		public IServiceMethodCall<string> GetServerProperty(string name)
		{
			return getServerPropertyCaller.CreateCall<string>(name);
		}

		public IServiceMethodCall<object> SetServerProperty(string name, string value, bool save, bool apply)
		{
			return setServerPropertyCaller.CreateCall<object>(name, value, save, apply);
		}

		public IServiceMethodCall<object> SetCostCorrectionSettings(bool distributeCostCorrections, string costCorrectionCron)
		{
			return setCostCorrectionSettingsCaller.CreateCall<object>(distributeCostCorrections, costCorrectionCron);
		}

		public IServiceMethodCall<CafeSetup> UpdateCafeSetup(CafeSetup cafeSetup)
		{
			return updateCafeSetupCaller.CreateCall<CafeSetup>(cafeSetup);
		}
	}
}
