using System.Windows.Forms;
using Brarovo.Data;

namespace Brarovo.UI.Common.Franchise
{
    public static class FranchiseSettings
    {
        /// <summary>
        /// Whether the server takes part in a franchise; false also where the server could not tell (the
        /// failure is shown unless silent).
        /// </summary>
        public static bool IsFranchiseEnabled(bool silent, Control owner)
        {
            var call = ServiceClientFactory.FranchiseService.IsFranchiseEnabled();
            if (silent)
            {
                try
                {
                    return call.CallSync();
                }
                catch (System.Exception)
                {
                    return false;
                }
            }
            var helper = new AsyncCallHelper<bool>(owner);
            return helper.Call(call) && helper.Value;
        }
    }
}
