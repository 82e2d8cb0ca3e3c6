using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Common.Localizations
{
    /// <summary>
    /// HierarchicalLocalizationParams describe the parameter given to service in order to build the HierarchicalLocalization 
    /// </summary>
    public class HierarchicalLocalizationParams
    {
        /// <summary>
        /// Production unit whose localization tree is built.
        /// </summary>
        public Guid ProductionUnitId { get; set; }

        /// <summary>
        /// List of the SubStageType to retrieve the localization beds.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans les entités")]
        public List<SubStageType> SubStageTypes { get; set; }

        /// <summary>
        /// If not empty list, only hierarchical localization for the given ids wil be return.
        /// Have to be used with get for detail screen from file for example.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans les entités")]
        public List<Guid> SelectedIds { get; set; }
    }
}
