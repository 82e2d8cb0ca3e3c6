namespace Lanlavik.Porc.Core.Breeding.Reports.Lookups
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.Serialization;

    /// <summary>
    /// Filtre du rapport des truies à mettre bas.
    /// </summary>
    [DataContract]
    public class FilterBreedingReportSowToFarrow
    {
        /// <summary>
        /// Obtient ou définit les bandes.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        [DataMember]
        public List<Guid> BatchIds { get; set; }

        /// <summary>
        /// Obtient ou définit les localisations.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        [DataMember]
        public List<Guid> LocalizationIds { get; set; }

        /// <summary>
        /// Obtient ou définit les groupes de truies.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        [DataMember]
        public List<Guid> SowsGroupIds { get; set; }

        /// <summary>
        /// Obtient ou définit les semaines.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        [DataMember]
        public List<string> WeekIds { get; set; }

        /// <summary>
        /// Obtient ou définit l'unité de production.
        /// </summary>
        [DataMember]
        public Guid ProductionUnitId { get; set; }

        /// <summary>
        /// Obtient ou définit la date de début.
        /// </summary>
        [DataMember]
        public DateTime? DateFrom { get; set; }

        /// <summary>
        /// Obtient ou définit la date de fin.
        /// </summary>
        [DataMember]
        public DateTime? DateTo { get; set; }

        /// <summary>
        /// Obtient ou définit si le retard est exclu.
        /// </summary>
        [DataMember]
        public bool ExcludedDelay { get; set; }

        /// <summary>
        /// Obtient ou définit si la sélection est par bandes.
        /// </summary>
        [DataMember]
        public bool IsBatchSelected { get; set; }

        /// <summary>
        /// Obtient ou définit si la sélection est par période.
        /// </summary>
        [DataMember]
        public bool IsPeriodSelected { get; set; }

        /// <summary>
        /// Obtient ou définit si la sélection est par semaines.
        /// </summary>
        [DataMember]
        public bool IsWeekSelected { get; set; }

        /// <summary>
        /// Obtient ou définit le retard dépassant.
        /// </summary>
        [DataMember]
        public int? DelayExceedingTo { get; set; }

        /// <summary>
        /// Obtient ou définit le pays (pour les numéros de semaine).
        /// </summary>
        [DataMember]
        public string CountryCode { get; set; }

        /// <summary>
        /// Obtient ou définit la durée saillie - mise bas.
        /// </summary>
        [DataMember]
        public int? CoveringFarrowingValueFrom { get; set; }

        /// <summary>
        /// Obtient ou définit le nombre de lignes libres.
        /// </summary>
        [DataMember]
        public int? FreeLineNumber { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="FilterBreedingReportSowToFarrow"/> class, its lists empty.
        /// </summary>
        public FilterBreedingReportSowToFarrow()
        {
            this.BatchIds = new List<Guid>();
            this.LocalizationIds = new List<Guid>();
            this.SowsGroupIds = new List<Guid>();
            this.WeekIds = new List<string>();
        }
    }
}
