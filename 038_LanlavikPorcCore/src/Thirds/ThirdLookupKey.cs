/*
 * Cache key for a third party, made of its Guid, a repository concept key and a flag telling
 * whether the source is a repository. Equality and hashing read all three fields, so the struct
 * can serve as a dictionary or cache key.
 */
using System;
using System.Runtime.Serialization;

using Lanlavik.Porc.Core.Common.Repositories;

namespace Lanlavik.Porc.Core.Thirds
{
    /// <summary>
    /// Représente la clef d'un tiers lors d'un WCF avec cache
    /// </summary>
    [DataContract]
    public struct ThirdLookupKey
    {
        /// <summary>
        /// Identifiant du tiers
        /// </summary>
        [DataMember]
        public Guid ThirdId { get; set; }

        /// <summary>
        /// Clef du référentiel
        /// </summary>
        [DataMember]
        public RepositoryConceptEntityKey RepositoryConceptKey { get; set; }

        /// <summary>
        /// Est-ce une source de type référentiel ?
        /// </summary>
        [DataMember]
        public bool IsRepositorySource { get; set; }

        public static bool operator ==(ThirdLookupKey a, ThirdLookupKey b)
        {
            // Passing the structs to Equals(object) boxes b, and != just negates this result.
            return a.Equals(b);
        }

        public static bool operator !=(ThirdLookupKey a, ThirdLookupKey b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            // Null or any other type is never equal to this key.
            if (obj == null || !(obj is ThirdLookupKey))
            {
                return false;
            }

            var key = (ThirdLookupKey)obj;
            return key.ThirdId.IsEqual(this.ThirdId)
                   && key.RepositoryConceptKey == this.RepositoryConceptKey
                   && key.IsRepositorySource == this.IsRepositorySource;
        }

        public override int GetHashCode()
        {
            // The three field hashes are combined with XOR. The flag hashes to 1 when true and 0
            // when false, so it only flips the lowest bit.
            return this.ThirdId.GetHashCode()
                 ^ this.RepositoryConceptKey.GetHashCode()
                 ^ this.IsRepositorySource.GetHashCode();
        }
    }
}
