using System;

namespace Lanlavik.Porc.Core.Common.Localizations
{
    /// <summary>
    /// SubStageTypeParams describe the parameter given to service in order to build the localization list
    /// per SubStageType.
    /// </summary>
    public class SubStageTypeParams
    {
        /// <summary>
        /// Production unit to search.
        /// </summary>
        public Guid ProductionUnitId { get; set; }

        /// <summary>
        /// Only localizations of this sub-stage type are listed.
        /// </summary>
        public SubStageType SubStageType { get; set; }
    }
}
