using Microsoft.Practices.Unity;

namespace Brarovo.Framework.Common
{
    /// <summary>
    /// Holds the process-wide container in which the service client factories are registered.
    /// </summary>
    public static class DiHelper
    {
        private static readonly IUnityContainer factoryContainer = new UnityContainer();

        public static IUnityContainer GetFactoryContainer()
        {
            return factoryContainer;
        }
    }
}
