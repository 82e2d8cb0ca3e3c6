/*
 * Gathers one health reason import on top of the ImportRepository base: the reasons, their
 * families, and the links that pair a repository Guid with a project string id. The constructor
 * starts all three lists empty.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Porc.Core.Common.Repositories.Imports;

namespace Lanlavik.Porc.Core.Health.Repositories.Imports
{
    public class ImportRepositoryHealthReasonLoaded : ImportRepository
    {
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<ImportRepositoryHealthReason> HealthReasons { get; set; }

        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<ImportRepositoryHealthReasonFamily> HealthReasonFamilies { get; set; }

        /// <summary>
        /// ImportRepositoryProjectConceptLink pairs a Guid RepositoryConceptId, the type of
        /// ImportRepositoryHealthReasonFamily.Id, with a string ProjectConceptId.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<ImportRepositoryProjectConceptLink> HealthReasonFamilyLinks { get; set; }

        public ImportRepositoryHealthReasonLoaded()
        {
            HealthReasons = new List<ImportRepositoryHealthReason>();
            HealthReasonFamilies = new List<ImportRepositoryHealthReasonFamily>();
            HealthReasonFamilyLinks = new List<ImportRepositoryProjectConceptLink>();
        }
    }
}
