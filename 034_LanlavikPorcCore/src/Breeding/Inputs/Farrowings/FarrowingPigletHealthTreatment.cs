/*
 * Serializable record of one piglet health treatment, keyed by Id and holding a piglet number and
 * a treatment date.
 */
using Lanlavik.Data;
using System;
using System.Runtime.Serialization;
namespace Lanlavik.Porc.Core.Breeding.Inputs.Farrowings
{
    [DataContract]
    public class FarrowingPigletHealthTreatment
    {
        [DataMember]
        [Key]
        public Guid Id { get; set; }
        [DataMember]
        public int PigletNumber { get; set; }
        [DataMember]
        public DateTime TreatmentDate { get; set; }
    }
}
