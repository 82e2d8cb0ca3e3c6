/*
 * Holds one sow's identity numbers, dates, entry parity, last known breeding event, exit and
 * localization as a serializable record with no behavior of its own. Some members go over the wire
 * under short letter names, the rest under their property names.
 */
using System;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.SowsGroups
{
    #region SowsGroupBreeder

    /// <summary>
    /// Members without an explicit Name are serialized under the property name, so renaming those
    /// properties changes the serialized data.
    /// </summary>
    [DataContract]
    public class SowsGroupBreeder
    {

        #region Properties
        [DataMember(Name = "A")]
        [Lanlavik.Data.Key]
        public Guid Id { get; set; }


        [DataMember(Name = "B")]
        public string RegisterNo { get; set; }


        [DataMember]
        public string AdditionalNo { get; set; }

        [DataMember]
        public string EarTagNo { get; set; }

        [DataMember]
        public string SpecificNo { get; set; }

        [DataMember(Name = "C")]
        public Guid? BreedId { get; set; }

        [DataMember(Name = "D")]
        public DateTime BirthDate { get; set; }


        [DataMember(Name = "E")]
        public DateTime EntryDate { get; set; }

        [DataMember]
        public int EntryParity { get; set; }

        /// <summary>
        /// With EmitDefaultValue false, a null value is left out of the output entirely, so readers
        /// must treat a missing F–J member as null.
        /// </summary>
        [DataMember(Name = "F", EmitDefaultValue = false)]
        public BreedingEventKind? LastEventKind { get; set; }

        [DataMember(Name = "G", EmitDefaultValue = false)]
        public BreedingEventNature? LastEventNature { get; set; }

        [DataMember(Name = "H", EmitDefaultValue = false)]
        public DateTime? LastEventDate { get; set; }

        [DataMember(Name = "I", EmitDefaultValue = false)]
        public int? LastEventParity { get; set; }

        [DataMember(Name = "J", EmitDefaultValue = false)]
        public Guid? LastEventBatchId { get; set; }

        [DataMember]
        public bool HasCovering { get; set; }

        [DataMember]
        public DateTime? OutputDate { get; set; }

        /// <summary>
        /// Not nullable, so it holds the enum's zero value even when OutputDate is null.
        /// </summary>
        [DataMember]
        public BreedingEventNature OutputNature { get; set; }

        [DataMember]
        public Guid? LocalizationId { get; set; }


        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public SowsGroupBreeder()
        {
        }


        #endregion

    }
    #endregion
}
