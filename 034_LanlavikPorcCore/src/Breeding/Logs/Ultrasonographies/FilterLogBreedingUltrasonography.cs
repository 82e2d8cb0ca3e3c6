using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.Logs.Ultrasonographies
{
    /// <summary>
    /// Filtre de recherche des échographies
    /// </summary>
    [DataContract]
    public class FilterLogBreedingUltrasonography
    {
        /// <summary>
        /// Ids des unités de production
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Guid> ProductionUnitIds { get; set; }

        /// <summary>
        /// Date de/du?
        /// </summary>
        [DataMember]
        public DateTime? DateFrom { get; set; }

        /// <summary>
        /// Date à/jusqu'au?
        /// </summary>
        [DataMember]
        public DateTime? DateTo { get; set; }

        /// <summary>
        /// Ids des lots
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Guid> BatchIds { get; set; }

        /// <summary>
        /// Ids des groupes de truies
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Guid> SowsGroupIds { get; set; }

        /// <summary>
        /// Ids des localisations
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Guid> LocalizationIds { get; set; }

        /// <summary>
        /// Liste des résultats de diagnostic
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<BreedingEventNature> UltrasonographyResults { get; set; }

        /// <summary>
        /// Id du verrat
        /// </summary>
        [DataMember]
        public Guid? BoarId { get; set; }

        /// <summary>
        /// Ids des opérateurs
        /// </summary>
        [DataMember, SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Guid> OperatorThirdIds { get; set; }

        /// <summary>
        /// Constructeur
        /// </summary>
        public FilterLogBreedingUltrasonography()
        {
            // Every list starts empty rather than null, so callers can add ids straight away and
            // filter code can test Count without a null check.
            ProductionUnitIds = new List<Guid>();
            // DataContractSerializer does not run this constructor when it reads a message, so on
            // the receiving side a list the sender left out arrives as null rather than empty.
            BatchIds = new List<Guid>();
            SowsGroupIds = new List<Guid>();
            LocalizationIds = new List<Guid>();
            // Result natures follow the same rule as the id lists: an empty list here is a
            // different value from null, and code reading a deserialized filter should handle
            // both.
            UltrasonographyResults = new List<BreedingEventNature>();
            // The operator list names third-party ids, unlike the farrowing filter, which calls
            // its list OperatorIds.
            OperatorThirdIds = new List<Guid>();
        }
    }
}
