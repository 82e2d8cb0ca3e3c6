namespace Lanlavik.Porc.Core.Breeding.Lists
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using Lanlavik.Data;
    using Lanlavik.Porc.Core.Common.Repositories;

    /// <summary>
    /// Cause de mortalité des porcelets du référentiel.
    /// </summary>
    [DataContract]
    public class RepositoryPigletMortality
    {
        /// <summary>
        /// Obtient ou définit la clé de la cause du référentiel.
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
        /// Gets or sets the keys of the repository items linked to this one.
        /// </summary>
        [DataMember]
        public List<RepositoryConceptEntityKey> InnerLinks { get; set; }
    }
}
