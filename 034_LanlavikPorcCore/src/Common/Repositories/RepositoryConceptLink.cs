/*
 * Serializable link from a repository concept key to the repository that holds it, with a lock
 * flag; the key is nullable.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Common.Repositories
{
    [DataContract]
    public class RepositoryConceptLink
    {
        [DataMember, Key]
        public RepositoryConceptEntityKey? Key { get; set; }

        [DataMember]
        public Guid RepositoryId { get; set; }

        [DataMember]
        public bool IsLocked { get; set; }
    }
}
