/*
 * Carries the criteria for a query over breeder health treatment log entries as a WCF data
 * contract: a production unit id, an optional date range, two flags, a register number and a set
 * of id and enum lists whose element types line up with fields of LogBreederHealthTreatment. The
 * constructor gives every list an empty instance, so a filter built in code can take items
 * straight away. LogBreederHealthTreatmentLoaded returns this filter beside a list of
 * LogBreederHealthTreatment rows.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Common.Modules;

namespace Lanlavik.Porc.Core.Health.Logs.BreederHealthTreatments
{
    /// <summary>
    /// Only members marked DataMember take part in DataContractSerializer output, and every
    /// property here is marked, so all of them cross the wire.
    /// </summary>
    [DataContract]
    public class FilterLogBreederHealthTreatment : IProductionUnit
    {
        [DataMember]
        public System.Guid ProductionUnitId { get; set; }

        [DataMember]
        public System.Nullable<System.DateTime> DateFrom { get; set; }

        [DataMember]
        public System.Nullable<System.DateTime> DateTo { get; set; }

        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public System.Collections.Generic.List<System.Guid> HealthReasonIds { get; set; }

        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public System.Collections.Generic.List<TreatmentKind> TreatmentKinds { get; set; }

        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public System.Collections.Generic.List<TreatmentNature> TreatmentNatures { get; set; }

        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public System.Collections.Generic.List<System.Guid> VeterinaryProductIds { get; set; }

        [DataMember]
        public string RegisterNo { get; set; }

        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public System.Collections.Generic.List<Sex> Sexes { get; set; }

        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public System.Collections.Generic.List<System.Guid> BatchIds { get; set; }

        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public System.Collections.Generic.List<System.Guid> SowsGroupIds { get; set; }

        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public System.Collections.Generic.List<System.Guid> LocalizationIds { get; set; }

        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public System.Collections.Generic.List<string> TherapeuticClasseIds { get; set; }

        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public System.Collections.Generic.List<string> HealthReasonFamilyIds { get; set; }

        [DataMember]
        public bool OnlyWithoutHealthReasonFamily { get; set; }

        [DataMember]
        public System.Nullable<bool> ToCull { get; set; }

        /// <summary>
        /// Runs when the filter is created with new; DataContractSerializer does not call
        /// constructors when it deserializes, so a list missing from an incoming message comes back
        /// null rather than empty.
        /// </summary>
        public FilterLogBreederHealthTreatment()
        {
            HealthReasonIds = new System.Collections.Generic.List<System.Guid>();
            TreatmentKinds = new System.Collections.Generic.List<TreatmentKind>();
            TreatmentNatures = new System.Collections.Generic.List<TreatmentNature>();
            VeterinaryProductIds = new System.Collections.Generic.List<System.Guid>();
            Sexes = new System.Collections.Generic.List<Breeding.Sex>();
            BatchIds = new System.Collections.Generic.List<System.Guid>();
            SowsGroupIds = new System.Collections.Generic.List<System.Guid>();
            LocalizationIds = new System.Collections.Generic.List<System.Guid>();
            TherapeuticClasseIds = new System.Collections.Generic.List<string>();
            HealthReasonFamilyIds = new System.Collections.Generic.List<string>();
        }
    }
}
