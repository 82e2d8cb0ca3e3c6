/*
 * Data-contract view of a production unit for export, keyed by Id, with site number, unit and farm
 * names, address and last export date.
 */
using Lanlavik.Data;
using System;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.Exports
{
    /// <summary>
    /// Caméléon bande de production
    /// </summary>
    [DataContract()]
    public class ExportBreedingProductionUnit
    {
        [DataMember]
        [Key]
        public Guid Id { get; set; }

        [DataMember]
        public string SiteNumber { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string FarmName { get; set; }

        /// <summary>
        /// Nullable, so a unit can be listed without any previous export date.
        /// </summary>
        [DataMember]
        public DateTime? LastExportDate { get; set; }

        [DataMember]
        public string Address { get; set; }

        [DataMember]
        public string CityName { get; set; }

        [DataMember]
        public string PostalCode { get; set; }
    }
}
