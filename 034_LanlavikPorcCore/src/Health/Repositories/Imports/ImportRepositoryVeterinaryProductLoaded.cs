/*
 * Gathers one veterinary product import on top of the ImportRepository base: the products, the
 * therapeutic classes, administration routes and health unit factors, and link lists that tie
 * those imported Guids to project-side ids. The constructor starts all seven lists empty, so an
 * importer can append without null checks.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Porc.Core.Common.Repositories.Imports;

namespace Lanlavik.Porc.Core.Health.Repositories.Imports
{
    public class ImportRepositoryVeterinaryProductLoaded : ImportRepository
    {
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<ImportRepositoryVeterinaryProduct> VeterinaryProducts { get; set; }

        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<ImportRepositoryTherapeuticClass> TherapeuticClasses { get; set; }

        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<ImportRepositoryAdministrationRoute> AdministrationRoutes { get; set; }

        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<ImportRepositoryHealthUnitFactor> HealthUnitFactors { get; set; }

        /// <summary>
        /// Uses ImportRepositoryHealthUnitFactorLink, which maps to short health unit and unit
        /// factor ids rather than to a string like the other two link lists.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<ImportRepositoryHealthUnitFactorLink> HealthUnitFactorLinks { get; set; }

        /// <summary>
        /// TherapeuticClassLinks and AdministrationRouteLinks share
        /// ImportRepositoryProjectConceptLink, so only the list a link sits in tells which concept
        /// its RepositoryConceptId refers to.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<ImportRepositoryProjectConceptLink> TherapeuticClassLinks { get; set; }

        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<ImportRepositoryProjectConceptLink> AdministrationRouteLinks { get; set; }

        /// <summary>
        /// An empty list means nothing of that kind was imported; a list is null only if a caller
        /// replaces it through its public setter.
        /// </summary>
        public ImportRepositoryVeterinaryProductLoaded()
        {
            VeterinaryProducts = new List<ImportRepositoryVeterinaryProduct>();
            TherapeuticClasses = new List<ImportRepositoryTherapeuticClass>();
            AdministrationRoutes = new List<ImportRepositoryAdministrationRoute>();
            HealthUnitFactors = new List<ImportRepositoryHealthUnitFactor>();
            HealthUnitFactorLinks = new List<ImportRepositoryHealthUnitFactorLink>();
            TherapeuticClassLinks = new List<ImportRepositoryProjectConceptLink>();
            AdministrationRouteLinks = new List<ImportRepositoryProjectConceptLink>();
        }
    }
}
