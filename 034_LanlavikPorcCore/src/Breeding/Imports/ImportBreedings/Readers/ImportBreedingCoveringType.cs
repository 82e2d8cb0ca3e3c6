/*
 * Covering type read for import: farm, code, name and Id, like a breed, plus a BoarOrigin value.
 */
using Lanlavik.Data;
using System;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings.Readers
{
    /// <summary>
    /// Structure ImportTypeSaillie
    /// </summary>
    [DataContract]
    public class ImportBreedingCoveringType
    {
        [DataMember]
        public Guid FarmId { get; set; }

        [DataMember]
        public string Code { get; set; }

        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Nullable, so a covering type can carry no BoarOrigin value at all.
        /// </summary>
        [DataMember]
        public int? BoarOrigin { get; set; }
    }
}
