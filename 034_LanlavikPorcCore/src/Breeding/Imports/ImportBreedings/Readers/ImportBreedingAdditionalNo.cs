/*
 * Record pairing an AdditionalNo with an animal code and a Sex for one farm;
 * ImportBreedingReadData stores these in AdditionalNos.
 */
using System;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings.Readers
{
    [DataContract]
    public class ImportBreedingAdditionalNo
    {
        [DataMember]
        public Guid FarmId { get; set; }

        [DataMember]
        public string AdditionalNo { get; set; }

        [DataMember]
        public string CodeAnimal { get; set; }

        [DataMember]
        public Sex Sex { get; set; }
    }
}
