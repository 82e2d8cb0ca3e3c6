namespace Lanlavik.Porc.Core.Breeding.Lists
{
    using System;
    using System.Runtime.Serialization;
    using Lanlavik.Data;
    using Lanlavik.Porc.Core.Common.Repositories;

    /// <summary>
    /// Entité représentant une famille de causes de réforme
    /// </summary>
    [DataContract]
    public class CullingCauseFamily
    {
        /// <summary>
        /// Gets or sets la clé de la famille de causes de réforme
        /// </summary>
        [DataMember]
        [KeyAttribute]
        public Guid Id { get; set; }

        /// <summary>
        /// Gets or sets le nom de la famille de causes de réforme
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether la famille de causes de réforme est visible.
        /// </summary>
        [DataMember]
        public bool Visible { get; set; }
    }
}
