using System;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Thirds
{
    /// <summary>
    /// Représente la clef d'une source de tiers lors d'un WCF avec cache
    /// </summary>
    [DataContract]
    public struct ThirdSourceKey
    {
        /// <summary>
        /// Identifiant de l'exploitation
        /// </summary>
        [DataMember]
        public Guid FarmId { get; set; }

        /// <summary>
        /// Identifiant du référentiel
        /// </summary>
        [DataMember]
        public Guid RepositoryId { get; set; }

        /// <summary>
        /// Est-ce une source de type référentiel ?
        /// </summary>
        [DataMember]
        public bool IsRepositorySource { get; set; }

        /// <summary>
        /// Delegates to Equals so the operators and cache lookups agree.
        /// </summary>
        public static bool operator ==(ThirdSourceKey a, ThirdSourceKey b)
        {
            return a.Equals(b);
        }

        public static bool operator !=(ThirdSourceKey a, ThirdSourceKey b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            if (obj == null || !(obj is ThirdSourceKey))
            {
                return false;
            }

            var key = (ThirdSourceKey)obj;
            return key.FarmId.IsEqual(this.FarmId)
                   && key.RepositoryId.IsEqual(this.RepositoryId)
                   && key.IsRepositorySource == this.IsRepositorySource;
        }

        public override int GetHashCode()
        {
            // Only the identifier matching the source kind feeds the hash. A repository source
            // ignores FarmId, and a farm source ignores RepositoryId. Equals still compares both,
            // so keys differing only in the ignored identifier share a hash but remain distinct.
            if (this.IsRepositorySource)
            {
                return this.RepositoryId.GetHashCode()
                       ^ this.IsRepositorySource.GetHashCode();
            }

            return this.FarmId.GetHashCode()
                   ^ this.IsRepositorySource.GetHashCode();
        }
    }
}
