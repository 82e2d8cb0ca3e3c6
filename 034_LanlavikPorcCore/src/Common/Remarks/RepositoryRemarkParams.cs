namespace Lanlavik.Porc.Core.Common.Remarks
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using Lanlavik.Porc.Core.Breeding;
    using Lanlavik.Porc.Core.Common.Repositories;

    /// <summary>
    /// Représentation des paramètres de filtrage d'une remarque d'un dépôt.
    /// </summary>
    public class RepositoryRemarkParams
    {
        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="RepositoryRemarkParams"/>.
        /// </summary>
        public RepositoryRemarkParams()
        {
            // Utilization is set explicitly, so a new filter starts at NotUsed whatever value the
            // enum gives to zero.
            this.Utilization = Utilization.NotUsed;
            // The hide and show lists start empty rather than null, so a filter built in code can
            // be filled without checks. RemarkListValues is not initialised and stays null until
            // it is set.
            this.ElementsToHide = new List<RepositoryConceptEntityKey>();
            // ElementsToShow is a separate list from ElementsToHide, and nothing here prevents the
            // same key from appearing in both.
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
        /// Obtient ou définit le nom de la remarque.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Obtient ou définit la clé du dépôt catégorie de remarque.
        /// </summary>
        public RepositoryConceptEntityKey? RepositoryRemarksCategoryKey { get; set; }

        /// <summary>
        /// Obtient ou définit l'utilisation de la remarque.
        /// </summary>
        public Utilization Utilization { get; set; }

        /// <summary>
        /// Obtient ou définit le concept de la remarque.
        /// </summary>
        public RemarkConceptKind ConceptKind { get; set; }

        /// <summary>
        /// Obtient ou définit le sous-concept de la remarque.
        /// </summary>
        public RemarkSubConceptKind SubConceptKind { get; set; }

        /// <summary>
        /// Obtient ou définit un booléen indiquant s'il faut filtrer les remarques sur le type du concept ou du sous-concept.
        /// </summary>
        public bool OnlySubConceptKind { get; set; }

        /// <summary>
        /// Obtient ou définit le type de la remarque.
        /// </summary>
        public RemarkKind? Kind { get; set; }

        /// <summary>
        /// Obtient ou définit le texte de formatage de la remarque.
        /// </summary>
        public string FormatText { get; set; }

        /// <summary>
        /// Obtient ou définit la liste des valeurs de remarques de type "Liste".
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<RepositoryRemarkListValue> RemarkListValues { get; set; }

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
