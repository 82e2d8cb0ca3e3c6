/*
 * Describes one body condition record: identity numbers, the last event's kind, nature, date and
 * parity, and entry and output data. It also holds the dates and locations of covering, farrowing
 * and weaning, three career criteria and the list of measured values. The key pairs a breeder with
 * a parity, so records are identified by both together. Every property is a data member, so all of
 * them are serialized.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.Data;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions
{
    [DataContract]
    public class BodyConditionDetail
    {
        /// <summary>
        /// The key object is the only identifying member, and ProductionUnitId and the identity
        /// numbers below are not part of it.
        /// </summary>
        [DataMember, Key]
        public BodyConditionDetailKey BodyConditionDetailKey { get; set; }
        [DataMember]
        public Guid ProductionUnitId { get; set; }
        [DataMember]
        public String RegisterNo { get; set; }
        [DataMember]
        public String AdditionalNo { get; set; }
        [DataMember]
        public String EarTagNo { get; set; }
        [DataMember]
        public String SpecificNo { get; set; }
        [DataMember]
        public Guid? BreedId { get; set; }
        [DataMember]
        public Guid? BatchId { get; set; }
        [DataMember]
        public BreedingEventKind LastEventKind { get; set; }
        [DataMember]
        public BreedingEventNature LastEventNature { get; set; }
        [DataMember]
        public DateTime LastEventDate { get; set; }
        [DataMember]
        public int? LastEventParity { get; set; }
        [DataMember]
        public Guid? LocalizationId { get; set; }
        [DataMember]
        public Boolean ToCull { get; set; }
        [DataMember]
        public DateTime EntryDate { get; set; }
        /// <summary>
        /// This is a plain int, unlike LastEventParity and BodyConditionBreeder.EntryParity, so it
        /// cannot hold a missing value and defaults to zero.
        /// </summary>
        [DataMember]
        public int EntryParity { get; set; }
        /// <summary>
        /// The flag is stored apart from CoveringDate, and nothing in this type ties the two
        /// together.
        /// </summary>
        [DataMember]
        public bool HasCovering { get; set; }
        [DataMember]
        public DateTime? OutputDate { get; set; }
        [DataMember]
        public BreedingEventNature? OutputNature { get; set; }
        [DataMember]
        public DateTime? CoveringDate { get; set; }
        [DataMember]
        public Guid? CoveringLocalizationId { get; set; }
        [DataMember]
        public DateTime? FarrowingDate { get; set; }
        [DataMember]
        public Guid? FarrowingLocalizationId { get; set; }
        [DataMember]
        public DateTime? WeaningDate { get; set; }
        [DataMember]
        public Guid? WeaningLocalizationId { get; set; }
        [DataMember]
        public decimal? NextFertilityRate { get; set; }
        [DataMember]
        public SowCareerResultSemiElaboratedCriterion ParitySemiElaboratedCriterion { get; set; }
        [DataMember]
        public SowCareerResultSemiElaboratedCriterion NextParitySemiElaboratedCriterion { get; set; }
        [DataMember]
        public SowCareerResultSemiElaboratedCriterion CareerSemiElaboratedCriterion { get; set; }
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<BodyConditionValue> Values { get; set; }

        /// <summary>
        /// Only Values is created here; the key and the three criterion members stay unset until
        /// assigned.
        /// </summary>
        public BodyConditionDetail()
        {
            this.Values = new List<BodyConditionValue>();
        }
    }
}
