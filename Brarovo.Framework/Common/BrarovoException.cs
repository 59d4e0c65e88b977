using System;

namespace Brarovo.Framework.Common
{
    public class BrarovoException : Exception
    {
        public BrarovoException(string message)
            : base(message)
        {
        }
    }
}
