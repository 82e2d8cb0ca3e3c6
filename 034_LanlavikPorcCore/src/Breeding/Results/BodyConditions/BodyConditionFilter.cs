using Lanlavik.Porc.Core.Common;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions
{
    /// <summary>
    /// Critères de filtre pour les bilans d'état corporel.
    /// </summary>
    [DataContract()]
    public class BodyConditionFilter
    {
        #region Properties

        #region Organization

        /// <summary>
        /// Obtient ou définit les identifiants des élevages où calculer le résultat.
        /// </summary>
        [DataMember()]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<Guid> ProductionUnitIds { get; set; }

        /// <summary>
        /// Obtient ou définit une valeur indiquant si la sélection par groupes est valide.
        /// </summary>
        [DataMember()]
        public bool IsGroupSelected { get; set; }

        /// <summary>
        /// Obtient ou définit le numéro de groupe.
        /// </summary>
        [DataMember()]
        public int? GroupNumber { get; set; }

        /// <summary>
        /// Obtient ou définit le type de groupe.
        /// </summary>
        [DataMember()]
        public BodyConditionBatchKind? GroupKind { get; set; }

        #endregion

        #region Period

        /// <summary>
        /// Obtient ou définit une valeur indiquant si la sélection par période est valide.
        /// </summary>
        [DataMember()]
        public bool IsPeriodSelected { get; set; }

        /// <summary>
        /// Obtient ou définit la première date.
        /// </summary>
        [DataMember()]
        public DateTime? FirstDate { get; set; }

        /// <summary>
        /// Obtient ou définit la dernière date.
        /// </summary>
        [DataMember()]
        public DateTime? LastDate { get; set; }

        #endregion

        #region Filters

        #region Batch

        /// <summary>
        /// Obtient ou définit une valeur indiquant si la sélection par lots est valide.
        /// </summary>
        [DataMember()]
        public bool IsBatchSelected { get; set; }

        /// <summary>
        /// Obtient ou définit les identifiants des lots où calculer le résultat.
        /// </summary>
        [DataMember()]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<Guid> BatchIds { get; set; }

        /// <summary>
        /// Obtient ou définit les identifiants des colonnes où calculer le résultat.
        /// </summary>
        [DataMember()]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<Guid> SowsGroupIds { get; set; }

        #endregion

        #region Additional

        /// <summary>
        /// Obtient ou définit les identifiants des races où calculer le résultat.
        /// </summary>
        [DataMember()]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<Guid> BreedIds { get; set; }

        /// <summary>
        /// Obtient ou définit l'opérateur de comparaison de parité où calculer le résultat.
        /// </summary>
        [DataMember()]
        public CompareOperator? ParityOperator { get; set; }

        /// <summary>
        /// Obtient ou définit la parité où calculer le résultat.
        /// </summary>
        [DataMember()]
        public int? Parity { get; set; }

        /// <summary>
        /// Obtient ou définit la parité de fin où calculer le résultat.
        /// </summary>
        [DataMember()]
        public int? ParityMax { get; set; }

        /// <summary>
        /// Obtient ou définit les identifiants des tiers d'origine où calculer le résultat.
        /// </summary>
        [DataMember()]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<Guid> BirthThirdIds { get; set; }

        /// <summary>
        /// Obtient ou définit les identifiants des tiers où calculer le résultat.
        /// </summary>
        [DataMember()]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<Guid> OriginThirdIds { get; set; }

        /// <summary>
        /// Obtient ou définit les identifiants des localisations où calculer le résultat.
        /// </summary>
        [DataMember()]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<Guid> LocalizationIds { get; set; }

        #endregion

        #region Others

        /// <summary>
        /// Obtient ou définit une valeur indiquant si cet état est exclus des états en sortie.
        /// </summary>
        [DataMember()]
        public bool ExcludedToOutput { get; set; }

        #endregion

        #endregion

        #endregion

        #region Constructor

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="BodyConditionFilter"/>.
        /// </summary>
        public BodyConditionFilter()
        {
            // Every list criterion starts empty rather than null, so a filter built in code can be
            // read or appended to without null checks. An empty list is left for the consumer to
            // interpret; nothing here says whether it means "no restriction" or "match nothing".
            // This constructor runs only when code calls new. DataContractSerializer does not call
            // constructors when it rebuilds an instance from a WCF message. A deserialized filter
            // can therefore hold a null list wherever the sender left that member null. Only
            // ProductionUnitIds, BatchIds, SowsGroupIds, BreedIds, BirthThirdIds, OriginThirdIds
            // and LocalizationIds are initialized. The nullable scalars (GroupNumber, GroupKind,
            // FirstDate, LastDate, ParityOperator, Parity, ParityMax) stay null until set, and the
            // Is…Selected flags stay false.
            ProductionUnitIds = new List<Guid>();
            BatchIds = new List<Guid>();
            SowsGroupIds = new List<Guid>();
            BreedIds = new List<Guid>();
            BirthThirdIds = new List<Guid>();
            OriginThirdIds = new List<Guid>();
            LocalizationIds = new List<Guid>();
        }

        #endregion
    }
}
