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

    /// <summary>
    /// A value of an enum that the code doesn't handle.
    /// </summary>
    public class UnsupportedEnumValueException<TEnum> : Exception
    {
        public UnsupportedEnumValueException(TEnum value)
            : base(string.Format("Unsupported value {0} of {1}", value, typeof(TEnum).Name))
        {
        }
    }
}
