namespace Lanlavik.Porc.Core.Breeding.Lists
{
    using System;
    using System.Runtime.Serialization;
    using Lanlavik.Data;
    using Lanlavik.Porc.Core.Common.Repositories;

    /// <summary>
    /// Entité représentant un type de monte
    /// </summary>
    [DataContract]
    public class CoveringType
    {
        /// <summary>
        /// Gets or sets la clé du type monte
        /// </summary>
        [DataMember]
        [KeyAttribute]
        public Guid Id { get; set; }

        /// <summary>
        /// Gets or sets le code du type monte
        /// </summary>
        [DataMember]
        public string Code { get; set; }

        /// <summary>
        /// Gets or sets le nom du type monte
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets l'origine verrat du type monte
        /// </summary>
        [DataMember]
        public CoveringTypeBoarOrigin BoarOrigin { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether le type monte est visible.
        /// </summary>
        [DataMember]
        public bool Visible { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether le type monte est utilisé.
        /// </summary>
        [DataMember]
        public bool IsUsed { get; set; }

        /// <summary>
        /// Gets or sets les rattachements de concepts du concept.
        /// </summary>
        [DataMember]
        public RepositoryConceptLinks RepositoryConceptLinks { get; set; }
    }
}
