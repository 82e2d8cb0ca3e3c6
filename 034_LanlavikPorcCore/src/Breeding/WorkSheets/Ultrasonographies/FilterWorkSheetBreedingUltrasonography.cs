using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Breeding.WorkSheets.Ultrasonographies
{
    #region FilterWorkSheetBreedingUltrasonography
    /// <summary>
    /// Structure de travail des filtres de la requête de la fiche de travail échographie
    /// </summary>
    [DataContract]
    public class FilterWorkSheetBreedingUltrasonography : IFilterWorkSheet, Lanlavik.Porc.Core.Common.Modules.IProductionUnit
    {
        #region Properties
        /// <summary>
        /// Identifiant de la unité de production
        /// </summary>
        [DataMember]
        public Guid ProductionUnitId { get; set; }

        /// <summary>
        /// Indique si un filtre par bande a été spécifié
        /// </summary>
        [DataMember]
        public bool IsBatchSelected { get; set; }

        /// <summary>
        /// Collection des identifiants de bandes qui ont été spécifiés comme filtre
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<Guid> BatchIds { get; set; }


        /// <summary>
        /// Indique si un filtre par semaine a été spécifié
        /// </summary>
        [DataMember]
        public bool IsWeekSelected { get; set; }

        /// <summary>
        /// Collection des identifiants des semaines qui ont été spécifiés comme filtre
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<string> WeekIds { get; set; }

        /// <summary>
        /// Indique si un filtre par période prévisionnelle a été spécifié
        /// </summary>
        [DataMember]
        public bool IsPeriodSelected { get; set; }

        /// <summary>
        /// Dat de début de période
        /// </summary>
        [DataMember]
        public DateTime? DateFrom { get; set; }

        /// <summary>
        /// Date de fin de période
        /// </summary>
        [DataMember]
        public DateTime? DateTo { get; set; }

        /// <summary>
        /// Valeur minimum du filtre saillie / mise bas
        /// </summary>
        [DataMember]
        public int? CoveringFarrowingValueMin { get; set; }

        /// <summary>
        /// Valeur maximum du filtre saillie / mise bas
        /// </summary>
        [DataMember]
        public int? CoveringFarrowingValueMax { get; set; }

        /// <summary>
        /// Collection des identifiants des groupes de surveillance qui ont été spécifiés comme filtre
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<Guid> SowsGroupIds { get; set; }

        /// <summary>
        /// Filtre pour la remarque d'absence d'échographie
        /// </summary>
        [DataMember]
        public bool IsNoUltrasonography { get; set; }

        /// <summary>
        /// Filtre pour la remarque d'échographie douteuse
        /// </summary>
        [DataMember]
        public bool IsUltrasonographyDoubtful { get; set; }

        /// <summary>
        /// Filtre par nombre de lignes libres
        /// </summary>
        [DataMember]
        public int FreeLineNumber { get; set; }

        /// <summary>
        /// Exclure les truies fortement en retard
        /// </summary>
        [DataMember]
        public bool ExcludedDelay { get; set; }

        /// <summary>
        /// Nombre de jours considéré comme fortement en retard
        /// </summary>
        [DataMember]
        public int? DelayExceedingTo { get; set; }

        /// <summary>
        /// Identifie le pays de l'exploitation
        /// </summary>
        [DataMember]
        public string CountryCode { get; set; }

        /// <summary>
        /// Contient la date du jour du serveur de données
        /// </summary>
        [DataMember]
        public DateTime Today { get; set; }

        /// <summary>
        /// Collection des identifiants des Localisation qui ont été spécifiés comme filtre
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        [DataMember]
        public List<Guid> LocalizationIds { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public FilterWorkSheetBreedingUltrasonography()
        {
            // The id lists start empty so the caller can add filter values directly. Deserialized
            // filters do not run this constructor.
            BatchIds = new List<Guid>();
            WeekIds = new List<string> ();
            SowsGroupIds = new List<Guid>();
            LocalizationIds = new List<Guid>();
            // Set to the local date of the constructing machine, with the time at midnight.
            // Because it is serialized, the sender's value is the one the receiver uses.
            Today = DateTime.Today;
        }
        #endregion    
    }
    #endregion
}
