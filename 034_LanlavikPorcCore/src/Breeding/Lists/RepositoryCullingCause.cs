namespace Lanlavik.Porc.Core.Breeding.Lists
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using Lanlavik.Data;
    using Lanlavik.Porc.Core.Common.Repositories;

    /// <summary>
    /// Cause de réforme du référentiel.
    /// </summary>
    [DataContract]
    public class RepositoryCullingCause
    {
        /// <summary>
        /// Obtient ou définit la clé de la cause de réforme du référentiel.
        /// </summary>
        [DataMember]
        [KeyAttribute]
        public RepositoryConceptEntityKey Key { get; set; }

        /// <summary>
        /// Obtient ou définit le code de la cause.
        /// </summary>
        [DataMember]
        public string Code { get; set; }

        /// <summary>
        /// Obtient ou définit le nom de la cause.
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Obtient ou définit si la cause sert pour les truies.
        /// </summary>
        [DataMember]
        public bool IsUsedForSow { get; set; }

        /// <summary>
        /// Obtient ou définit si la cause sert pour les verrats.
        /// </summary>
        [DataMember]
        public bool IsUsedForBoar { get; set; }

        /// <summary>
        /// Obtient ou définit le mode de sortie.
        /// </summary>
        [DataMember]
        public LeavingMode Mode { get; set; }

        /// <summary>
        /// Obtient ou définit la famille de la cause (nulle : aucune).
        /// </summary>
        [DataMember]
        public RepositoryConceptEntityKey? FamilyId { get; set; }

        /// <summary>
        /// Gets or sets the keys of the repository items linked to this one.
        /// </summary>
        [DataMember]
        public List<RepositoryConceptEntityKey> InnerLinks { get; set; }
    }
}
