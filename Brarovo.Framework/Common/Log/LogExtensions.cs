using log4net;
using log4net.Core;

namespace Brarovo.Framework.Common.Log
{
    public static class LogExtensions
    {
        /// <summary>
        /// Logs at the Trace level, which is below Debug.
        /// </summary>
        public static void Trace(this ILog log, string message)
        {
            log.Logger.Log(typeof(LogExtensions), Level.Trace, message, null);
        }
    }
}
