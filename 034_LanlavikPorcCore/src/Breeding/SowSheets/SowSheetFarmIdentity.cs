/*
 * Identity data of a sow on its farm sheet: the numbers, breed, birth data, parents, career
 * remarks and status flags. Parents are referred to by their additional numbers rather than by
 * identifiers.
 */
namespace Lanlavik.Porc.Core.Breeding.SowSheets
{
    using Lanlavik.Data;
    using Lanlavik.Porc.Core.Common.Remarks;
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    public class SowSheetFarmIdentity
    {
        /// <summary>
        /// Key of this contract, so the additional number identifies the record rather than a Guid.
        /// </summary>
        [DataMember]
        [Key]
        public string AdditionalNo { get; set; }

        [DataMember]
        public string OriginNo { get; set; } = null;

        [DataMember]
        public string SpecificNo { get; set; } = null;

        [DataMember]
        public Guid? BreedId { get; set; } = null;

        [DataMember]
        public DateTime? BirthDate { get; set; } = null;

        [DataMember]
        public Guid? BirthThirdId { get; set; } = null;

        /// <summary>
        /// Holds the parent's additional number, the same kind of value as this record's key.
        /// </summary>
        [DataMember]
        public string FatherAdditionalNo { get; set; } = null;

        [DataMember]
        public string MotherAdditionalNo { get; set; } = null;

        [DataMember]
        public RemarkValues CareerRemarks { get; set; } = null;

        /// <summary>
        /// Status flags start false, so a fresh instance claims no culling, no valid career and no
        /// tattooing until set.
        /// </summary>
        [DataMember]
        public bool ToCull { get; set; } = false;

        [DataMember]
        public bool IsValidCareer { get; set; } = false;

        [DataMember]
        public int? TeatsNumber { get; set; } = null;

        // TATOUAGES

        [DataMember]
        public bool ExistTattooing { get; set; } = false;

        [DataMember]
        public bool OnlyOneTattooedAndInFarm { get; set; } = false;
    }
}
