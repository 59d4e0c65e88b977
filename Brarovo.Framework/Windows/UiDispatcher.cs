using System;
using System.Threading;
using System.Windows.Forms;

namespace Brarovo.Framework.Windows
{
    /// <summary>
    /// The program's UI thread: Initialize is called on it once its message loop is about to run.
    /// </summary>
    public static class UiDispatcher
    {
        private static SynchronizationContext context;
        private static Thread uiThread;

        public static void Initialize()
        {
            context = SynchronizationContext.Current as WindowsFormsSynchronizationContext ?? new WindowsFormsSynchronizationContext();
            uiThread = Thread.CurrentThread;
        }

        public static bool CheckAccess()
        {
            return Thread.CurrentThread == uiThread;
        }

        public static void ExecuteAsync(Action action)
        {
            context.Post(_ => action(), null);
        }
    }
}
