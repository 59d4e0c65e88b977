using System.IO;
using Brarovo.Common;
using Brarovo.Data;

namespace Brarovo.UI.Common.Helpers
{
    public static class EntityUpdateUtil
    {
        /// <summary>
        /// Sends the changed cafe setup to the server; the entity cache then holds it as CafeSetup.INSTANCE.
        /// </summary>
        public static void UpdateCafeSetup(CafeSetup cafeSetup)
        {
            new AsyncCallHelper<CafeSetup>().Call(ServiceClientFactory.BrarovoSetupService.UpdateCafeSetup(cafeSetup));
        }
    }

    /// <summary>
    /// Where the back office keeps the layouts of its grids.
    /// </summary>
    public static class RMSLayoutSaveHelper
    {
        public static string GetSaveDir()
        {
            return Path.Combine(CommonConfig.Instance.HomePath, "Layouts");
        }

        public static void DeleteSaveDir(string directory)
        {
            if (Directory.Exists(directory))
                Directory.Delete(directory, true);
        }
    }
}
