using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.Logs.Farrowings
{
    /// <summary>
    /// Filtre de recherche des mises-bas
    /// </summary>
    [DataContract]
    public class FilterLogBreedingFarrowing
    {
        /// <summary>
        /// Ids des unités de production
        /// </summary>
        [DataMember, SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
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
        [DataMember, SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Guid> BatchIds { get; set; }
        /// <summary>
        /// Ids des groupes de truies
        /// </summary>
        [DataMember, SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Guid> SowsGroupIds { get; set; }
        /// <summary>
        /// Ids des localisations
        /// </summary>
        [DataMember, SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Guid> LocalizationIds { get; set; }
        /// <summary>
        /// Ids des opérateurs
        /// </summary>
        [DataMember, SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Guid> OperatorIds { get; set; }

        /// <summary>
        /// Constructeur
        /// </summary>
        public FilterLogBreedingFarrowing()
        {
            // The five id lists start empty so that callers can add ids without first creating
            // each list. DataContractSerializer does not call this constructor when it reads a
            // message, so on the service side a list the client did not send is null, not empty.
            // Code reading a received filter must therefore treat null and empty alike. DateFrom
            // and DateTo are not set here and stay null unless given.
            ProductionUnitIds = new List<Guid>();
            BatchIds = new List<Guid>();
            SowsGroupIds = new List<Guid>();
            LocalizationIds = new List<Guid>();
            OperatorIds = new List<Guid>();
        }

    }
}
