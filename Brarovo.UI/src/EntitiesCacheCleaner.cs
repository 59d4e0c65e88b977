/*
 * Deletes locally cached entity data, either the single cache file through an application restart
 * or old dated cache subfolders. Both paths go through DoDeleteAction, so nothing is deleted
 * unless the active entity manager is an RMSEntityManager.
 */
using System;
using System.IO;
using System.Linq;
using Brarovo.Common;
using Brarovo.Framework.Common;
using Brarovo.Framework.Data;
using Brarovo.Data;
using Brarovo.UI.Common.Managers;

namespace Brarovo.UI
{
	/// <summary>
	/// Responsible for entities cache clearing.
	/// </summary>
	public static class EntitiesCacheCleaner
	{
		/// <summary>
		/// Clears all entities cache.
		/// </summary>
		public static void Clear()
		{
			// The file deletion is not run here: it is passed as a delegate to Restart, together
			// with the warning text and the flag true.
			DoDeleteAction(() => AppManager.Instance.Restart(Properties.Resources.SystemSettingsClearCacheWarning,
				() =>
				{
					if (File.Exists(RMSEntityManager.GetCacheFilePath()))
					{
						File.Delete(RMSEntityManager.GetCacheFilePath());
					}
				}, true));
		}

		/// <summary>
		/// Clears entities cache folders not written to within the configured cache saving period.
		/// </summary>
		public static void ClearOldCache()
		{
			DoDeleteAction(() =>
				{
					// With a saving period of 7, the cutoff is today minus 7 days, so folders last
					// written 8 or more days ago are removed and one written exactly 7 days ago is
					// kept.
					var lastFolderWriteDate = DateTime.Today.AddDays(-CommonConfig.Instance.CacheSavingPeriod).Date;
					// Only the immediate subfolders of the cache folder are checked, and each
					// matching one is deleted recursively with all its contents.
					Directory.GetDirectories(Path.Combine(CommonConfig.Instance.HomePath, RMSEntityManager.CacheFolderName))
						.Where(directory => Directory.GetLastWriteTime(directory).Date < lastFolderWriteDate)
						.ForEach(directory => Directory.Delete(directory, true));
				});
		}

		private static void DoDeleteAction(Action action)
		{
			// The as cast yields null both for a null manager and for any other manager type, so
			// both cases throw instead of running the action.
			var rmsEntityManager = EntityManager.INSTANCE as RMSEntityManager;
			if (rmsEntityManager != null)
			{
				action();
			}
			else
			{
				throw new BrarovoException("Incorrect entity manager. Unable to delete entities cache.");
			}
		}
	}
}
