/*
 * Carries one row of piglet mortality data, tying a sow's identifiers, parity and batch to a
 * farrowing, its litter counts, its weaning and a single mortality record. Each member is
 * serialized under a one-letter name with EmitDefaultValue off, which keeps payloads short when
 * many rows are sent. Nulls, zeros and Guid.Empty are left out of the payload and read back as the
 * same defaults.
 */
using System;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses
{
    [DataContract]
    public class PigletMortalityAnalysisAnimal
    {
        /// <summary>
        /// The one-letter Names, not the property names, form the wire contract. Renaming a
        /// property is harmless, but changing or reassigning a letter breaks exchange with data or
        /// peers that use the current letters.
        /// </summary>
        [DataMember(Name = "A", EmitDefaultValue = false)]
        public Guid BreederId { get; set; }

        [DataMember(Name = "B", EmitDefaultValue = false)]
        public string RegisterNo { get; set; }

        [DataMember(Name = "C", EmitDefaultValue = false)]
        public string AdditionalNo { get; set; }

        [DataMember(Name = "D", EmitDefaultValue = false)]
        public string EarTagNo { get; set; }

        [DataMember(Name = "E", EmitDefaultValue = false)]
        public string BreedCode { get; set; }

        [DataMember(Name = "F", EmitDefaultValue = false)]
        public int? Parity { get; set; }

        /// <summary>
        /// BreedingEventId is a non-nullable Guid, so an unset id is left out of the payload and
        /// reads back as Guid.Empty.
        /// </summary>
        [DataMember(Name = "G", EmitDefaultValue = false)]
        public Guid BreedingEventId { get; set; }

        [DataMember(Name = "H", EmitDefaultValue = false)]
        public Guid? BatchId { get; set; }

        [DataMember(Name = "I", EmitDefaultValue = false)]
        public string BatchName { get; set; }

        [DataMember(Name = "J", EmitDefaultValue = false)]
        public DateTime? BatchEventDate { get; set; }

        [DataMember(Name = "K", EmitDefaultValue = false)]
        public DateTime? FarrowingDate { get; set; }

        [DataMember(Name = "L", EmitDefaultValue = false)]
        public Guid? FarrowingOperatorId { get; set; }

        /// <summary>
        /// TotalLiveBorn, TotalDead and PigletMortalityNumber are plain ints, so 0 is omitted and
        /// restored as 0. The nullable members instead keep a missing value apart from an explicit
        /// zero, which is still emitted.
        /// </summary>
        [DataMember(Name = "M", EmitDefaultValue = false)]
        public int TotalLiveBorn { get; set; }

        [DataMember(Name = "N", EmitDefaultValue = false)]
        public int TotalDead { get; set; }

        [DataMember(Name = "O", EmitDefaultValue = false)]
        public DateTime? WeaningDate { get; set; }

        [DataMember(Name = "P", EmitDefaultValue = false)]
        public int? WeaningAge { get; set; }

        [DataMember(Name = "Q", EmitDefaultValue = false)]
        public int PigletMortalityNumber { get; set; }

        [DataMember(Name = "R", EmitDefaultValue = false)]
        public Guid? PigletMortalityId { get; set; }

        [DataMember(Name = "S", EmitDefaultValue = false)]
        public string PigletMortalityCause { get; set; }

        [DataMember(Name = "T", EmitDefaultValue = false)]
        public DateTime?  PigletMortalityDate { get; set; }

        [DataMember(Name = "U", EmitDefaultValue = false)]
        public int? PigletMortalityAge { get; set; }

        [DataMember(Name = "V", EmitDefaultValue = false)]
        public decimal? PigletMortalityWeight { get; set; }

        [DataMember(Name = "W", EmitDefaultValue = false)]
        public Guid? FarrowingLocalizationId { get; set; }

        [DataMember(Name = "X", EmitDefaultValue = false)]
        public Guid? WeaningLocalizationId { get; set; }
    }
}
