namespace Lanlavik.Porc.Core.Breeding.Lists
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using Lanlavik.Data;
    using Lanlavik.Porc.Core.Common.Repositories;

    /// <summary>
    /// Type de saillie du référentiel.
    /// </summary>
    [DataContract]
    public class RepositoryCoveringType
    {
        /// <summary>
        /// Obtient ou définit la clé du type de saillie du référentiel.
        /// </summary>
        [DataMember]
        [KeyAttribute]
        public RepositoryConceptEntityKey Key { get; set; }

        /// <summary>
        /// Obtient ou définit le code du type de saillie.
        /// </summary>
        [DataMember]
        public string Code { get; set; }

        /// <summary>
        /// Obtient ou définit le nom du type de saillie.
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Obtient ou définit l'origine du verrat.
        /// </summary>
        [DataMember]
        public CoveringTypeBoarOrigin BoarOrigin { get; set; }

        /// <summary>
        /// Gets or sets the keys of the repository items linked to this one.
        /// </summary>
        [DataMember]
        public List<RepositoryConceptEntityKey> InnerLinks { get; set; }
    }
}
