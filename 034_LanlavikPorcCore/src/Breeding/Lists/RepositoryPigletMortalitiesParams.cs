namespace Lanlavik.Porc.Core.Breeding.Lists
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.Serialization;
    using Lanlavik.Porc.Core.Common.Repositories;

    /// <summary>
    /// Filtres permettant de récupérer une liste de causes de mortalité des porcelets du référentiel.
    /// </summary>
    [DataContract]
    public class RepositoryPigletMortalitiesParams
    {
        /// <summary>
        /// Obtient ou définit le référentiel.
        /// </summary>
        [DataMember]
        public Guid RepositoryId { get; set; }

        /// <summary>
        /// Obtient ou définit le code cherché.
        /// </summary>
        [DataMember]
        public string Code { get; set; }

        /// <summary>
        /// Obtient ou définit le nom cherché.
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Obtient ou définit l'utilisation cherchée (toutes, celles utilisées par l'élevage ou les autres).
        /// </summary>
        [DataMember]
        public Utilization Utilization { get; set; }

        /// <summary>
        /// Obtient ou définit les causes à cacher.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        [DataMember]
        public List<RepositoryConceptEntityKey> ElementsToHide { get; set; }

        /// <summary>
        /// Obtient ou définit les seules causes à montrer (vide : toutes).
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        [DataMember]
        public List<RepositoryConceptEntityKey> ElementsToShow { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="RepositoryPigletMortalitiesParams"/> class, its lists empty.
        /// </summary>
        public RepositoryPigletMortalitiesParams()
        {
            this.ElementsToHide = new List<RepositoryConceptEntityKey>();
            this.ElementsToShow = new List<RepositoryConceptEntityKey>();
        }
    }
}
