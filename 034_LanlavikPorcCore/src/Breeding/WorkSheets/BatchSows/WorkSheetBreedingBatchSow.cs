/*
 * One sow row in a batch work sheet: identity numbers and breed, the last and next events with
 * kind, nature, date and parity, entry and output data, localization and minimum slaughter dates.
 * Members serialize under one-letter names. With EmitDefaultValue false, a null or default value
 * is not written, and a missing member reads back as its default.
 */
namespace Lanlavik.Porc.Core.Breeding.WorkSheets.BatchSows
{
    using Lanlavik.Data;
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    public class WorkSheetBreedingBatchSow
    {
        /// <summary>
        /// Key of the row. Guid.Empty is not written because of EmitDefaultValue false.
        /// </summary>
        [DataMember(Name = "A", EmitDefaultValue = false)]
        [Key]
        public Guid SowId { get; set; }

        [DataMember(Name = "B", EmitDefaultValue = false)]
        public string RegisterNo { get; set; }

        [DataMember(Name = "C", EmitDefaultValue = false)]
        public string AdditionalNo { get; set; }

        [DataMember(Name = "D", EmitDefaultValue = false)]
        public string BreedCode { get; set; }

        /// <summary>
        /// The last-event group spans E to H and the next-event group spans L to P; each member is
        /// nullable, so a sow with no such event carries nulls.
        /// </summary>
        [DataMember(Name = "E", EmitDefaultValue = false)]
        public BreedingEventKind? LastEventKind { get; set; }

        [DataMember(Name = "F", EmitDefaultValue = false)]
        public BreedingEventNature? LastEventNature { get; set; }

        [DataMember(Name = "G", EmitDefaultValue = false)]
        public DateTime? LastEventDate { get; set; }

        [DataMember(Name = "H", EmitDefaultValue = false)]
        public int? LastEventParity { get; set; }

        /// <summary>
        /// Not nullable: DateTime.MinValue is the default, so it is omitted on write and restored
        /// as MinValue on read.
        /// </summary>
        [DataMember(Name = "I", EmitDefaultValue = false)]
        public DateTime EntryDate { get; set; }

        /// <summary>
        /// A parity of 0 equals the default, so it is not written and reads back as 0.
        /// </summary>
        [DataMember(Name = "J", EmitDefaultValue = false)]
        public int EntryParity { get; set; }

        [DataMember(Name = "K", EmitDefaultValue = false)]
        public DateTime? OutputDate { get; set; }

        [DataMember(Name = "L", EmitDefaultValue = false)]
        public BreedingEventKind? NextEventKind { get; set; }

        [DataMember(Name = "M", EmitDefaultValue = false)]
        public BreedingEventNature? NextEventNature { get; set; }

        [DataMember(Name = "N", EmitDefaultValue = false)]
        public DateTime? NextEventDate { get; set; }

        [DataMember(Name = "O", EmitDefaultValue = false)]
        public int? NextEventParity { get; set; }

        /// <summary>
        /// Only the next event carries a batch identifier; the last-event group has none.
        /// </summary>
        [DataMember(Name = "P", EmitDefaultValue = false)]
        public Guid? NextEventBatchId { get; set; }

        [DataMember(Name = "Q", EmitDefaultValue = false)]
        public Guid? LocalizationId { get; set; }

        /// <summary>
        /// Two separate minimum slaughter dates, each optional and independent of the other.
        /// </summary>
        [DataMember(Name = "R", EmitDefaultValue = false)]
        public DateTime? SlaughterDateMin { get; set; }

        [DataMember(Name = "S", EmitDefaultValue = false)]
        public DateTime? ChineSlaughterDateMin { get; set; }
    }
}
