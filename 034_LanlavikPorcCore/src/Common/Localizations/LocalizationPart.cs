namespace Lanlavik.Porc.Core.Common.Localizations
{
    #region using directives

    using System;
    using Lanlavik.Data;

    #endregion using directives

    /// <summary>
    /// Represents a part of a localization.
    /// </summary>
    [Flags]
    public enum LocalizationPart
    {
        /// <summary>
        /// None.
        /// </summary>
        None          = 0,

        /// <summary>
        /// Used.
        /// </summary>
        Used          = 1,
        /// <summary>Utilisation.</summary>
        Usage = Used,
        Default = None,
    }
}
