/*
 * Carries the criteria for fetching a repository's culling causes: code and name text, optional
 * boar and sow usage flags, lists of concept keys for families and for elements to hide or show,
 * and a utilization value. The constructor starts the three key lists empty, so a new instance can
 * be filled by adding keys.
 */
namespace Lanlavik.Porc.Core.Breeding.Lists
{
#pragma warning disable 1591

    using System;
    using System.Collections.Generic;
    using Lanlavik.Porc.Core.Common.Repositories;

    /// <summary>
    /// Filtres permettant de récupérer une liste de cause de réforme de repository.
    /// </summary>
    public class RepositoryCullingCauseParams
    {
        public Guid RepositoryId { get; set; }

        public string Code { get; set; }
        public string Name { get; set; }

        /// <summary>
        /// Nullable, so null leaves each of these flags unset rather than forcing false.
        /// </summary>
        public bool? IsUsedOnlyForBoar { get; set; }
        public bool? IsUsedOnlyForSow { get; set; }

        public bool? IsUsedForBoar { get; set; }
        public bool? IsUsedForSow { get; set; }

        /// <summary>
        /// The public setter is kept on purpose, so the read-only collection rule is suppressed
        /// here and on the next two lists.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<RepositoryConceptEntityKey> FamilyIds { get; set; }
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<RepositoryConceptEntityKey> ElementsToHide { get; set; }
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<RepositoryConceptEntityKey> ElementsToShow { get; set; }

        public Utilization Utilization { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="RepositoryCullingCauseParams"/> class.
        /// </summary>
        public RepositoryCullingCauseParams()
        {
            // The lists are never null after construction, but a caller can still set any of them
            // to null through its public setter.
            this.FamilyIds = new List<RepositoryConceptEntityKey>();
            this.ElementsToHide = new List<RepositoryConceptEntityKey>();
            this.ElementsToShow = new List<RepositoryConceptEntityKey>();
        }
 
    }
}
