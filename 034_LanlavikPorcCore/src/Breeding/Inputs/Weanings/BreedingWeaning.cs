/*
 * Declares the types used around weaning entry. These cover a piglet treatment record, default
 * values for a new weaning, a candidate sow to wean with the parameters that select such sows, and
 * loaded and saved results that carry BreedingWeaning and WeaningSow lists.
 * BreedingWeaningDefaultValueLoaded pairs the defaults with a parameter set. Only
 * DefaultValueBreedingWeaning and SowToWeanParams create their lists in a constructor, so the
 * lists of BreedingWeaningLoaded and BreedingWeaningSaved stay null until assigned.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Weanings
{
    /// <summary>
    /// PigletNumber and TreatmentDate are non-nullable, so an unset record reads as 0 and
    /// DateTime.MinValue rather than null.
    /// </summary>
    [DataContract]
    public class WeaningPigletHealthTreatment
    {
        #region Propriétés

        [Key]
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public Int32 PigletNumber { get; set; }

        [DataMember]
        public DateTime TreatmentDate { get; set; }

        #endregion
    }
    /// <summary>
    /// Résultat d'un chargement des valeurs par défaut de sevrage
    /// </summary>
    public class DefaultValueBreedingWeaning
    {
        #region Propriétés

        /// <summary>
        /// Every preset here is nullable, so null marks a value that has no default.
        /// </summary>
        [DataMember]
        public DateTime? WeaningDate { get; set; }

        [DataMember]
        public decimal? WeanedAverageWeight { get; set; }

        [DataMember]
        public Guid? WeaningOperatorId { get; set; }

        [DataMember]
        public Guid? LocalizationId { get; set; }

        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Guid> SowsGroupIds { get; set; }

        #endregion

        #region Constructeurs
        /// <summary>
        /// Only the group list is initialized; the scalar presets stay null.
        /// </summary>
        public DefaultValueBreedingWeaning()
        {
            SowsGroupIds = new List<Guid>();
        }

        #endregion
    }

    /// <summary>
    /// Truie à sevrer
    /// </summary>
    public class SowToWean
    {
        [DataMember]
        [Key]
        public Guid Id { get; set; }
        [DataMember]
        public String RegisterNo { get; set; }
        [DataMember]
        public String AdditionalNo { get; set; }
        [DataMember]
        public String EarTagNo { get; set; }
        [DataMember]
        public DateTime EntryDate { get; set; }
        [DataMember]
        public Int32? EntryParity { get; set; }
        [DataMember]
        public DateTime? OutputDate { get; set; }
        [DataMember]
        public DateTime? LastEventLastParityDate { get; set; }
        /// <summary>
        /// The kind is non-nullable while the nature is nullable, so an unset kind reads as the
        /// enum default and an unset nature reads as null. UltrasonographySow declares both of them
        /// non-nullable.
        /// </summary>
        [DataMember]
        public BreedingEventKind LastEventLastParityKind { get; set; }
        [DataMember]
        public BreedingEventNature? LastEventLastParityNature { get; set; }
        [DataMember]
        public Int32? LastEventLastParityParity { get; set; }
        [DataMember]
        public Guid? LastEventLastParityBatchId { get; set; }
        [DataMember]
        public Guid? LocalizationId { get; set; }
    }

    /// <summary>
    /// Parameters nedded to get the Sows that have to wean
    /// </summary>
    public class SowToWeanParams
    {
        [DataMember]
        public Guid? BatchId { get; set; }
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Les propriétés de collection doivent être en lecture seule")]
        public List<Guid> SowsGroupIds { get; set; }
        /// <summary>
        /// An optional lower bound with no matching maximum in this class. Unlike its neighbours,
        /// it carries no DataMember attribute.
        /// </summary>
        public Nullable<Int32> LactationDurationMin { get; set; }
        [DataMember]
        public DateTime? DateFrom { get; set; }
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Les propriétés de collection devraient être en lecture seule")]
        public List<Guid> LocalizationIds { get; set; }
        /// <summary>
        /// Creates both lists so that callers can add ids without a null check.
        /// </summary>
        public SowToWeanParams()
        {
            SowsGroupIds = new List<Guid>();
            LocalizationIds = new List<Guid>();
        }
    }

    /// <summary>
    /// Résultat d'un chargement des sevrages
    /// </summary>
    [DataContract]
    public class BreedingWeaningLoaded
    {
        #region Propriétés

        /// <summary>
        /// No constructor creates this list or Sows, so both are null on a new instance until they
        /// are assigned.
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<BreedingWeaning> Weanings { get; set; }

        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<WeaningSow> Sows { get; set; }

        #endregion
    }

    public class BreedingWeaningDefaultValueLoaded
    {
        #region Propriétés

        public DefaultValueBreedingWeaning DefaultValueBreedingWeaning { get; set; }

        public SowToWeanParams SowToWeanParams { get; set; }

        #endregion
    }

    /// <summary>
    /// Résultat d'un lots de sevrage
    /// </summary>
    [DataContract]
    public class BreedingWeaningSaved
    {
        #region Propriétés

        /// <summary>
        /// Like the loaded result, this class has no constructor, so NotDeletedIds and Sows stay
        /// null until assigned.
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Guid> NotDeletedIds { get; set; }

        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<WeaningSow> Sows { get; set; }

        #endregion
    }
}
