namespace Lanlavik.Porc.Core.Breeding.Lists
{
    using System.Runtime.Serialization;
    using Lanlavik.Data;
    using Lanlavik.Porc.Core.Common.Repositories;

    /// <summary>
    /// Famille de causes de réforme du référentiel.
    /// </summary>
    [DataContract]
    public class RepositoryCullingCauseFamily
    {
        /// <summary>
        /// Obtient ou définit la clé de la famille du référentiel.
        /// </summary>
        [DataMember]
        [KeyAttribute]
        public RepositoryConceptEntityKey Key { get; set; }

        /// <summary>
        /// Obtient ou définit le nom de la famille.
        /// </summary>
        [DataMember]
        public string Name { get; set; }
    }
}
