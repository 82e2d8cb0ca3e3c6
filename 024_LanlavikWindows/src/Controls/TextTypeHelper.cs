using System;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Text type helper
    /// </summary>
    internal static class TextTypeHelper
    {
        #region Methods

        /// <summary>
        /// Determines if the indicated TextType is a Number
        /// </summary>
        /// <param name="type">the TextType</param>
        /// <returns>Returns true if the indicated TextType is a Number</returns>
        public static bool IsNumber(TextType type)
        {
            // Only these three types count as numbers; any other text type gives false.
            return type == TextType.Decimal || type == TextType.Double || type == TextType.Integer;
        }

        #endregion
    }
}
