/*
 * Carries the criteria of a production-unit filter as a plain data contract with no logic. Every
 * property is marked DataMember, so DataContractSerializer writes and reads all of them. The lists
 * have no initializer and start out null, so a consumer must handle null lists as well as empty
 * ones.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Administration.SelectFilterProductionUnit
{
    /// <summary>
    /// Entité de la vue <see cref="UIProductionUnitFilterView"/> (écrite d'après les propriétés que la vue déclare).
    /// </summary>
    [DataContract]
    public class UIProductionUnitFilter
    {
        [DataMember]
        public string FarmGroupName { get; set; }

        [DataMember]
        public List<System.Guid> FarmIds { get; set; }

        [DataMember]
        public string FarmName { get; set; }

        [DataMember]
        public string MainProductionUnitName { get; set; }

        [DataMember]
        public string ProductionUnitPostalCode { get; set; }

        [DataMember]
        public List<string> ProductionUnitCityNames { get; set; }

        /// <summary>
        /// Nullable, so besides true and false this criterion can also carry no value at all.
        /// </summary>
        [DataMember]
        public bool? ProductionUnitPropertyType { get; set; }

        [DataMember]
        public bool? ProductionUnitExternalType { get; set; }

        [DataMember]
        public string ProductionUnitSiteNumber { get; set; }

        [DataMember]
        public List<Lanlavik.Porc.Core.Company.ProductionUnitActivity> ProductionUnitActivities { get; set; }

        [DataMember]
        public System.Nullable<System.Guid> UserId { get; set; }

        [DataMember]
        public System.Nullable<bool> IsUnaffectedSite { get; set; }
    }
}
