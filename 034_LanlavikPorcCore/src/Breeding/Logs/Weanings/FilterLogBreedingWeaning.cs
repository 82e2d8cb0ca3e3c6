namespace Lanlavik.Porc.Core.Breeding.Logs.Weanings
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.Serialization;

    /// <summary>
    /// Encapsule le filtre des sevrages.
    /// </summary>
    [DataContract]
    public class FilterLogBreedingWeaning
    {
        /// <summary>
        /// Obtient ou définit les unités de production.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        [DataMember]
        public List<Guid> ProductionUnitIds { get; set; }

        /// <summary>
        /// Obtient ou définit la date de début de la recherche.
        /// </summary>
        [DataMember]
        public DateTime? DateFrom { get; set; }

        /// <summary>
        /// Obtient ou définit la date de fin de la recherche.
        /// </summary>
        [DataMember]
        public DateTime? DateTo { get; set; }

        /// <summary>
        /// Obtient ou définit les bandes.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        [DataMember]
        public List<Guid> BatchIds { get; set; }

        /// <summary>
        /// Obtient ou définit les groupes de truies.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        [DataMember]
        public List<Guid> SowsGroupIds { get; set; }

        /// <summary>
        /// Obtient ou définit les localisations.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        [DataMember]
        public List<Guid> LocalizationIds { get; set; }

        /// <summary>
        /// Obtient ou définit les opérateurs.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        [DataMember]
        public List<Guid> OperatorThirdIds { get; set; }

        /// <summary>
        /// Obtient ou définit les sortes de sevrage.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        [DataMember]
        public List<BreedingWeaningKind> WeaningKinds { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="FilterLogBreedingWeaning"/> class, its lists empty.
        /// </summary>
        public FilterLogBreedingWeaning()
        {
            this.ProductionUnitIds = new List<Guid>();
            this.BatchIds = new List<Guid>();
            this.SowsGroupIds = new List<Guid>();
            this.LocalizationIds = new List<Guid>();
            this.OperatorThirdIds = new List<Guid>();
            this.WeaningKinds = new List<BreedingWeaningKind>();
        }
    }
}
