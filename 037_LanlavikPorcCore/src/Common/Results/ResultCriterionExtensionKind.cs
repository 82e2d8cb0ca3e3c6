using System;
using System.Windows;

namespace Lanlavik.Porc.Core.Common.Results
{
    /// <summary>
    /// Enum of the results criterion to expland.
    /// </summary>
    public enum ResultCriterionExtensionKind
    {
        Name,
        ShortName,
        /// <summary>
        /// Format and AverageFormat are separate so averaged results can use their own display
        /// format.
        /// </summary>
        Format,
        AverageFormat
    }
}
