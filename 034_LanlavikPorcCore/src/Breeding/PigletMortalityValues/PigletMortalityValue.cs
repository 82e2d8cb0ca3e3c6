/*
 * Data contract for one piglet mortality record: an identifier, an optional parent link, a date, a
 * count and a weight. Every member is written under a one-letter name. Because EmitDefaultValue is
 * false, a member that is null or default is left out of the output and reads back as that
 * default.
 */
namespace Lanlavik.Porc.Core.Breeding.PigletMortalityValues
{
    using Lanlavik.Data;
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    public class PigletMortalityValue
    {
        /*===========================================================================*/
        #region propriétés ...

        [DataMember(Name = "A", EmitDefaultValue = false)]
        [Key()]
        public Guid Id { get; set; }

        [DataMember(Name = "B", EmitDefaultValue = false)]
        public Guid? PigletMortalityId { get; set; }

        [DataMember(Name = "C", EmitDefaultValue = false)]
        public DateTime? Date { get; set; }

        /// <summary>
        /// Nullable, so an unrecorded count stays distinct from zero and is not written when null.
        /// </summary>
        [DataMember(Name = "D", EmitDefaultValue = false)]
        public int? Number { get; set; }

        [DataMember(Name = "E", EmitDefaultValue = false)]
        public decimal? Weight { get; set; }

        #endregion
    }
}
