/*
 * Defines a value key that pairs a mortality Guid with a group string, so the two can be compared
 * or hashed as one unit.
 */
using System;

namespace Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses
{
    public struct PigletMortalityKeyGraph
    {
        public Guid PigletMortalityId { get; set; }
        public string Group { get; set; }
        
        public override int GetHashCode()
        {
            // A null Group adds 0 to the XOR, so such a key hashes the same as its Guid alone.
            return this.PigletMortalityId.GetHashCode() ^ (Group == null ? 0 : Group.GetHashCode());
        }

        public override bool Equals(object obj)
        {
            // ValueType.Equals compares both fields, so the == and != operators below also do.
            return base.Equals(obj);
        }

        public static bool operator ==(PigletMortalityKeyGraph pigletMortalityKeyGraph1, PigletMortalityKeyGraph pigletMortalityKeyGraph2)
        {
            return pigletMortalityKeyGraph1.Equals(pigletMortalityKeyGraph2);  
        }

        public static bool operator !=(PigletMortalityKeyGraph pigletMortalityKeyGraph1, PigletMortalityKeyGraph pigletMortalityKeyGraph2)
        {
            return !pigletMortalityKeyGraph1.Equals(pigletMortalityKeyGraph2);  
        }
    }
}
