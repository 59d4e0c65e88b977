using System;
using System.ComponentModel;
using System.Diagnostics;
using log4net;

namespace Brarovo.Framework.Windows
{
    public static class ProcessExtensions
    {
        /// <summary>
        /// The id of a started process, or null (with a warning) when it has already exited or can't be read.
        /// </summary>
        public static int? TryGetProcessId(this Process process, string displayName, ILog log)
        {
            try
            {
                return process.Id;
            }
            catch (Exception e) when (e is InvalidOperationException || e is Win32Exception)
            {
                log.Warn($"Cannot get the id of the {displayName} process: {e.Message}");
                return null;
            }
        }
    }
}
