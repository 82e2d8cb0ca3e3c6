using System;
using System.ComponentModel;

namespace Lanlavik.IO.Ionic
{
    /// <summary>
    /// Reads the text of an enum value for the criteria's ToString.
    /// </summary>
    internal static class EnumUtil
    {
        /// <summary>
        /// The value's Description attribute, or its name when it has none.
        /// </summary>
        internal static String GetDescription(Enum value)
        {
            var field = value.GetType().GetField(value.ToString());
            var attributes = (DescriptionAttribute[])field.GetCustomAttributes(typeof(DescriptionAttribute), false);
            return attributes.Length > 0 ? attributes[0].Description : value.ToString();
        }
    }
}
