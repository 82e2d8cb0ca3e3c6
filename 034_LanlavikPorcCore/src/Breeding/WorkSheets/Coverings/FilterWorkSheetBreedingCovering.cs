using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Lanlavik.Porc.Core.Common.Modules;

namespace Lanlavik.Porc.Core.Breeding.WorkSheets.Coverings
{
    /// <summary>
    /// Classe de description des filtres de la fiche de travail des saillies.
    /// </summary>
    [DataContract]
    public class FilterWorkSheetBreedingCovering : IFilterWorkSheet, IProductionUnit
    {

        /// <summary>
        /// Identifiant de la PU
        /// </summary>
        [DataMember]
        public Guid ProductionUnitId { get; set; }

        /// <summary>
        /// Permet d'indiquer à la fiche si les filtres par bande sont actifs.
        /// </summary>
        [DataMember]
        public bool IsBatchSelected { get; set; }

        /// <summary>
        /// Liste des identifiants des bandes.
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<Guid> BatchIds { get; set; }

        /// <summary>
        /// Permet d'indiquer à la fiche si les filtres par semaine sont actifs.
        /// </summary>
        [DataMember]
        public bool IsWeekSelected { get; set; }

        /// <summary>
        /// Liste des semaines
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<string> WeekIds { get; set; }

        /// <summary>
        /// Permet d'indiquer à la fiche si les filtres par période sont actifs.
        /// </summary>
        [DataMember]
        public bool IsPeriodSelected { get; set; }

        /// <summary>
        /// Date de début de filtrage des saillies.
        /// </summary>
        [DataMember]
        public DateTime? DateFrom { get; set; }

        /// <summary>
        /// Date de fin de filtrage des saillies.
        /// </summary>
        [DataMember]
        public DateTime? DateTo { get; set; }

        /// <summary>
        /// Valeur de début de filtrage des truies sevrées.
        /// </summary>
        /// <remarks>
        /// Pour les filtres actif de type liste de paramètres, ce champ recevra toujours la valeur NULL.
        /// </remarks>
        [DataMember]
        public int? WeanedSowsFrom { get; set; }

        /// <summary>
        /// Liste des identifiants des lots de truies
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<Guid> SowsGroupIds { get; set; }

        /// <summary>
        /// Détermine si le filtre par statut truie est actif
        /// </summary>
        [DataMember]
        public bool IsSowsStatus { get; set; }

        /// <summary>
        /// Détermine si le filtre par statut cochette est actif
        /// </summary>
        [DataMember]
        public bool IsGiltsStatus { get; set; }

        /// <summary>
        /// Détermine si le filtre par statut cochette en cycle est actif
        /// </summary>
        [DataMember]
        public bool IsCycleGiltsStatus { get; set; }

        /// <summary>
        /// Détermine si le filtre par statut cochette sans cycle est actif
        /// </summary>
        [DataMember]
        public bool IsNoCycleGiltsStatus { get; set; }

        /// <summary>
        /// Nombre de lignes libres à afficher
        /// </summary>
        [DataMember]
        public int FreeLineNumber { get; set; }

        /// <summary>
        /// Exclure les retards dans les calculs
        /// </summary>
        [DataMember]
        public bool ExcludedDelay { get; set; }

        /// <summary>
        /// permet de limiter la plage des individus à retourner selon leur retard
        /// </summary>
        [DataMember]
        public int? DelayExceedingTo { get; set; }

        /// <summary>
        /// Code du pays de la sélection de la pu
        /// </summary>
        [DataMember]
        public string CountryCode { get; set; }

        /// <summary>
        /// Reference day for the sheet, set by the constructor to the local date at midnight. A
        /// caller can overwrite it before the filter is sent.
        /// </summary>
        [DataMember]
        public DateTime Today { get; set; }

        /// <summary>
        /// Liste des identifiants des supports d'emplacement
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        [DataMember]
        public List<Guid> LocalizationIds { get; set; }
    

        /// <summary>
        /// Every list filter starts empty and Today is set to the local date. Because this
        /// constructor is skipped on deserialization, the receiver gets the sender's values. An
        /// omitted list on the sending side becomes null on the receiving side.
        /// </summary>
        public FilterWorkSheetBreedingCovering()
        {
            // on initialise le batchId avec une valeur différente de null
            this.BatchIds = new List<Guid>();
            // Week filter identifiers start as an empty list of strings.
            WeekIds = new List<string>();
            // Sow groups start empty. Whether a sow is a gilt or an adult is selected by the
            // Is...Status flags, not by this list.
            SowsGroupIds = new List<Guid>();
            // Location supports start empty so that callers can add ids without a null check.
            LocalizationIds = new List<Guid>();
            // initialisation pour l'affichage de la ligne libre sous forme liste
            this.Today = DateTime.Today;
        }
    }
}
