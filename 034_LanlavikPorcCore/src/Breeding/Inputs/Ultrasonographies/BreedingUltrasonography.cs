/*
 * Declares the data-contract types exchanged around ultrasonography entry.
 * UltrasonographySowParams holds the criteria for selecting candidate sows, and
 * UltrasonographySowFilter pairs those criteria with the UltrasonographySow rows they produced.
 * DefaultValueBreedingUltrasonography prefills a new entry, and
 * BreedingUltrasonographyDefaultValueLoaded pairs it with a parameter set.
 * BreedingUltrasonographyLoaded and BreedingUltrasonographySaved carry lists of entries, sows or
 * ids back. The types hold only properties, and every collection property in them is created empty
 * by its class constructor.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Ultrasonographies
{
    /// <summary>
    /// A single ultrasonography record tied to BreederId. Besides its own date, result, operator,
    /// batch, localization, parity and remarks, it carries the date and kind of the preceding
    /// event.
    /// </summary>
    [DataContract]
    public class BreedingUltrasonography
    {
        #region Propriétés

        /// <summary>
        /// The [Key] attribute from Lanlavik.Data marks this Guid as the record's identifier, and
        /// the other keyed types here follow the same pattern.
        /// </summary>
        [DataMember]
        [Key]
        public Guid Id { get; set; }

        [DataMember]
        public Guid BreederId { get; set; }

        [DataMember]
        public DateTime? UltrasonographyDate { get; set; }

        /// <summary>
        /// The result is not nullable, so an unset result reads as the enum's default value.
        /// DefaultValueBreedingUltrasonography declares the same property nullable, so that a
        /// missing preset can be told apart from a real result.
        /// </summary>
        [DataMember]
        public BreedingEventNature UltrasonographyResult { get; set; }

        [DataMember]
        public Guid? OperatorThirdId { get; set; }

        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Les propriétés de collection doivent être en lecture seule")]
        public List<Guid> SowsGroupIds { get; set; }

        [DataMember]
        public Boolean ToCull { get; set; }

        [DataMember]
        public Guid? BatchId { get; set; }

        /// <summary>
        /// The previous event's date and kind are both nullable and independent, so either one can
        /// be absent without the other.
        /// </summary>
        [DataMember]
        public DateTime? PreviousEventDate { get; set; }

        [DataMember]
        public BreedingEventKind? PreviousEventKind { get; set; }

        [DataMember]
        public Guid? LocalizationId { get; set; }

        [DataMember]
        public int? Parity { get; set; }

        [DataMember]
        public RemarkValues RemarkValues { get; set; }

        #endregion

        #region Constructeurs

        /// <summary>
        /// The list is created here so that callers can add to it right after construction.
        /// DataContractSerializer does not run constructors, so a deserialized instance whose
        /// payload lacks this member can still hold null.
        /// </summary>
        public BreedingUltrasonography()
        {
            SowsGroupIds = new List<Guid>();
        }

        #endregion
    }

    /// <summary>
    /// A candidate sow for ultrasonography entry. It holds identification numbers, entry and output
    /// data, a flat snapshot of its last event and of the last event of its last parity, and then
    /// ultrasonography-specific values.
    /// </summary>
    [DataContract]
    public class UltrasonographySow
    {
        #region Propriétés

        [DataMember]
        [Key]
        public Guid Id { get; set; }

        [DataMember]
        public string RegisterNo { get; set; }

        [DataMember]
        public string EarTagNo { get; set; }

        [DataMember]
        public string AdditionalNo { get; set; }

        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Les propriétés de collection doivent être en lecture seule")]
        public List<Guid> SowsGroupIds { get; set; }

        [DataMember]
        public DateTime EntryDate { get; set; }

        [DataMember]
        public int? EntryParity { get; set; }

        [DataMember]
        public BreedingEventNature EntryNature { get; set; }

        /// <summary>
        /// The output date is nullable, so an output that has not happened is expressed as null.
        /// EntryDate, by contrast, always holds a value, DateTime.MinValue when it is never set.
        /// </summary>
        [DataMember]
        public DateTime? OutputDate { get; set; }

        [DataMember]
        public BreedingEventNature OutputNature { get; set; }

        /// <summary>
        /// The LastEvent members flatten one event into columns. Id, date, parity and localization
        /// are nullable, but kind and nature are not, so they still hold enum defaults when there
        /// is no last event.
        /// </summary>
        [DataMember]
        public Guid? LastEventId { get; set; }

        [DataMember]
        public DateTime? LastEventDate { get; set; }

        [DataMember]
        public BreedingEventKind LastEventKind { get; set; }

        [DataMember]
        public BreedingEventNature LastEventNature { get; set; }

        [DataMember]
        public int? LastEventParity { get; set; }

        [DataMember]
        public Guid? LastEventLocalizationId { get; set; }

        /// <summary>
        /// A second flattened event with the same shape as the LastEvent group, plus a batch id. As
        /// above, only kind and nature are non-nullable.
        /// </summary>
        [DataMember]
        public Guid? LastEventLastParityId { get; set; }

        [DataMember]
        public DateTime? LastEventLastParityDate { get; set; }

        [DataMember]
        public BreedingEventKind LastEventLastParityKind { get; set; }

        [DataMember]
        public BreedingEventNature LastEventLastParityNature { get; set; }

        [DataMember]
        public int? LastEventLastParityParity { get; set; }

        [DataMember]
        public Guid? LastEventLastParityBatchId { get; set; }

        [DataMember]
        public int? UltrasonographyNumber { get; set; }

        [DataMember]
        public DateTime? LastCoveringDate { get; set; }

        [DataMember]
        public Guid? LocalizationId { get; set; }

        [DataMember]
        public Boolean ToCull { get; set; }

        #endregion

        #region Constructeurs

        public UltrasonographySow()
        {
            SowsGroupIds = new List<Guid>();
        }

        #endregion
    }

    /// <summary>
    /// Bundles a set of selection criteria with the list of sows that goes with it. The list starts
    /// empty, while Filter stays null until assigned.
    /// </summary>
    [DataContract]
    public class UltrasonographySowFilter
    {
        #region Propriétés

        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Les propriétés de collection doivent être en lecture seule")]
        public List<UltrasonographySow> UltrasonographySows { get; set; }

        [DataMember]
        public UltrasonographySowParams Filter { get; set; }

        #endregion

        #region Constructeurs

        public UltrasonographySowFilter()
        {
            UltrasonographySows = new List<UltrasonographySow>();
        }

        #endregion
    }

    /// <summary>
    /// Every scalar criterion is nullable, so null can mean a criterion that is not set. The two id
    /// lists start empty rather than null.
    /// </summary>
    [DataContract]
    public class UltrasonographySowParams
    {
        #region Propriétés

        [DataMember]
        public Guid? BatchId { get; set; }

        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Les propriétés de collection doivent être en lecture seule")]
        public List<Guid> SowsGroupIds { get; set; }

        [DataMember]
        public Boolean? HasNoUltrasonography { get; set; }

        [DataMember]
        public Boolean? IsUltrasonographyDoubtFul { get; set; }

        /// <summary>
        /// The two bounds are separate nullables, and this type checks no relation between them.
        /// For example, Min 30 with Max 20 is accepted as is.
        /// </summary>
        [DataMember]
        public int? CoveringUltrasonographyMin { get; set; }

        [DataMember]
        public int? CoveringUltrasonographyMax { get; set; }

        [DataMember]
        public DateTime? DateFrom { get; set; }

        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Les propriétés de collection devraient être en lecture seule")]
        public List<Guid> LocalizationIds { get; set; }

        #endregion

        #region Constructeurs

        /// <summary>
        /// Both lists are created here, so a freshly built instance never holds null lists.
        /// </summary>
        public UltrasonographySowParams()
        {
            SowsGroupIds = new List<Guid>();
            LocalizationIds = new List<Guid>();
        }

        #endregion
    }

    /// <summary>
    /// Résultat d'un chargement des échographies pour un contexte de saisie Breeding Input
    /// </summary>
    [DataContract]
    public class BreedingUltrasonographyLoaded
    {
        #region Propriétés

        /// <summary>
        /// Holds two independent lists, entries and sows, both empty at construction. Nothing here
        /// links the items of one list to those of the other.
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Les propriétés de collection doivent être en lecture seule")]
        public List<BreedingUltrasonography> BreedingUltrasonographies { get; set; }

        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Les propriétés de collection doivent être en lecture seule")]
        public List<UltrasonographySow> UltrasonographySows { get; set; }

        #endregion

        #region Constructeurs

        public BreedingUltrasonographyLoaded()
        {
            BreedingUltrasonographies = new List<BreedingUltrasonography>();
            UltrasonographySows = new List<UltrasonographySow>();
        }

        #endregion
    }

    /// <summary>
    /// Preset values for a new entry, all nullable.
    /// </summary>
    [DataContract]
    public class DefaultValueBreedingUltrasonography
    {
        #region Propriétés

        [DataMember]
        public DateTime? UltrasonographyDate { get; set; }

        [DataMember]
        public BreedingEventNature? UltrasonographyResult { get; set; }

        [DataMember]
        public Guid? OperatorThirdId { get; set; }

        [DataMember]
        public Guid? LocalizationId { get; set; }

        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Les propriétés de collection doivent être en lecture seule")]
        public List<Guid> SowsGroupIds { get; set; }

        #endregion

        #region Constructeurs

        public DefaultValueBreedingUltrasonography()
        {
            SowsGroupIds = new List<Guid>();
        }

        #endregion
    }

    /// <summary>
    /// This class has no constructor, so both properties are null until a caller assigns them.
    /// </summary>
    public class BreedingUltrasonographyDefaultValueLoaded
    {
        #region Propriétés

        public DefaultValueBreedingUltrasonography DefaultValueBreedingUltrasonography { get; set; }

        public UltrasonographySowParams UltrasonographySowParams { get; set; }

        #endregion
    }

    /// <summary>
    /// Résultat d'un lots de validation d'échographies
    /// </summary>
    public class BreedingUltrasonographySaved
    {
        #region Propriétés

        /// <summary>
        /// The two lists are created empty in the constructor below, so a result with nothing to
        /// report has empty lists rather than null.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Les propriétés de collection devraient être en lecture seule")]
        public List<Guid> NotDeletedIds { get; set; }

        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Les propriétés de collection devraient être en lecture seule")]
        public List<UltrasonographySow> UltrasonographySows { get; set; }

        #endregion

        #region Constructeurs

        public BreedingUltrasonographySaved()
        {
            NotDeletedIds = new List<Guid>();
            UltrasonographySows = new List<UltrasonographySow>();
        }

        #endregion
    }
}
