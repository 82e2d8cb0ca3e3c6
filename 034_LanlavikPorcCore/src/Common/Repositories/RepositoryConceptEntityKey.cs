/*
 * Identifies an entity by the pair of its own Guid and its repository's Guid. Equality and hashing
 * use both parts, and sorting orders keys by repository first and then by entity id.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Common.Repositories
{
    [DataContract]
    [SuppressMessage("Microsoft.Design", "CA1036:OverrideMethodsOnComparableTypes", Justification = "Pas de surcharge de < et > car pas de sens dans le contexte")]
    public struct RepositoryConceptEntityKey : IComparable
    {
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public Guid RepositoryId { get; set; }

        public static bool operator ==(RepositoryConceptEntityKey a, RepositoryConceptEntityKey b)
        {
            return a.Equals(b);
        }

        public static bool operator !=(RepositoryConceptEntityKey a, RepositoryConceptEntityKey b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            // Null or any other type is never equal.
            if (obj == null || !(obj is RepositoryConceptEntityKey))
                return false;
            RepositoryConceptEntityKey repositoryConceptEntityKey = (RepositoryConceptEntityKey)obj;
            // Keys are equal only when both Guids match under GuidHelper.IsEqual.
            return GuidHelper.IsEqual(repositoryConceptEntityKey.Id, Id) && GuidHelper.IsEqual(repositoryConceptEntityKey.RepositoryId, RepositoryId);
        }

        public override int GetHashCode()
        {
            // XOR ignores order, so swapping Id and RepositoryId yields the same hash.
            return Id.GetHashCode() ^ RepositoryId.GetHashCode();
        }

        public int CompareTo(object obj)
        {
            // The argument must be a boxed key; anything else makes the unboxing cast throw.
            RepositoryConceptEntityKey repositoryConceptEntityKey = (RepositoryConceptEntityKey)obj;

            // Repository decides first; Id only breaks ties within the same repository.
            int result = RepositoryId.CompareTo(repositoryConceptEntityKey.RepositoryId);

            if (result != 0)
                return result;

            result = Id.CompareTo(repositoryConceptEntityKey.Id);

            return result;
        }
    }
}
