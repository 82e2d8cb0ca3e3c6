/*
 * Value-type key for cross-breed records, matching on production unit, father code and mother
 * code.
 */
using System;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings.Readers
{
    [DataContract]
    public struct ImportBreedingCrossBreedIndex
    {
        [DataMember]
        public Guid ProductionUnitId { get; set; }

        [DataMember]
        public string FatherCode { get; set; }

        [DataMember]
        public string MotherCode { get; set; }

        /// <summary>
        /// XORs the three hashes, so swapping the father and mother codes gives the same hash,
        /// though Equals still separates them. Both codes must be non-null, or GetHashCode throws,
        /// as it does for a default instance.
        /// </summary>
        public override int GetHashCode()
        {
            return ProductionUnitId.GetHashCode() ^ FatherCode.GetHashCode() ^ MotherCode.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (obj == null || (obj is ImportBreedingCrossBreedIndex) == false)
                return false;

            ImportBreedingCrossBreedIndex crossBreedIndex = (ImportBreedingCrossBreedIndex)obj;
            // string.Equals compares ordinally and case-sensitively, so codes differing only in
            // case are different keys.
            return GuidHelper.IsEqual(crossBreedIndex.ProductionUnitId, ProductionUnitId)
                && crossBreedIndex.FatherCode.Equals(FatherCode)
                && crossBreedIndex.MotherCode.Equals(MotherCode);
        }
    }
}
