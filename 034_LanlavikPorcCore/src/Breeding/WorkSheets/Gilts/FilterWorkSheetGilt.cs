using Lanlavik.Porc.Core.Common.Modules;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.WorkSheets.Gilts {

    /// <summary>
    /// Critère de sélection des fiches de travail "Nullipares"
    /// </summary>
    [DataContract]
    public class FilterWorkSheetGilt : IFilterWorkSheet, IProductionUnit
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
        /// Etat nullipare
        /// </summary>
        [DataMember]
        public GiltStatus GiltStatus { get; set; }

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
        public FilterWorkSheetGilt()
        {
            // Both lists start empty so a filter built in code can be filled without null checks.
            // After WCF deserialization this constructor has not run, so an omitted list arrives
            // as null.
            SowsGroupIds = new List<Guid>();
            // Starts empty, like SowsGroupIds, so a freshly built filter has no location ids to
            // match.
            LocalizationIds = new List<Guid>();
        }
    }
}
