namespace Lanlavik.Porc.Core.Health.Lists
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using Lanlavik.Porc.Core.Breeding;
    using Lanlavik.Porc.Core.Common.Repositories;

    /// <summary>
    /// Paramétres de récupération des motifs sanitaires provenant des référentiels
    /// </summary>
    public class RepositoryHealthReasonParams
    {
        #region Constructeur

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="RepositoryHealthReasonParams"/>.
        /// </summary>
        public RepositoryHealthReasonParams()
        {
            // Utilization defaults to NotUsed rather than the enum's zero value. That is the
            // filter a bare instance sends, so change this default with care.
            this.Utilization = Utilization.NotUsed;
            // ElementsToHide and ElementsToShow both start empty rather than null, so callers can
            // add keys without checks. What happens when the same key sits in both lists is
            // decided by the code that reads them.
            this.ElementsToHide = new List<RepositoryConceptEntityKey>();
            this.ElementsToShow = new List<RepositoryConceptEntityKey>();
            // FamilyIds starts empty. Whether an empty list means "no family filter" depends on
            // the code that consumes it.
            this.FamilyIds = new List<RepositoryConceptEntityKey>();
        }

        #endregion Constructeur

        /// <summary>
        /// Assesseurs RepositoryId
        /// </summary>
        public Guid RepositoryId { get; set; }

        /// <summary>
        /// Assesseurs Code
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Assesseurs Name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Assesseurs Utilization
        /// </summary>
        public Utilization Utilization { get; set; }

        /// <summary>
        /// Gets ou sets FamilyIds
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<RepositoryConceptEntityKey> FamilyIds { get; set; }

        /// <summary>
        /// Assesseurs ElementsToHide
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<RepositoryConceptEntityKey> ElementsToHide { get; set; }

        /// <summary>
        /// Assesseurs ElementsToShow
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<RepositoryConceptEntityKey> ElementsToShow { get; set; }
    }
}
