/*
 * Describes a production unit for collective period results: site numbers, name, address,
 * activities and optional specialization. It also records the farm and optional farm group it
 * belongs to, with their numbers, activity and address. Two optional dates, the latest observation
 * and the last weaning, match the members of CollectivePeriodResultLastEvents by name and type.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Thirds;
using System.Collections.Generic;

namespace Lanlavik.Porc.Core.Breeding.Results.CollectivePeriodResults
{
    [DataContract]
    public class CollectivePeriodResultProductionUnit
    {
        /// <summary>
        /// The DataMember gives no Name, so the serialized member name is this exact spelling,
        /// ProductionInitId.
        /// </summary>
        [DataMember, Key]
        public Guid ProductionInitId { get; set; }
        [DataMember]
        public String SiteNumber { get; set; }
        [DataMember]
        public String MainSiteNumber { get; set; }
        [DataMember]
        public String SiteName { get; set; }
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<ProductionUnitActivity> ProductionUnitActivities { get; set; }

        [DataMember]
        public ProductionUnitSpecialization? ProductionUnitSpecialization { get; set; }
        [DataMember]
        public PostalAddress SiteAddress { get; set; }

        [DataMember]
        public Guid FarmId { get; set; }
        [DataMember]
        public String FarmName { get; set; }
        
        [DataMember]
        public Guid? FarmGroupId { get; set; }
        [DataMember]
        public String FarmGroupName { get; set; }
        [DataMember]
        public FarmActivity? FarmActivity { get; set; }
        [DataMember]
        public String MemberNumber { get; set; }
        [DataMember]
        public String CompanyNumber { get; set; }
        [DataMember]
        public PostalAddress FarmAddress { get; set; }

        [DataMember]
        public DateTime? ObservationDateMax { get; set; }
        [DataMember]
        public DateTime? LastWeaningDate { get; set; }

        /// <summary>
        /// Only the activity list is created here; SiteAddress and FarmAddress remain unset until
        /// assigned.
        /// </summary>
        public CollectivePeriodResultProductionUnit()
        {
            this.ProductionUnitActivities = new List<ProductionUnitActivity>();
        }
    }
}
