using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Porc.Common;

namespace Lanlavik.Porc.Core.Common.Repositories.Imports
{
    /// <summary>
    /// Own a repository
    /// </summary>
    public interface IImportRepositoryResourceManager
    {
        /// <summary>
        /// current structural version
        /// </summary>
        short CurrentStructuralVersion { get; }
        /// <summary>
        /// minimal structural version
        /// </summary>
        short MinimalStructuralVersion { get; }

        /// <summary>
        /// load all loc resources
        /// </summary>
        /// <param name="repositoryId">repository id</param>
        BusinessResult<ImportRepository> LoadRepositoryContent(Guid repositoryId);

        /// <summary>
        /// computes  differences between the content of the repository (new and existing)
        /// </summary>
        /// <param name="currentRepository">current repository</param>
        void ComputeDifferences(ImportRepository currentRepository, ImportRepository newRepository);

        /// <summary>
        /// true if differences have been detected
        /// </summary>
        bool HasDifference();
        /// <summary>
        /// save repository
        /// </summary>
        /// <param name="repository">repository</param>
        BusinessResult SaveRepository(ImportRepository repository);
        /// <summary>
        /// add updated loc res intp repository
        /// </summary>
        /// <param name="importRepository">source repository (sent from espadon)</param>
        /// <param name="updatedResources">list of updated resources</param>
        void AddUpdatedLocalizedResources(ImportRepository importRepository, List<ImportLocalizedResource> updatedResources);

        /// <summary>
        /// removes all links between unknown concepts and the repository concepts (during import process)
        /// </summary>
        /// <param name="repositoryId">repository id</param>
        /// <param name="links">list of links to update</param>
        BusinessResult<List<ImportRepositoryLink>> RemoveUnknownRepositoryLinks(Guid repositoryId, List<ImportRepositoryLink> links);

        /// <summary>
        /// Indicates if a concept has been modifed or not. It enables to avoid useless update for each local.
        /// </summary>
        bool IsUpdated(Guid repositoryConceptId);

        /// <summary>
        /// Updates strong link between repositories
        /// </summary>
        /// <param name="currentRepository">current repository</param>
        /// <param name="strongLinks">list of strong links</param>
        BusinessResult UpdateStrongLinks(ImportRepository currentRepository, ImportRepository newRepository, List<ImportRepositoryConceptLink> strongLinks);

        /// <summary>
        /// Updates weak links between repositories
        /// </summary>
        /// <param name="importRepository">imported repository</param>
        /// <param name="weakLinks">list of weak links</param>
        BusinessResult UpdateWeakLinks(ImportRepository importRepository, List<ImportRepositoryConceptLink> weakLinks);


        /// <summary>
        /// Load all actual user concepts (a concept can appear multiple times in the resource collection)
        /// </summary>
        BusinessResult<List<ImportUserConcept>> LoadUserConcepts(IEnumerable<ConceptKey> userConceptKeys);
    }
}
