namespace Lanlavik.Porc.Core.Breeding.Lists
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using Lanlavik.Data;
    using Lanlavik.Porc.Core.Common.Repositories;

    /// <summary>
    /// Race du référentiel.
    /// </summary>
    [DataContract]
    public class RepositoryBreed
    {
        /// <summary>
        /// Obtient ou définit la clé de la race du référentiel.
        /// </summary>
        [DataMember]
        [KeyAttribute]
        public RepositoryConceptEntityKey Key { get; set; }

        /// <summary>
        /// Obtient ou définit le code de la race.
        /// </summary>
        [DataMember]
        public string Code { get; set; }

        /// <summary>
        /// Obtient ou définit le nom de la race.
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Obtient ou définit la date de fin d'utilisation de la race.
        /// </summary>
        [DataMember]
        public DateTime? EndOfUse { get; set; }

        /// <summary>
        /// Obtient ou définit l'organisation de production de la race (nulle : aucune).
        /// </summary>
        [DataMember]
        public RepositoryConceptEntityKey? PigBreedingOrganization { get; set; }

        /// <summary>
        /// Gets or sets the keys of the repository items linked to this one.
        /// </summary>
        [DataMember]
        public List<RepositoryConceptEntityKey> InnerLinks { get; set; }
    }
}
