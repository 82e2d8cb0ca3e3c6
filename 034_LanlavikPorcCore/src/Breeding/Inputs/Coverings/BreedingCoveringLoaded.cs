/*
 * Bundles the coverings and the sows loaded for covering input into one object holding two
 * separate lists. The constructor starts both lists empty, and the class keeps no link between a
 * covering's SowId and a sow's Id.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Coverings
{
    /// <summary>
    /// Valeurs chargées pour le mise bas
    /// </summary>
    public class BreedingCoveringLoaded
    {
        /// <summary>
        /// Constructeur
        /// </summary>
        public BreedingCoveringLoaded()
        {
            // Starting as an empty list rather than null lets a caller add items right after
            // construction. The public setter can still replace it, even with null.
            Coverings = new List<BreedingCovering>();
            // Sows gets the same empty start, so neither list needs a null check before the first
            // add.
            Sows = new List<CoveringSow>();
        }

        #region Propriétés
        /// <summary>
        /// Mise bas
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Les propriétés de collection devraient être en lecture seule")]
        public List<BreedingCovering> Coverings { get; set; }
        /// <summary>
        /// Brebis
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Les propriétés de collection devraient être en lecture seule")]
        public List<CoveringSow> Sows { get; set; }
        #endregion
    }
}
