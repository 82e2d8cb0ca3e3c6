/*
 * Gathers the criteria for choosing production units in collective period results. It holds text
 * fields for farm group, farm, site numbers, postal code and city, lists of farm activities and
 * specializations, user identifiers, and an optional list of allowed production unit identifiers.
 */
using System;
using System.Runtime.Serialization;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Porc.Core.Company;
using System.Collections.Generic;

namespace Lanlavik.Porc.Core.Breeding.Results.CollectivePeriodResults
{
    [DataContract]
    public class CollectivePeriodResultProductionUnitParams
    {
        [DataMember]
        public String FarmGroupName { get; set; }
        [DataMember]
        public String FarmName { get; set; }
        [DataMember]
        public String MainSiteNumber { get; set; }
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet UIEntities")]
        public List<FarmActivity> FarmActivities { get; set; }
        [DataMember]
        public String SiteNumber { get; set; }
        [DataMember]
        public String SitePostalCode { get; set; }
        [DataMember]
        public String SiteCityName { get; set; }
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet UIEntities")]
        public List<ProductionUnitSpecialization> Specializations { get; set; }
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet UIEntities")]
        public List<Guid> UserIds { get; set; }
        /// <summary>
        /// Unlike the other lists, this one starts as null, so readers must test for null before
        /// enumerating it, and null stays distinct from an empty list.
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet UIEntities")]
        public List<Guid> AllowedProductionUnitIds { get; set; }
        /// <summary>
        /// FarmActivities, Specializations and UserIds start empty so callers can add to them
        /// directly, while every text field starts null.
        /// </summary>
        public CollectivePeriodResultProductionUnitParams()
        {
            this.FarmActivities = new List<FarmActivity>();
            this.Specializations = new List<ProductionUnitSpecialization>();
            this.UserIds = new List<Guid>();
            this.AllowedProductionUnitIds = null;
        }
    }
}
