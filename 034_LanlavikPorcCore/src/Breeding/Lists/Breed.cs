namespace Lanlavik.Porc.Core.Breeding.Lists
{
    using System;
    using System.Runtime.Serialization;
    using Lanlavik.Data;
    using Lanlavik.Porc.Core.Common.Repositories;

    /// <summary>
    /// Entité représentant une race
    /// </summary>
    [DataContract]
    public class Breed
    {
        /// <summary>
        /// Gets or sets la clé de la race
        /// </summary>
        [DataMember]
        [KeyAttribute]
        public Guid Id { get; set; }

        /// <summary>
        /// Gets or sets le code de la race
        /// </summary>
        [DataMember]
        public string Code { get; set; }

        /// <summary>
        /// Gets or sets le nom de la race
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets la date de fin d'utilisation de la race
        /// </summary>
        [DataMember]
        public DateTime? EndOfUse { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether la race est visible.
        /// </summary>
        [DataMember]
        public bool Visible { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether la race est utilisée.
        /// </summary>
        [DataMember]
        public bool IsUsed { get; set; }

        /// <summary>
        /// Gets or sets les rattachements de concepts du concept.
        /// </summary>
        [DataMember]
        public RepositoryConceptLinks RepositoryConceptLinks { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether la race est utilisée dans les paramètres de croisements.
        /// </summary>
        [DataMember]
        public bool IsUsedInRepositoryCrossBreed { get; set; }
    }
}
