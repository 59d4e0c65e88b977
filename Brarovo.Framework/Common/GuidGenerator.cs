using System;

namespace Brarovo.Framework.Common
{
    /// <summary>
    /// Gives the ids of new entities.
    /// </summary>
    public static class GuidGenerator
    {
        public static Guid Next()
        {
            return Guid.NewGuid();
        }
    }
}
