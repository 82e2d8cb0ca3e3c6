/*
 * Breed record read for import, holding the farm's Guid, the breed's code and name, and its own
 * Guid Id.
 */
using Lanlavik.Data;
using System;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings.Readers
{
    /// <summary>
    /// Structure ImportRace
    /// </summary>
    [DataContract]
    public class ImportBreedingBreed
    {
        [DataMember]
        public Guid FarmId { get; set; }

        [DataMember]
        public string Code { get; set; }

        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public string Name { get; set; }
    }
}
