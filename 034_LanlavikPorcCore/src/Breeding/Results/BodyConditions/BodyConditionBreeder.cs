/*
 * Carries one breeder's identity numbers, breed, sex, birth, entry and output dates, entry parity,
 * location and cull flag in a plain class without a DataContract attribute.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.Porc.Core.Common;

namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions
{
    public class BodyConditionBreeder
    {
        public Guid ProductionUnitId { get; set; }
        public Guid Id { get; set; }
        public DateTime BirthDate { get; set; }
        [DataMember]
        public String AdditionalNo { get; set; }
        [DataMember]
        public String RegisterNo { get; set; }
        [DataMember]
        public String EarTagNo { get; set; }
        [DataMember]
        public String SpecificNo { get; set; }
        [DataMember]
        public Guid? BreedId { get; set; }
        public Sex Sex { get; set; }
        public DateTime EntryDate { get; set; }
        /// <summary>
        /// This is nullable here, while BodyConditionDetail declares EntryParity as a plain int, so
        /// copying one into the other needs a value for null.
        /// </summary>
        public Int32? EntryParity { get; set; }
        public DateTime? OutputDate { get; set; }
        public BreedingEventNature? OutputNature { get; set; }
        public Guid? LocalizationId { get; set; }
        public Boolean ToCull { get; set; }
    }
}
