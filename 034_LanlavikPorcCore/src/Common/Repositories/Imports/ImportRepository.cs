/*
 * Plain data shapes for a repository read from an import: the repository header with its editor,
 * its localized name resources and the links between concepts of two repositories.
 * ImportRepository aggregates an ImportRepositoryEditor plus lists of ImportLocalizedResource and
 * ImportRepositoryLink; ImportRepositoryConceptLink is a separate row type tying a repository
 * concept to a concept within a domain. None of these classes holds logic; they only carry values.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Common.Repositories.Imports
{
    /// <summary>
    /// Référentiel pour l'import type InformationCenterIFIP
    ///   Considéré comme contenant toutes les informations, même si des colonnes sont peut être absentes.
    ///   Les temps sont en UTC.
    /// </summary>
    public class ImportRepository
    {
        public Guid Id { get; set; }
        public DateTime CreationDate { get; set; }
        public int Version { get; set; }
        public short CurrentStructuralVersion { get; set; }
        public short MinimalStructuralVersion { get; set; }
        public string DefaultCountryId { get; set; }
        public string DefaultLanguageId { get; set; }
        public bool IsLinkLocked { get; set; }
        public RepositoryKind Kind { get; set; }
        public string NameResourceId { get; set; }
        public bool ShowInLookup { get; set; }
        public string DefaultCode { get; set; }
        public bool TestMode { get; set; }
        public ImportRepositoryEditor Editor { get; set; }
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<ImportLocalizedResource> Resources { get; set; }
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<ImportRepositoryLink> Links { get; set; }

        /// <summary>
        /// Both lists start empty so callers can add resources and links right away without a null
        /// check; a setter can still replace either list with null.
        /// </summary>
        public ImportRepository()
        {
            Resources = new List<ImportLocalizedResource>();
            Links = new List<ImportRepositoryLink>();
        }
    }

    public class ImportRepositoryEditor
    {
        public short Id { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
    }

    public class ImportRepositoryConceptLink
    {
        public Guid RepositoryId { get; set; }
        public Guid RepositoryConceptId { get; set; }
        public int DomainId { get; set; }
        public Guid ConceptId { get; set; }
        public bool IsLocked { get; set; }
    }

    public class ImportRepositoryLink
    {
        public Guid RepositoryConceptId1 { get; set; }
        public Guid RepositoryConceptId2 { get; set; }
        public Guid RepositoryId1 { get; set; }
        public Guid RepositoryId2 { get; set; }
    }

    public class ImportLocalizedResource
    {
        /// <summary>
        /// Id, Country and Language are all marked as keys, so a text is identified by the triple
        /// and the same Id can repeat for each country and language pair.
        /// </summary>
        [Key]
        public string Id { get; set; }
        [Key]
        public string Country { get; set; }
        [Key]
        public string Language { get; set; }
        public string Text { get; set; }
    }
}
