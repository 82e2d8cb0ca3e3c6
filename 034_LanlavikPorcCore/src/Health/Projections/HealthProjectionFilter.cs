/*
 * Gathers the criteria for a health projection: production unit, protocol populations, vaccine
 * flags, protocol and product ids, sow group ids with an optional comparison operator, breeder and
 * treatment locations, treatment batches, exclusion flags, and entry and treatment date ranges.
 * Unlike the log filter it has no DataContract attributes. Its constructor gives every list an
 * empty instance.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System;
using Lanlavik.Porc.Core.Health.Lists;
using Lanlavik.Porc.Core.Common;

namespace Lanlavik.Porc.Core.Health.Projections
{
    public class HealthProjectionFilter
    {
        public Guid ProductionUnitId { get; set; }

        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<HealthProtocolPopulation> Populations { get; set; }

        /// <summary>
        /// IsVaccine and IsNotVaccine are two separate flags, so both, either or neither can be
        /// set.
        /// </summary>
        public bool IsVaccine { get; set; }

        public bool IsNotVaccine { get; set; }

        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<Guid> ProtocolIds { get; set; }

        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<Guid> VeterinaryProductIds { get; set; }

        /// <summary>
        /// Nullable, so it can be left unset; its CompareOperator type comes from
        /// Lanlavik.Porc.Core.Common.
        /// </summary>
        public CompareOperator? SowsGroupOperator { get; set; }

        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<Guid> SowsGroupIds { get; set; }

        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Guid> BreederLocalizationIds { get; set; }

        public bool IsExcludedToCull { get; set; }

        /// <summary>
        /// The four date bounds are non-nullable DateTime, so any left unset hold
        /// DateTime.MinValue.
        /// </summary>
        public System.DateTime EntryDateFrom { get; set; }

        public System.DateTime EntryDateTo { get; set; }

        public System.DateTime TreatmentDateFrom { get; set; }

        public System.DateTime TreatmentDateTo { get; set; }

        /// <summary>
        /// A second location list, kept apart from BreederLocalizationIds.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Guid> TreatmentLocalizationIds { get; set; }

        public bool IsExcludedTreated { get; set; }

        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<Guid> TreatmentBatchIds { get; set; }

        /// <summary>
        /// Only the lists are set here; the bools default to false and SowsGroupOperator to null.
        /// </summary>
        public HealthProjectionFilter()
        {
            TreatmentBatchIds = new List<Guid>();
            VeterinaryProductIds = new List<Guid>();
            ProtocolIds = new List<Guid>();
            Populations = new List<HealthProtocolPopulation>();
            SowsGroupIds = new List<Guid>();
            BreederLocalizationIds = new List<Guid>();
            TreatmentLocalizationIds = new List<Guid>();
        }
    }
}
