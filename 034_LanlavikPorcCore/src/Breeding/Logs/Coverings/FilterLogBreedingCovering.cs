using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;


namespace Lanlavik.Porc.Core.Breeding.Logs.Coverings
{
    /// <summary>
    /// Encapsule les saillies/IA.
    /// </summary>
    [DataContract]
    public class FilterLogBreedingCovering
    {
        /// <summary>
        /// Obtient ou définit les identifiants des unités de production (entité commerciale).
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
        /// Obtient ou définit la liste des identifiants des bandes recherchées.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        [DataMember]
        public List<Guid> BatchIds { get; set; }

        /// <summary>
        /// Obtient ou définit la liste des identifiants des groupes de truies recherchés.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        [DataMember]
        public List<Guid> SowsGroupIds { get; set; }

        /// <summary>
        /// Obtient ou définit la liste des identifiants des localisations recherchées.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        [DataMember]
        public List<Guid> LocalizationIds { get; set; }

        /// <summary>
        /// Obtient ou définit la liste des identifiants des types de saillies recherchés.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        [DataMember]
        public List<Guid> CoveringTypeIds { get; set; }

        /// <summary>
        /// Obtient ou définit l'identifiant du verrat recherché.
        /// </summary>
        /// <remarks>Si vide la recherche se fait sur toutes les femelles.</remarks>
        [DataMember]
        public Guid? BoarId { get; set; }

        /// <summary>
        /// Obtient ou définit l'identifiant de l'opérateur ayant procédé à l'IA recherché.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        [DataMember]
        public List<Guid> OperatorThirdIds { get; set; }

        /// <summary>
        /// Constructeur de la classe.
        /// </summary>
        public FilterLogBreedingCovering()
        {
            // Each list filter starts empty rather than null. BoarId is a nullable scalar and has
            // no list to initialize. Deserialization bypasses this constructor, so a list that was
            // not transmitted arrives as null.
            ProductionUnitIds = new List<Guid>();
            BatchIds = new List<Guid>();
            SowsGroupIds = new List<Guid>();
            LocalizationIds = new List<Guid>();
            CoveringTypeIds = new List<Guid>();
            OperatorThirdIds = new List<Guid>();
        }
    }
}
