using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Brarovo.Data;
using log4net;

namespace Brarovo.UI.Common.Repository
{
    /// <summary>
    /// The server's properties as the back office last read them.
    /// </summary>
    public class ServerPropertiesRepository
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(ServerPropertiesRepository));
        private static readonly ServerPropertiesRepository instance = new ServerPropertiesRepository();

        private readonly Dictionary<string, string> properties = new Dictionary<string, string>();

        public static ServerPropertiesRepository Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Reads the property from the server again; false, logged, where it could not be read or the server
        /// has no such property. A failed call is shown to the user unless silent.
        /// </summary>
        public bool TryGetServerPropertyWithReCache(string name, out string value, bool silent, Control owner)
        {
            var call = ServiceClientFactory.BrarovoSetupService.GetServerProperty(name);
            string read = null;
            if (silent)
            {
                try
                {
                    read = call.CallSync();
                }
                catch (Exception ex)
                {
                    log.Warn("The server property " + name + " could not be read", ex);
                }
            }
            else
            {
                var helper = new AsyncCallHelper<string>(owner);
                if (helper.Call(call))
                    read = helper.Value;
            }
            if (read != null)
                properties[name] = read;
            else
            {
                properties.Remove(name);
                log.Warn("The server property " + name + " is not available");
            }
            return properties.TryGetValue(name, out value);
        }
    }
}
