using Lanlavik.Porc.Core.Common.Modules;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.WorkSheets.Outputs {

    /// <summary>
    /// Critère de sélection des fiches de travail "Sorties"
    /// </summary>
    [DataContract]
    public class FilterWorkSheetBreedingOutput : IFilterWorkSheet, IProductionUnit
    {
        /// <summary>
        /// Identifiant de la Unité de production
        /// </summary>
        [DataMember]
        public Guid ProductionUnitId { get; set; }

        /// <summary>
        /// Date de début
        /// </summary>
        [DataMember]
        public DateTime? DateFrom { get; set; }

        /// <summary>
        /// A réformer
        /// </summary>
        [DataMember]
        public bool ToCull { get; set; }

        /// <summary>
        /// Liste des groupes de lots
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<Guid> BatchIds { get; set; }

        /// <summary>
        /// Liste des groupes de cheptel
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<Guid> SowsGroupIds { get; set; }

        /// <summary>
        /// Liste des lieux de gestion du cheptel (Truie ou nullipare).
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        [DataMember]
        public List<Guid> LocalizationIds { get; set; }

        /// <summary>
        /// Nombre de lignes libres à retourner dans la FDT.
        /// Si FreeLineNumber est à 0 alors aucune ligne ne sera renvoyée.
        /// </summary>
        [DataMember]
        public int FreeLineNumber { get; set; }

        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        public FilterWorkSheetBreedingOutput()
        {
            // The three filter lists start empty rather than null, so code building a filter can
            // add ids directly. A deserialized filter skips this constructor, so a list the client
            // left out arrives as null and not as an empty list.
            BatchIds = new List<Guid>();
            // Starts empty, like BatchIds, so a freshly built filter has no group ids to match.
            SowsGroupIds = new List<Guid>();
            // Starts empty, like the other lists, so a freshly built filter has no location ids to
            // match.
            LocalizationIds = new List<Guid>();
        }

    }
}
