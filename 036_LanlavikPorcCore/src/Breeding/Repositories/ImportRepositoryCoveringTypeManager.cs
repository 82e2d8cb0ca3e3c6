using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Common.Repositories.Imports;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Breeding.Repositories.Imports;

namespace Lanlavik.Porc.Core.Breeding.Repositories
{
    /// <summary>
    /// This class represents the manager for the import of cover types
    /// in the import repository.
    /// </summary>
    internal class ImportRepositoryCoveringTypeManager : IImportRepositoryResourceManager
    {
        /// <summary>
        /// Structural version written by this manager; kept equal to the minimal version, so only
        /// content of version 1 is accepted.
        /// </summary>
        private const short _currentStructuralVersion = 1;
        /// <summary>
        /// Gets the current structural version
        /// </summary>
        public short CurrentStructuralVersion { get { return _currentStructuralVersion; } }

        private const short _minimalStructuralVersion = 1;
        /// <summary>
        /// Gets the minimal structural version
        /// </summary>
        public short MinimalStructuralVersion { get { return _minimalStructuralVersion; } }

        /// <summary>
        /// Differences computed by ComputeDifferences; every other member reads this field, so
        /// ComputeDifferences must run first on the same instance or a null reference follows.
        /// </summary>
        private ItemDifferences<ImportRepositoryCoveringType> _differenceCoveringTypes;

        /// <summary>
        /// Adds the updated localized resources in the import repository
        /// </summary>
        /// <param name="importRepository">The import repository</param>
        /// <param name="updatedResources">The updated resources</param>
        public void AddUpdatedLocalizedResources(ImportRepository importRepository, List<ImportLocalizedResource> updatedResources)
        {
            if (importRepository == null)
                throw new ArgumentNullException("importRepository");
            if (updatedResources == null)
                throw new ArgumentNullException("updatedResources");

            // A repository of another concrete type yields null here and fails on the first
            // covering-type lookup.
            ImportRepositoryCoveringTypeLoaded importCoveringType = importRepository as ImportRepositoryCoveringTypeLoaded;
            foreach (ImportLocalizedResource updatedResource in updatedResources)
            {
                bool resourceFound = false;
                // Stops at the first covering type whose name resource matches, so one resource
                // marks at most one covering type as updated.
                for (int i = 0; i < importCoveringType.CoveringTypes.Count && !resourceFound; ++i)
                {
                    // Resource ids are matched without regard to case.
                    if (importCoveringType.CoveringTypes[i].NameResourceId.Equals(updatedResource.Id, StringComparison.OrdinalIgnoreCase))
                    {
                        resourceFound = true;
                        // Skips covering types already listed as updated, so a type whose name
                        // changed and whose content also changed is saved once.
                        if (!_differenceCoveringTypes.UpdatedItems.Any(item => GuidHelper.IsEqual(item.Id, importCoveringType.CoveringTypes[i].Id)))
                            _differenceCoveringTypes.UpdatedItems.Add(importCoveringType.CoveringTypes[i]);
                    }

                }
            }
        }

        /// <summary>
        /// Computes the differences between the two import repositories
        /// </summary>
        /// <param name="currentRepository">The current import repository</param>
        /// <param name="newRepository">The new import repository</param>
        public void ComputeDifferences(ImportRepository currentRepository, ImportRepository newRepository)
        {
            ImportRepositoryCoveringTypeLoaded currentCoveringType = currentRepository as ImportRepositoryCoveringTypeLoaded;
            ImportRepositoryCoveringTypeLoaded newCoveringType = newRepository as ImportRepositoryCoveringTypeLoaded;

            // A null current repository means a first import: every new covering type counts as
            // added and nothing as updated or deleted.
            if (currentRepository == null)
            {
                // Initialization of the difference on the Added result set
                _differenceCoveringTypes = new ItemDifferences<ImportRepositoryCoveringType>();
                // The added list is the new repository's own list, not a copy.
                _differenceCoveringTypes.AddedItems = newCoveringType.CoveringTypes;
            }
            else
            {
                // The comparer decides which covering types count as the same item across the two
                // lists.
                _differenceCoveringTypes = DifferenceHelper.GetDifferences(currentCoveringType.CoveringTypes, newCoveringType.CoveringTypes, new ImportRepositoryCoveringTypeComparer());
            }
        }

        /// <summary>
        /// Checks if there are differences
        /// </summary>
        /// <returns>True if differences can be raised</returns>
        public bool HasDifference()
        {
            return DifferenceHelper.HasDifferences(_differenceCoveringTypes);
        }

        /// <summary>
        /// Indicates if the repository concept is updated
        /// </summary>
        /// <param name="repositoryConceptId">The repository concept ID</param>
        public bool IsUpdated(Guid repositoryConceptId)
        {
            // True only for concepts in the updated set; added and deleted concepts give false.
            return _differenceCoveringTypes.UpdatedItems.Any(item => GuidHelper.IsEqual(item.Id, repositoryConceptId));
        }

        /// <summary>
        /// Loads an import repository content for covers type
        /// </summary>
        /// <param name="repositoryId">The import repository content identifier</param>
        public BusinessResult<ImportRepository> LoadRepositoryContent(Guid repositoryId)
        {
            BusinessResult<ImportRepository> sqlResult = new BusinessResult<ImportRepository>();
            // The result carries this object even when loading fails, so a caller may receive a
            // partly filled repository.
            ImportRepositoryCoveringTypeLoaded currentRepository = new ImportRepositoryCoveringTypeLoaded();
            sqlResult.Value = currentRepository;

            using (PODataAccessSession session = new PODataAccessSession(sqlResult))
            {
                BusinessResult<List<ImportRepositoryCoveringType>> sqlResultCoveringTypes = ImportRepositoryCoveringTypeDal.LoadRepositoryCoveringTypes(repositoryId);
                sqlResult.Merge(sqlResultCoveringTypes);
                // Each later step runs only while every earlier step succeeded; the first failure
                // leaves the remaining properties unset.
                if (sqlResult.IsSuccess)
                {
                    currentRepository.CoveringTypes = sqlResultCoveringTypes.Value;
                }
                if (sqlResult.IsSuccess)
                {
                    BusinessResult<List<ImportRepositoryLink>> sqlResultLinks = ImportRepositoryDal.LoadRepositoryLinks(repositoryId);
                    sqlResult.Merge(sqlResultLinks);
                    if (sqlResult.IsSuccess)
                    {
                        currentRepository.Links = sqlResultLinks.Value;
                    }
                }

                if (sqlResult.IsSuccess)
                {
                    List<string> resourceIds = new List<string>();
                    foreach (ImportRepositoryCoveringType coveringType in currentRepository.CoveringTypes)
                    {
                        resourceIds.Add(coveringType.NameResourceId);
                    }

                    // The resource query is skipped for an empty list, leaving Resources unset
                    // when there are no covering types.
                    if (!resourceIds.IsNullOrEmpty())
                    {
                        BusinessResult<List<ImportLocalizedResource>> sqlResultResources = ImportRepositoryDal.LoadResources(resourceIds);
                        sqlResult.Merge(sqlResultResources);
                        if (sqlResult.IsSuccess)
                        {
                            currentRepository.Resources = sqlResultResources.Value;
                        }
                    }
                }

                // Completed even after a failed load, since these steps only read.
                session.Complete();
            }
            return sqlResult;
        }

        /// <summary>
        /// Loads user concepts from the import repository
        /// </summary>
        /// <param name="userConceptKeys">The concepts to load</param>
        /// <returns>The loaded concepts</returns>
        public BusinessResult<List<ImportUserConcept>> LoadUserConcepts(IEnumerable<ConceptKey> userConceptKeys)
        {
            return ImportRepositoryCoveringTypeDal.LoadUserConcepts(userConceptKeys);
        }

        /// <summary>
        /// Removes unknown links that could not be found in concept user repository.<br/>
        /// Returns the repository links that could be imported.
        /// </summary>
        /// <param name="repositoryId">The repository id</param>
        /// <param name="links">The links of the repository</param>
        /// <returns>The list of valid links</returns>
        public BusinessResult<List<ImportRepositoryLink>> RemoveUnknownRepositoryLinks(Guid repositoryId, List<ImportRepositoryLink> links)
        {
            return ImportRepositoryDal.CheckPossibleRepositoryLinks(repositoryId, links);
        }

        /// <summary>
        /// Saves the import repository
        /// </summary>
        /// <param name="repository">The import repository</param>
        /// <returns>The result</returns>
        public BusinessResult SaveRepository(ImportRepository repository)
        {
            if (repository == null)
                throw new ArgumentNullException("repository");

            BusinessResult sqlResult = new BusinessResult();
            using (PODataAccessSession session = new PODataAccessSession(sqlResult))
            {
                // Adds, updates and deletes run in this order inside one session; the first
                // failure skips the rest and the session is not completed.
                if (sqlResult.IsSuccess && !_differenceCoveringTypes.AddedItems.IsNullOrEmpty())
                {
                    sqlResult.Merge(ImportRepositoryCoveringTypeDal.AddRepositoryCoveringTypes(repository.Id, _differenceCoveringTypes.AddedItems));
                }
                if (sqlResult.IsSuccess && !_differenceCoveringTypes.UpdatedItems.IsNullOrEmpty())
                {
                    sqlResult.Merge(ImportRepositoryCoveringTypeDal.UpdateRepositoryCoveringTypes(repository.Id, _differenceCoveringTypes.UpdatedItems));
                }
                if (sqlResult.IsSuccess && !_differenceCoveringTypes.DeletedItems.IsNullOrEmpty())
                {
                    sqlResult.Merge(ImportRepositoryCoveringTypeDal.DeleteRepositoryCoveringTypes(repository.Id, _differenceCoveringTypes.DeletedItems.Select(item => item.Id)));
                }

                if (sqlResult.IsSuccess)
                {
                    // Name resources of deleted covering types are removed after the rows that
                    // refer to them are gone.
                    List<string> resouceIds = _differenceCoveringTypes.DeletedItems.Select(item => item.NameResourceId).ToList();
                    if (!resouceIds.IsNullOrEmpty())
                    {
                        sqlResult.Merge(ResourcesAccessor.DeleteResources(new System.Collections.ObjectModel.ReadOnlyCollection<string>(resouceIds)));
                    }
                }

                // Only a fully successful save completes the session; otherwise nothing from this
                // call is kept.
                if (sqlResult.IsSuccess)
                {
                    session.Complete();
                }
            }
            return sqlResult;
        }

        /// <summary>
        /// Updates the strong links of the cover type repository.
        /// </summary>
        /// <param name="currentRepository">The current repository</param>
        /// <param name="newRepository">The new repository</param>
        /// <param name="strongLinks">The strongs links</param>
        /// <returns>The result</returns>
        public BusinessResult UpdateStrongLinks(ImportRepository currentRepository, ImportRepository newRepository, List<ImportRepositoryConceptLink> strongLinks)
        {
            BusinessResult result = new BusinessResult();

            ImportRepositoryCoveringTypeLoaded currentCoveringType = currentRepository as ImportRepositoryCoveringTypeLoaded;
            // With no strong links nothing is loaded or written and a successful empty result is
            // returned.
            if (!strongLinks.IsNullOrEmpty())
            {
                Dictionary<Guid, string> conceptNamesById = new Dictionary<Guid, string>();

                // Load the covering types concepts
                List<ConceptKey> conceptKeys = new List<ConceptKey>();
                foreach (ImportRepositoryConceptLink strongLink in strongLinks)
                {
                    conceptKeys.Add(new ConceptKey()
                    {
                        DomainId = strongLink.DomainId,
                        ConceptId = strongLink.ConceptId
                    });
                }
                BusinessResult<List<CoveringType>> sqlResultCoveringTypes = CoveringTypeDal.LoadCoveringTypes(conceptKeys);

                result.Merge(sqlResultCoveringTypes);

                if (result.IsSuccess)
                {
                    foreach (ImportRepositoryConceptLink strongLink in strongLinks)
                    {
                        ImportRepositoryCoveringType currentCoveringTypeInRepository = currentCoveringType.CoveringTypes.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, strongLink.RepositoryConceptId));
                        // A link whose concept no longer exists gets no name and is passed on
                        // without an entry in the dictionary.
                        CoveringType coveringType = sqlResultCoveringTypes.Value.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, strongLink.ConceptId));

                        // A new name is taken from the localized resources only when the linked
                        // type exists both in the current repository and in the database.
                        if (currentCoveringTypeInRepository != null && coveringType != null)
                        {
                            // Test if a localized resource correspond
                            ImportLocalizedResource correspondingResource = ImportRepositoryHelper.GetCorrespondingLocalizedResource(currentCoveringTypeInRepository.NameResourceId, coveringType.Name, currentRepository.Resources, newRepository.Resources);
                            if (correspondingResource != null)
                            {
                                // Two strong links to the same concept keep the last name found.
                                conceptNamesById[coveringType.Id] = correspondingResource.Text;
                            }
                        }

                        // If the name has not changed, take the concept name in database
                        if (coveringType != null && !conceptNamesById.ContainsKey(strongLink.ConceptId))
                        {
                            conceptNamesById.Add(coveringType.Id, coveringType.Name);
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    result.Merge(ImportRepositoryCoveringTypeDal.UpdateStrongLinks(newRepository as ImportRepositoryCoveringTypeLoaded, strongLinks, conceptNamesById));
                }
            }

            return result;
        }

        /// <summary>
        /// Update the weak links of the import repository
        /// </summary>
        /// <param name="importRepository">The import repository</param>
        /// <param name="weakLinks">The weaks links</param>
        /// <returns>The result</returns>
        public BusinessResult UpdateWeakLinks(ImportRepository importRepository, List<ImportRepositoryConceptLink> weakLinks)
        {
            return ImportRepositoryCoveringTypeDal.UpdateWeakLinks(importRepository as ImportRepositoryCoveringTypeLoaded, weakLinks);
        }
    }
}
