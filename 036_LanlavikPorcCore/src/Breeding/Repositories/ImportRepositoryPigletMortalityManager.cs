using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Breeding.Repositories.Imports;
using Lanlavik.Porc.Core.Common.Repositories.Imports;
using Lanlavik.Porc.Common;

namespace Lanlavik.Porc.Core.Breeding.Repositories
{
    /// <summary>
    /// Class to manage all data changes concerning the Piglet Mortality
    /// </summary>
    class ImportRepositoryPigletMortalityManager : IImportRepositoryResourceManager
    {
        /// <summary>
        /// Last compatible version of structure
        /// </summary>
        private const short _currentStructuralVersion = 1;

        /// <summary>
        /// last version without any strucural changes
        /// </summary>
        private const short _minimalStructuralVersion = 1;

        /// <summary>
        /// Container to list all differences between loaded repository and updated versions
        /// </summary>
        private ItemDifferences<ImportRepositoryPigletMortality> _differencePigletMortalities;

        /// <summary>
        /// Get the last compatible version of structure
        /// </summary>
        public short CurrentStructuralVersion
        {
            get
            {
                return _currentStructuralVersion;
            }
        }

        /// <summary>
        /// Get the last version without any strucural changes
        /// </summary>
        public short MinimalStructuralVersion
        {
            get
            {
                return _minimalStructuralVersion;
            }
        }

        #region Public Methods

        /// <summary>
        /// Add all updated localized resources into the import repository
        /// </summary>
        /// <param name="importRepository">Repository with differences</param>
        /// <param name="updatedResources">List of updated resources</param>
        public void AddUpdatedLocalizedResources(ImportRepository importRepository, List<ImportLocalizedResource> updatedResources)
        {
            if (null == importRepository)
                throw new ArgumentNullException("importRepository");

            if (null == updatedResources)
                throw new ArgumentNullException("updatedResources");

            // The cast is unchecked, so any repository that is not an
            // ImportRepositoryPigletMortalityLoaded arrives here as null. ComputeDifferences must
            // have run first, because the matches are added to its UpdatedItems.
            var importPigletMortality = importRepository as ImportRepositoryPigletMortalityLoaded;
            foreach (ImportLocalizedResource updatedResource in updatedResources)
            {
                var found = false;
                // Stops at the first entry whose NameResourceId matches; the resource id is
                // compared without regard to case.
                for (var i = 0; i < importPigletMortality.PigletMortalities.Count && !found; i++)
                {
                    if (importPigletMortality.PigletMortalities[i].NameResourceId.Equals(updatedResource.Id, StringComparison.OrdinalIgnoreCase))
                    {
                        found = true;
                        // A mortality that already has a structural change, or that shares a
                        // resource with an earlier match, is queued only once.
                        // UpdateRepositoryPigletMortalities therefore never gets duplicate ids.
                        if (!_differencePigletMortalities.UpdatedItems.Any(item => GuidHelper.IsEqual(item.Id, importPigletMortality.PigletMortalities[i].Id)))
                            _differencePigletMortalities.UpdatedItems.Add(importPigletMortality.PigletMortalities[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Compute all changes in the current repository
        /// </summary>
        /// <param name="currentRepository">current repository version</param>
        /// <param name="newRepository">new repository version</param>
        public void ComputeDifferences(ImportRepository currentRepository, ImportRepository newRepository)
        {
            // Both casts are unchecked. Only currentRepository is null-checked, so newRepository
            // must be a loaded piglet mortality repository.
            var current = currentRepository as ImportRepositoryPigletMortalityLoaded;
            var updated = newRepository as ImportRepositoryPigletMortalityLoaded;

            // With no current repository, every new entry counts as added, and UpdatedItems and
            // DeletedItems stay as the new container sets them. The added list is the same list
            // instance as updated.PigletMortalities, not a copy.
            if (null == currentRepository)
            {
                // New repository
                _differencePigletMortalities = new ItemDifferences<ImportRepositoryPigletMortality>();
                _differencePigletMortalities.AddedItems = updated.PigletMortalities;
            }
            else
                // Update a existent repository
                _differencePigletMortalities = DifferenceHelper.GetDifferences(current.PigletMortalities, updated.PigletMortalities, new ImportRepositoryPigletMortalityComparer());
        }

        /// <summary>
        /// Determine if the manager as some changes to save in database
        /// </summary>
        /// <returns>true if at least one change as been detected</returns>
        public bool HasDifference()
        {
            // This reads the container built by ComputeDifferences, so it is only meaningful after
            // that call.
            return DifferenceHelper.HasDifferences(_differencePigletMortalities);
        }

        /// <summary>
        /// Determine if the piglet morality with the give piglet mortality will be update into the repository
        /// </summary>
        /// <param name="repositoryConceptId">id of piglet mortality</param>
        /// <returns>true if the piglet mortality will be update into the repository</returns>
        public bool IsUpdated(Guid repositoryConceptId)
        {
            // Check if the piglet mortality will be modified in the repository
            return _differencePigletMortalities.UpdatedItems.Any(item => GuidHelper.IsEqual(item.Id, repositoryConceptId));
        }

        /// <summary>
        /// Load the repository content
        /// </summary>
        /// <param name="repositoryId">Id of repository</param>
        /// <returns>Content of repository</returns>
        public BusinessResult<ImportRepository> LoadRepositoryContent(Guid repositoryId)
        {
            var result = new BusinessResult<ImportRepository>();
            var repositoryResult = new ImportRepositoryPigletMortalityLoaded();
            result.Value = repositoryResult;

            // All three loads share one data session. The session is completed even after a failed
            // load, and the failure stays recorded in result.
            using (var dataSession = new PODataAccessSession(result))
            {
                var pigletMortalities = ImportRepositoryPigletMortalityDal.LoadRepositoryPigletMortalities(repositoryId);
                result.Merge(pigletMortalities);
                // Each later step runs only while result is still successful. A failure in one
                // step skips the steps that follow it.
                if (result.IsSuccess)
                    repositoryResult.PigletMortalities = pigletMortalities.Value;

                // Get Links
                if (result.IsSuccess)
                {
                    var links = ImportRepositoryDal.LoadRepositoryLinks(repositoryId);
                    result.Merge(links);
                    if (result.IsSuccess)
                        repositoryResult.Links = links.Value;
                }

                // Get Localized resources
                if (result.IsSuccess)
                {

                    // One resource id is collected per mortality, so the localized names are
                    // fetched in a single call. With no mortalities, Resources is left unset
                    // rather than empty.
                    var ids = new List<String>();
                    foreach (var pigletMortality in repositoryResult.PigletMortalities)
                        ids.Add(pigletMortality.NameResourceId);
                    if (!EnumerableHelper.IsNullOrEmpty(ids))
                    {
                        var resources = ImportRepositoryDal.LoadResources(ids);
                        result.Merge(resources);
                        if (result.IsSuccess)
                            repositoryResult.Resources = resources.Value;
                    }
                }

                dataSession.Complete();
            }

            return result;
        }

        /// <summary>
        /// Load user concepts
        /// </summary>
        /// <param name="userConceptKeys">key (domainId, conceptId) of user concepts to load</param>
        /// <returns>a loaded list with the concept informations</returns>
        public BusinessResult<List<ImportUserConcept>> LoadUserConcepts(IEnumerable<ConceptKey> userConceptKeys)
        {
            return ImportRepositoryPigletMortalityDal.LoadUserConcepts(userConceptKeys);
        }

        /// <summary>
        /// Check if all selected links still exist in database, and remove any unknown values
        /// </summary>
        /// <param name="repositoryId">identifier of the repository</param>
        /// <param name="links">the list of link to remove</param>
        /// <returns>the list of link which are removed</returns>
        public BusinessResult<List<ImportRepositoryLink>> RemoveUnknownRepositoryLinks(Guid repositoryId, List<ImportRepositoryLink> links)
        {
            // The shown code only passes the links through to the data layer; the check and the
            // filtering happen there.
            return ImportRepositoryDal.CheckPossibleRepositoryLinks(repositoryId, links);
        }

        /// <summary>
        /// Save all changes on the repository
        /// </summary>
        /// <param name="repository">Repository to save</param>
        public BusinessResult SaveRepository(ImportRepository repository)
        {
            if (null == repository)
                throw new ArgumentNullException("repository");

            var result = new BusinessResult();
            // Adds, updates and deletes run in this order inside one session. The session is
            // completed only if every step succeeded, so a failure leaves none of the changes
            // committed.
            using (var dataSession = new PODataAccessSession(result))
            {
                // AddedItems
                if (result.IsSuccess && !EnumerableHelper.IsNullOrEmpty(_differencePigletMortalities.AddedItems))
                    result.Merge(ImportRepositoryPigletMortalityDal.AddRepositoryPigletMortalities(repository.Id, _differencePigletMortalities.AddedItems));

                // UpdatedItems
                if (result.IsSuccess && !EnumerableHelper.IsNullOrEmpty(_differencePigletMortalities.UpdatedItems))
                    result.Merge(ImportRepositoryPigletMortalityDal.UpdateRepositoryPigletMortalities(repository.Id, _differencePigletMortalities.UpdatedItems));

                // DeletedItems
                if (result.IsSuccess && !EnumerableHelper.IsNullOrEmpty(_differencePigletMortalities.DeletedItems))
                {
                    result.Merge(ImportRepositoryPigletMortalityDal.DeleteRepositoryPigletMortalities(repository.Id, _differencePigletMortalities.DeletedItems.Select(item => item.Id)));
                }

                // Remove all resources for deleted piglet mortalities
                if (result.IsSuccess)
                {
                    // DeletedItems is read here without a null or empty guard. Resources are
                    // deleted by NameResourceId after their mortalities have been removed.
                    var ids = _differencePigletMortalities.DeletedItems.Select(item => item.NameResourceId).ToList();
                    if (!EnumerableHelper.IsNullOrEmpty(ids))
                        result.Merge(ResourcesAccessor.DeleteResources(new System.Collections.ObjectModel.ReadOnlyCollection<String>(ids)));
                }

                if (result.IsSuccess)
                {
                    dataSession.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Update all strong links under its conditions
        /// </summary>
        /// <param name="currentRepository">current repository versionn</param>
        /// <param name="newRepository">new repository version</param>
        /// <param name="strongLinks">the list of strong links</param>
        public BusinessResult UpdateStrongLinks(ImportRepository currentRepository, ImportRepository newRepository, List<ImportRepositoryConceptLink> strongLinks)
        {
            var result = new BusinessResult();

            // Only the current repository is used to find the mortality that a link points to. The
            // link's RepositoryConceptId must refer to an entry already loaded there.
            var current = currentRepository as ImportRepositoryPigletMortalityLoaded;
            if (!EnumerableHelper.IsNullOrEmpty(strongLinks))
            {
                // Initilize container with all data for pigletMortality ( name ) loaded from import
                var pigletMortalityNames = new Dictionary<Guid, String>();

                // Get PigletMortality element values to make the link
                var pigletMortalityList = new List<ConceptKey>();
                foreach (var link in strongLinks)
                {
                    // All linked farm concepts are fetched in one batch, keyed by (DomainId,
                    // ConceptId).
                    pigletMortalityList.Add(new ConceptKey() { DomainId = link.DomainId, ConceptId = link.ConceptId });
                }

                var loadedMortalities = PigletMortalityDal.LoadPigletMortalities(pigletMortalityList);
                result.Merge(loadedMortalities);

                if (result.IsSuccess)
                {
                    foreach (var strongLink in strongLinks)
                    {
                        var pigletMortality = current.PigletMortalities.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, strongLink.RepositoryConceptId));
                        var loadedMortality = loadedMortalities.Value.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, strongLink.ConceptId));
                        if (null != pigletMortality && null != loadedMortality)
                        {
                            // A localized name from the import, when one is found, takes priority
                            // for each farm concept. Otherwise the concept keeps its own Name.
                            var loadedResource = ImportRepositoryHelper.GetCorrespondingLocalizedResource(pigletMortality.NameResourceId, loadedMortality.Name, currentRepository.Resources, newRepository.Resources);
                            // If two strong links resolve to the same farm concept id, the later
                            // localized name is kept.
                            if (null != loadedResource)
                                pigletMortalityNames[loadedMortality.Id] = loadedResource.Text;
                        }
                        // The fallback keeps the existing name, so an id already filled from the
                        // localized resource is not overwritten. For example, a name taken from
                        // the resource stays, and Name is used only when no resource text was
                        // found.
                        if (null != loadedMortality && !pigletMortalityNames.ContainsKey(strongLink.ConceptId))
                            pigletMortalityNames.Add(loadedMortality.Id, loadedMortality.Name);

                    }
                }

                if (result.IsSuccess)
                {
                    result.Merge(ImportRepositoryPigletMortalityDal.UpdateStrongLinks(newRepository as ImportRepositoryPigletMortalityLoaded, strongLinks, pigletMortalityNames));
                }
            }

            return result;
        }

        /// <summary>
        /// Update all weak links under its conditions
        /// </summary>
        /// <param name="importRepository">import conditions</param>
        /// <param name="weakLinks">the list of weak links</param>
        public BusinessResult UpdateWeakLinks(ImportRepository importRepository, List<ImportRepositoryConceptLink> weakLinks)
        {
            // Weak links are not changed by this manager, and the method always reports success.
            var result = new BusinessResult();
            return result;
        }

        #endregion
    }
}
