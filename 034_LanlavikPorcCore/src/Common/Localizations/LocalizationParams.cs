using System;

namespace Lanlavik.Porc.Core.Common.Localizations
{
    /// <summary>
    /// LocalizationParams describe the parameter given to service in order to build the localization list.
    /// </summary>
    public class LocalizationParams
    {
        /// <summary>
        /// Production unit whose localizations are listed.
        /// </summary>
        public Guid ProductionUnitId { get; set; }

        /// <summary>
        /// Unlike Localization.ParentId, this is not nullable, so a value is always sent.
        /// </summary>
        public Guid ParentId { get; set; }
    }
}
