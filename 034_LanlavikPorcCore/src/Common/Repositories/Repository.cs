/*
 * Serializable summary of a repository, keyed by Id, with its version, name, editor identifier,
 * kind, link-lock and lookup flags and default code.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Common.Repositories
{
    /// <summary>
    /// Référentiel
    /// </summary>
    [DataContract]
    public class Repository
    {
        [Key, DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public int Version { get; set; }

        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// EditorId is an int, matching RepositoryEditor.Id, whereas ImportRepositoryEditor uses a
        /// short.
        /// </summary>
        [DataMember]
        public int EditorId { get; set; }

        [DataMember]
        public RepositoryKind Kind { get; set; }

        [DataMember]
        public bool IsLinkLocked { get; set; }

        [DataMember]
        public bool ShowInLookup { get; set; }

        [DataMember]
        public string DefaultCode { get; set; }
    }
}
