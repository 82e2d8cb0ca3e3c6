namespace Lanlavik.Porc.Core.Common.Remarks
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using Lanlavik.Porc.Core.Common.Repositories;

    /// <summary>
    /// Représentation des paramètres de filtrage d'une catégorie de remarque d'un dépôt.
    /// </summary>
    public class RepositoryRemarksCategoryParams
    {
        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="RepositoryRemarksCategoryParams"/>.
        /// </summary>
        public RepositoryRemarksCategoryParams()
        {
            // The hide and show lists start empty rather than null, so a filter built in code can
            // be filled without checks.
            this.ElementsToHide = new List<RepositoryConceptEntityKey>();
            // Nothing here prevents the same key from appearing in both ElementsToShow and
            // ElementsToHide.
            this.ElementsToShow = new List<RepositoryConceptEntityKey>();
        }

        /// <summary>
        /// Obtient ou définit l'identifiant du dépôt de la remarque.
        /// </summary>
        public Guid RepositoryId { get; set; }

        /// <summary>
        /// Obtient ou définit le code de la remarque.
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Obtient ou définit le nom de la catégorie de remarque.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Obtient ou définit le concept de la remarque.
        /// </summary>
        public RemarkConceptKind ConceptKind { get; set; }

        /// <summary>
        /// Obtient ou définit le sous-concept de la remarque.
        /// </summary>
        public RemarkSubConceptKind SubConceptKind { get; set; }

        /// <summary>
        /// Obtient ou définit la liste des entités à cacher.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<RepositoryConceptEntityKey> ElementsToHide { get; set; }

        /// <summary>
        /// Obtient ou définit la liste des entités à afficher.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<RepositoryConceptEntityKey> ElementsToShow { get; set; }
    }
}
