/*
 * Holds the criteria for selecting sows in a fertility analysis, starting with production units.
 * It offers a period choice (end date, number of periods, standard or customized duration) and a
 * batch choice (last batches with an event, or explicit batch ids). It also holds group, breed,
 * covering type, birth, location, operator, origin and remark lists, one covering boar and a
 * parity comparison. Under the data contract only DataMember members are serialized, and here that
 * is every property.
 */
#region Usings

using System;
using System.Collections.Generic;
using Lanlavik.Data.AdvancedFilter;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Remarks;
using System.Runtime.Serialization;
using System.Diagnostics.CodeAnalysis;

#endregion

namespace Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses
{
    [DataContract]
    [KnownType(typeof(RemarkBooleanListValue))]
    public class FilterSowFertilityAnalysis
    {
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Guid> ProductionUnitIds { get; set; }
        /// <summary>
        /// The constructor sets this to true, so a new filter has period selection on, while
        /// IsLastBatchSelected and IsBatchSelected start false.
        /// </summary>
        [DataMember]
        public Boolean IsPeriodSelected { get; set; }
        [DataMember]
        public DateTime? PeriodEndDate { get; set; }
        [DataMember]
        public Int32? PeriodNumber { get; set; }
        /// <summary>
        /// The standard duration and CustomizedPeriodDuration are separate nullable members, so a
        /// filter can carry either, both or neither.
        /// </summary>
        [DataMember]
        public FertilityAnalysisPeriodDuration? PeriodDuration { get; set; }
        [DataMember]
        public Int32? CustomizedPeriodDuration { get; set; }
        [DataMember]
        public Boolean IsLastBatchSelected { get; set; }
        [DataMember]
        public Int32? BatchesNumber { get; set; }
        /// <summary>
        /// Événement des lots
        /// </summary>
        [DataMember]
        public BatchesFertilityAnalisysEvent? BatchesEvent { get; set; }        
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<Guid> BatchIds { get; set; }
        [DataMember]
        public Boolean IsBatchSelected { get; set; }
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        [DataMember]
        public List<Guid> SowsGroupIds { get; set; }
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        [DataMember]
        public List<Guid> BreedIds { get; set; }
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        [DataMember]
        public List<Guid> CoveringTypeIds { get; set; }
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        [DataMember]
        public List<Guid> BirthThirdIds{ get; set; }
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        [DataMember]
        public List<Guid> LocalizationIds { get; set; }
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        [DataMember]
        public List<Guid> OperatorThirdIds { get; set; }
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        [DataMember]
        public List<FilterElement> Remarks { get; set; }
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        [DataMember]
        public List<Guid> OriginThirdIds{ get; set; }
        [DataMember]
        public Guid? CoveringBoarId { get; set; }
        /// <summary>
        /// OperatorParity, Parity and ParityMax are each nullable and set independently, so any of
        /// them may be missing.
        /// </summary>
        [DataMember]
        public CompareOperator? OperatorParity { get; set; }
        [DataMember]
        public Int32? Parity { get; set; }
        [DataMember]
        public Int32? ParityMax { get; set; }

        /// <summary>
        /// Every list starts empty rather than null, so code can add to any of them at once;
        /// CoveringBoarId and the other nullable fields start null. Deserialization through the
        /// data contract serializer skips this constructor, so IsPeriodSelected then comes only
        /// from the payload.
        /// </summary>
        public FilterSowFertilityAnalysis()
        {
            this.ProductionUnitIds = new List<Guid>();        
            IsPeriodSelected = true;
            this.BatchIds = new List<Guid>();

            this.SowsGroupIds = new List<Guid>();
            this.BreedIds = new List<Guid>();
            this.CoveringTypeIds = new List<Guid>();
            this.BirthThirdIds = new List<Guid>();
            this.LocalizationIds = new List<Guid>();
            this.OperatorThirdIds = new List<Guid>();
            this.Remarks = new List<FilterElement>();
            this.OriginThirdIds = new List<Guid>();
        }
    }
}
