/*
 * A data-contract-serializable pairing of a production unit id with a sow id. Two instances
 * compare equal by both ids together, so the pair can serve as a composite key.
 */
using System;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Genetic.Logs.Tattooings
{
    [DataContract]
    public struct LogTattooingProductionUnitSow
    {
        [DataMember]
        public Guid ProductionUnitId { get; set; }

        [DataMember]
        public Guid SowId { get; set; }


        /// <summary>
        /// XORs the two id hashes. Swapping the ids gives the same hash, and equal pairs always
        /// hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ProductionUnitId.GetHashCode() ^ this.SowId.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            // ValueType.Equals compares both Guid fields, and both operators below delegate here.
            return base.Equals(obj);
        }

        public static bool operator ==(LogTattooingProductionUnitSow guid1, LogTattooingProductionUnitSow guid2)
        {
            return guid1.Equals(guid2);
        }

        public static bool operator !=(LogTattooingProductionUnitSow guid1, LogTattooingProductionUnitSow guid2)
        {
            return !guid1.Equals(guid2);
        }
    }
}
