namespace Lanlavik.Porc.Core.Breeding.Lists
{
    using System;
    using System.Runtime.Serialization;
    using Lanlavik.Data;
    using Lanlavik.Porc.Core.Common.Repositories;

    /// <summary>
    /// Entité représentant une cause de réforme
    /// </summary>
    [DataContract]
    public class CullingCause
    {
        /// <summary>
        /// Gets or sets la clé de la cause de réforme
        /// </summary>
        [DataMember]
        [KeyAttribute]
        public Guid Id { get; set; }

        /// <summary>
        /// Gets or sets le code de la cause de réforme
        /// </summary>
        [DataMember]
        public string Code { get; set; }

        /// <summary>
        /// Gets or sets le nom de la cause de réforme
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether la cause de réforme est utilisée pour les truies.
        /// </summary>
        [DataMember]
        public bool IsUsedForSow { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether la cause de réforme est utilisée pour les verrats.
        /// </summary>
        [DataMember]
        public bool IsUsedForBoar { get; set; }

        /// <summary>
        /// Gets or sets la clé de la famille de cause de réforme à laquelle appartient la cause de réforme.
        /// </summary>
        [DataMember]
        public Guid? FamilyId { get; set; }

        /// <summary>
        /// Gets or sets le mode de sortie
        /// </summary>
        [DataMember]
        public LeavingMode Mode { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether la cause de réforme est visible.
        /// </summary>
        [DataMember]
        public bool Visible { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether la cause de réforme est utilisée dans les sorties truies.
        /// </summary>
        [DataMember]
        public bool IsUsedInSowOutput { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether la cause de réforme est utilisée dans les sorties verrats.
        /// </summary>
        [DataMember]
        public bool IsUsedInBoarOutput { get; set; }

        /// <summary>
        /// Gets or sets les rattachements de concepts du concept.
        /// </summary>		
		[DataMember]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public RepositoryConceptLinks RepositoryConceptLinks { get; set; }
    }
}
