namespace Lanlavik.Porc.Core.Health.Lists
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using Lanlavik.Porc.Core.Breeding;
    using Lanlavik.Porc.Core.Common.Repositories;

    /// <summary>
    /// Paramétres de récupération des spécialités provenant des référentiels
    /// </summary>
    public class RepositoryVeterinaryProductParams
    {
        #region Constructeur

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="RepositoryVeterinaryProductParams"/>.
        /// </summary>
        public RepositoryVeterinaryProductParams()
        {
            // A bare instance filters on Utilization.NotUsed and Availability.Available rather
            // than on the enums' zero values. Callers that want other results must override these
            // defaults.
            this.Utilization = Utilization.NotUsed;
            this.Availability = Availability.Available;
            // All three key lists start empty rather than null, so filter keys can be added
            // without a null check.
            this.TherapeuticClassIds = new List<RepositoryConceptEntityKey>();
            this.ElementsToHide = new List<RepositoryConceptEntityKey>();
            // ElementsToShow and ElementsToHide can hold the same key. Which list wins is decided
            // by the code that reads them, not here.
            this.ElementsToShow = new List<RepositoryConceptEntityKey>();
        }

        #endregion Constructeur

        /// <summary>
        /// Assesseurs RepositoryId
        /// </summary>
        public Guid RepositoryId { get; set; }

        /// <summary>
        /// Assesseurs Name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Assesseurs WithdrawalPeriod
        /// </summary>
        public int? WithdrawalPeriod { get; set; }

        /// <summary>
        /// Assesseurs ChineWithdrawalPeriod
        /// </summary>
        public int? ChineWithdrawalPeriod { get; set; }

        /// <summary>
        /// Assesseurs Utilization
        /// </summary>
        public Utilization Utilization { get; set; }

        /// <summary>
        /// Assesseurs Availability
        /// </summary>
        public Availability Availability { get; set; }

        /// <summary>
        /// Gets ou sets TherapeuticClassIds
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<RepositoryConceptEntityKey> TherapeuticClassIds { get; set; }

        /// <summary>
        /// Gets ou sets ElementsToHide
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<RepositoryConceptEntityKey> ElementsToHide { get; set; }

        /// <summary>
        /// Gets ou sets ElementsToShow
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<RepositoryConceptEntityKey> ElementsToShow { get; set; }

        /// <summary>
        /// Assesseurs ProjectTherapeuticClassId
        /// </summary>
        public string ProjectTherapeuticClassId { get; set; }
    }
}
