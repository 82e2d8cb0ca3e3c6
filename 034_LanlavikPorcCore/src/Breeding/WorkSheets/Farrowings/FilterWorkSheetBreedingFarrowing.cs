using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Lanlavik.Porc.Core.Common.Modules;

namespace Lanlavik.Porc.Core.Breeding.WorkSheets.Farrowings
{
    /// <summary>
    /// Classe de description des filtres de la fiche de travail des mises bas.
    /// </summary>
    [DataContract]
    public class FilterWorkSheetBreedingFarrowing : IFilterWorkSheet, IProductionUnit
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
        /// Date de début de filtrage des mises bas.
        /// </summary>
        [DataMember]
        public DateTime? DateFrom { get; set; }

        /// <summary>
        /// Date de fin de filtrage des mises bas.
        /// </summary>
        [DataMember]
        public DateTime? DateTo { get; set; }

        /// <summary>
        /// Numéro de la mise bas de début de filtrage.
        /// </summary>
        /// <remarks>
        /// Pour les filtres actif de type liste de paramètres, ce champ recevra toujours la valeur NULL.
        /// </remarks>
        [DataMember]
        public int? CoveringFarrowingValueFrom { get; set; }

        /// <summary>
        /// Liste des identifiants des lots de truies
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Guid> SowsGroupIds { get; set; }

        /// <summary>
        /// Liste des identifiants des supports d'emplacement
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        [DataMember]
        public List<Guid> LocalizationIds { get; set; }

        #region Ajout Free Line
        /// <summary>
        /// Number of free lines to show on the sheet. It is a plain int, so zero is its default,
        /// and a filter built without setting it asks for no free lines.
        /// </summary>
        [DataMember]
        public int FreeLineNumber { get; set; }
        #endregion

        #region Ajout Delays, Country And Reference Day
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
        /// Reference day for the sheet. The constructor sets it to the local date at midnight, so
        /// the value comes from the machine that built the filter rather than the one that reads
        /// it.
        /// </summary>
        [DataMember]
        public DateTime Today { get; set; }

        #endregion

        /// <summary>
        /// Every list filter starts empty instead of null, so code reading the filter can enumerate
        /// BatchIds, WeekIds, SowsGroupIds and LocalizationIds without a null check. Whether a list
        /// filter is applied is decided by the IsBatchSelected, IsWeekSelected and IsPeriodSelected
        /// flags, not by whether the list is empty.
        /// </summary>
        public FilterWorkSheetBreedingFarrowing()
        {
            // on initialise le batchId avec une valeur différente de null
            this.BatchIds = new List<Guid>();
            // Weeks are held as string identifiers, not dates. They have the same type as
            // ExpectedWeekId on the sheet rows.
            WeekIds = new List<string>();
            // Starts empty so that callers can add sow group ids directly after construction.
            SowsGroupIds = new List<Guid>();
            // Starts empty for the same reason as the other list filters.
            LocalizationIds = new List<Guid>();
            // initialisation pour l'affichage de la ligne libre sous forme liste
            this.Today = DateTime.Today;
        }
    }
}
