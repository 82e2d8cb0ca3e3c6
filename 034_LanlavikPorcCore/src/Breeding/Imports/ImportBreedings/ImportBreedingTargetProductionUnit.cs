using Lanlavik.Data;
using System;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings
{
    /// <summary>
    /// This is a production unit the imported data can be written into.
    /// </summary>
    [DataContract]
    public class ImportBreedingTargetProductionUnit
    {
        /// <summary>
        /// Identifiant unité de production
        /// </summary>
        [DataMember, Key]
        public Guid ProductionUnitId { get; set; }

        /// <summary>
        /// Nom de l'unité de production
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// No d'engraissement
        /// </summary>
        [DataMember]
        public string SiteNumber { get; set; }

        /// <summary>
        /// Identifiant du site de production
        /// </summary>
        [DataMember]
        public Guid FarmId { get; set; }

        /// <summary>
        /// Nom du site de production
        /// </summary>
        [DataMember]
        public string FarmName { get; set; }

        /// <summary>
        /// Unité principale
        /// </summary>
        [DataMember]
        public bool IsMain { get; set; }
    }
}
