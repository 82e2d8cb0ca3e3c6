using System;
using System.Windows;

namespace Lanlavik.Porc.Core.Common.Preferences
{
    /// <summary>
    /// Enum of the preference definition to expland.
    /// </summary>
    public enum PreferenceDefinitionExtensionKind
    {
        /// <summary>
        /// Only extension currently defined for preference definitions.
        /// </summary>
        RightType
    }
}
