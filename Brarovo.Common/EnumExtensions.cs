using System;
using System.ComponentModel;

namespace Brarovo.Common
{
    public static class EnumExtensions
    {
        /// <summary>
        /// The text of the value's [Description], or its name when it has none.
        /// </summary>
        public static string GetDescriptionAttr(this Enum value)
        {
            var field = value.GetType().GetField(value.ToString());
            var attributes = field == null ? new DescriptionAttribute[0] : (DescriptionAttribute[])field.GetCustomAttributes(typeof(DescriptionAttribute), false);
            return attributes.Length == 0 ? value.ToString() : attributes[0].Description;
        }
    }
}
