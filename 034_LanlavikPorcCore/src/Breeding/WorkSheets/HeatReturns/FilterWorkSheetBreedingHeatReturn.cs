using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Lanlavik.Porc.Core.Common.Modules;

namespace Lanlavik.Porc.Core.Breeding.WorkSheets.HeatReturns {
    /// <summary>
    /// Critère de sélection des fiches de travail "Retours de chaleur"
    /// </summary>
    [DataContract]
    public class FilterWorkSheetBreedingHeatReturn : IFilterWorkSheet, IProductionUnit
    {
        #region Propriétés

        /// <summary>
        /// Identifiant de la Unité de production
        /// </summary>
        [DataMember]
        public Guid ProductionUnitId { get; set; }

        /// <summary>
        /// Premier critère de sélection
        /// </summary>
        [DataMember]
        public bool IsBatchSelected { get; set; }

        /// <summary>
        /// Liste des groupes de lots
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<Guid> BatchIds { get; set; }

        /// <summary>
        /// Critère de sélection numéro 1
        /// </summary>
        [DataMember]
        public bool IsWeekSelected { get; set; }

        /// <summary>
        /// Liste des groupes de semaines
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<string> WeekIds { get; set; }

        /// <summary>
        /// Second critère de sélection
        /// </summary>
        [DataMember]
        public bool IsPeriodSelected { get; set; }

        /// <summary>
        /// Date de début
        /// </summary>
        [DataMember]
        public DateTime? DateFrom { get; set; }

        /// <summary>
        /// Date de fin
        /// </summary>
        [DataMember]
        public DateTime? DateTo { get; set; }

        /// <summary>
        /// 4ème critère Parité - Min
        /// </summary>
        [DataMember]
        public int? CoveringFarrowingValueMin { get; set; }

        /// <summary>
        /// 4ème critère Parité - Max
        /// </summary>
        [DataMember]
        public int? CoveringFarrowingValueMax { get; set; }

        /// <summary>
        /// Liste des groupes de cheptel
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<Guid> SowsGroupIds { get; set; }

        /// <summary>
        /// Nombre de lignes libres à retourner dans la FDT.
        /// Si FreeLineNumber est à 0 alors aucune ligne ne sera renvoyée.
        /// </summary>
        [DataMember]
        public int FreeLineNumber { get; set; }

        /// <summary>
        /// Exclure la truie avant le délai à compter de la date de visite (Date+x jours)
        /// </summary>
        [DataMember]
        public bool ExcludedDelay { get; set; }

        /// <summary>
        /// Déclenchement de la truie au delà de la date de visite + x jours
        /// </summary>
        [DataMember]
        public int? DelayExceedingTo { get; set; }

        /// <summary>
        /// Pays correspondant à la semaine (DEFAULT,FRANCE,US)
        /// </summary>
        [DataMember]
        public string CountryCode { get; set; }

        /// <summary>
        /// Liste des lieux de gestion du cheptel (Truie ou nullipare).
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        [DataMember]
        public List<Guid> LocalizationIds { get; set; }

        #endregion

        #region Constructeur

        /// <summary>
        /// The week list holds string ids, unlike the Guid-based batch, group and location lists.
        /// Every list starts empty so callers can fill a filter without null checks. A deserialized
        /// filter skips this constructor.
        /// </summary>
        public FilterWorkSheetBreedingHeatReturn()
        {
            // Filled when batch selection is used.
            BatchIds = new List<Guid>();
            // Filled when week selection is used. The ids are strings, not Guids.
            WeekIds = new List<string>();
            // Starts empty, so a freshly built filter has no group ids to match.
            SowsGroupIds = new List<Guid>();
            // Starts empty, so a freshly built filter has no location ids to match.
            LocalizationIds = new List<Guid>();
        }

        #endregion
    }
}
