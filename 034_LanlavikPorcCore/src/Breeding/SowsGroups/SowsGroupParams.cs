using System;
using System.Collections.Generic;

namespace Lanlavik.Porc.Core.Breeding.SowsGroups
{
    #region SowsGroupParams

    /// <summary>
    /// Paramètres de recherche des groupes de surveillance
    /// </summary>
    public class SowsGroupParams
    {
        /// <summary>
        /// Collection des identifiants des groupes de surveillance
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<Guid> SowsGroupsIds { get; set; }

        /// <summary>
        /// Type du groupe de surveillance
        /// S'il est null, pas pris en compte
        /// </summary>
        public SowsGroupType? SowsGroupType { get; set; }

        /// <summary>
        /// Actif/Inactif
        /// </summary>
        public bool IsActive { get; set; }

        /// <summary>
        /// Nullable, unlike the other unit ids in these classes, so a search can leave the
        /// production unit unset.
        /// </summary>
        public Guid? ProductionUnitId { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public SowsGroupParams()
        {
            // An empty id list is the starting state. This class has no DataContract, so it is
            // only built in process and this constructor always runs.
            SowsGroupsIds = new List<Guid>();
        }
    }
    #endregion
}
