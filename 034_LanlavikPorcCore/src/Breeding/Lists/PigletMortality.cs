namespace Lanlavik.Porc.Core.Breeding.Lists
{
    using System;
    using System.Runtime.Serialization;
    using Lanlavik.Data;
    using Lanlavik.Porc.Core.Common.Repositories;

    /// <summary>
    /// Cause de mortalité des porcelets.
    /// </summary>
    [DataContract]
    public class PigletMortality
    {
        /// <summary>
        /// Obtient ou définit la clé de la cause.
        /// </summary>
        [DataMember]
        [KeyAttribute]
        public Guid Id { get; set; }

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
        /// Obtient ou définit si la cause est visible.
        /// </summary>
        [DataMember]
        public bool Visible { get; set; }

        /// <summary>
        /// Obtient ou définit les rattachements de concepts de la cause.
        /// </summary>
        [DataMember]
        public RepositoryConceptLinks RepositoryConceptLinks { get; set; }
    }
}
