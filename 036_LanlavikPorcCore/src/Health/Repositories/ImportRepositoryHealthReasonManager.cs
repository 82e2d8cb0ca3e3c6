/*
 * Loads a health reason import repository from the data layer, works out what changed against a
 * newly imported copy, and writes those changes back. ComputeDifferences fills the two difference
 * fields that AddUpdatedLocalizedResources, HasDifference, IsUpdated and SaveRepository then read,
 * so it has to run first: before it, those fields are null and the calls throw.
 * LoadRepositoryContent and SaveRepository each run inside a PODataAccessSession and collect every
 * step's outcome in one BusinessResult, skipping later steps once it reports failure.
 * UpdateStrongLinks maps user health reasons to names taken from the repositories' localized
 * resources and passes them to the data layer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Common.Repositories.Imports;
using Lanlavik.Porc.Core.Health.Lists;
using Lanlavik.Porc.Core.Health.Repositories.Imports;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Health.Repositories
{
    /// <summary>
    /// An instance keeps the differences from its last ComputeDifferences call between method
    /// calls, so the results of later calls depend on which repositories were last compared.
    /// </summary>
    public class ImportRepositoryHealthReasonManager : IImportRepositoryResourceManager
    {
        #region Public properties

        private const short _currentStructuralVersion = 1;
        public short CurrentStructuralVersion
        {
            get { return _currentStructuralVersion; }
        }

        private const short _minimalStructuralVersion = 1;
        public short MinimalStructuralVersion
        {
            get { return _minimalStructuralVersion; }
        }

        #endregion

        #region Private properties

        /// <summary>
        /// Added, updated and deleted health reasons, replaced on each ComputeDifferences call;
        /// AddUpdatedLocalizedResources appends to UpdatedItems, IsUpdated searches it and
        /// SaveRepository writes all three lists.
        /// </summary>
        private ItemDifferences<ImportRepositoryHealthReason> _differenceHealthReason;
        /// <summary>
        /// Same role as the reason differences above, for health reason families; HasDifference
        /// checks both.
        /// </summary>
        private ItemDifferences<ImportRepositoryHealthReasonFamily> _differenceHealthReasonFamily;

        #endregion

        #region Public methods

        /// <summary>
        /// Fills the result in a fixed order: reasons, families, links, family links, then
        /// resources. Each step runs only while the result still reports success. Value is set
        /// before any loading, so a caller who gets a failed result still receives a partly filled
        /// repository object.
        /// </summary>
        public BusinessResult<ImportRepository> LoadRepositoryContent(Guid repositoryId)
        {
            var businessResult = new BusinessResult<ImportRepository>();
            var healthReasonRepository = new ImportRepositoryHealthReasonLoaded();
            businessResult.Value = healthReasonRepository;

            using (var session = new PODataAccessSession(businessResult))
            {
                var healthReasonsResult = ImportRepositoryHealthReasonDal.LoadRepositoryHealthReasons(repositoryId);
                businessResult.Merge(healthReasonsResult);
                if (businessResult.IsSuccess)
                {
                    healthReasonRepository.HealthReasons = healthReasonsResult.Value;
                }
                if (businessResult.IsSuccess)
                {
                    var healthReasonFamiliesResult = ImportRepositoryHealthReasonDal.LoadRepositoryHealthReasonFamilies(repositoryId);
                    businessResult.Merge(healthReasonFamiliesResult);
                    if (businessResult.IsSuccess)
                    {
                        healthReasonRepository.HealthReasonFamilies = healthReasonFamiliesResult.Value;
                    }
                }
                if (businessResult.IsSuccess)
                {
                    var linksResult = ImportRepositoryDal.LoadRepositoryLinks(repositoryId);
                    businessResult.Merge(linksResult);
                    if (businessResult.IsSuccess)
                    {
                        healthReasonRepository.Links = linksResult.Value;
                    }
                }
                if (businessResult.IsSuccess)
                {
                    var healthReasonFamilyLinksResult = ImportRepositoryHealthReasonDal.LoadRepositoryHealthReasonFamilyLinks(repositoryId);
                    businessResult.Merge(healthReasonFamilyLinksResult);
                    if (businessResult.IsSuccess)
                    {
                        healthReasonRepository.HealthReasonFamilyLinks = healthReasonFamilyLinksResult.Value;
                    }
                }
                // Resources come last because their ids are read from the reasons and families
                // loaded above. With 2 families and 3 reasons the list holds 2 + 3 × 2 = 8 ids;
                // duplicates are not removed here.
                if (businessResult.IsSuccess)//get localized resources as last
                {
                    var resourcesIds = new List<String>();
                    foreach (ImportRepositoryHealthReasonFamily healthReasonFamily in healthReasonRepository.HealthReasonFamilies)
                    {
                        resourcesIds.Add(healthReasonFamily.NameResourceId);
                    }
                    foreach (ImportRepositoryHealthReason healthReason in healthReasonRepository.HealthReasons)
                    {
                        resourcesIds.Add(healthReason.NameResourceId);
                        resourcesIds.Add(healthReason.CommentResourceId);
                    }
                    // With no families and no reasons the id list is empty, no resource query is
                    // made and Resources keeps whatever the new repository object started with.
                    if (!resourcesIds.IsNullOrEmpty())
                    {
                        var resourcesResult = ImportRepositoryDal.LoadResources(resourcesIds);
                        businessResult.Merge(resourcesResult);

                        if (businessResult.IsSuccess)
                        {
                            healthReasonRepository.Resources = resourcesResult.Value;
                        }
                    }
                }


                session.Complete();
            }
            return businessResult;
        }

        /// <summary>
        /// With no current repository, every new reason and family counts as added and nothing is
        /// updated or deleted. Otherwise the two lists are compared item by item.
        /// </summary>
        public void ComputeDifferences(ImportRepository currentRepository, ImportRepository newRepository)
        {
            var currentHealthReasonRepository = currentRepository as ImportRepositoryHealthReasonLoaded;
            var newHealthReasonRepository = newRepository as ImportRepositoryHealthReasonLoaded;
            //if current repository is null, all are new repository
            if (currentRepository == null)
            {
                _differenceHealthReason = new ItemDifferences<ImportRepositoryHealthReason>();
                _differenceHealthReason.AddedItems = newHealthReasonRepository.HealthReasons;
                _differenceHealthReasonFamily = new ItemDifferences<ImportRepositoryHealthReasonFamily>();
                _differenceHealthReasonFamily.AddedItems = newHealthReasonRepository.HealthReasonFamilies;
                return;
            }

            // Each comparer decides which items count as the same and as changed; the helper
            // returns them split into added, updated and deleted lists.
            _differenceHealthReason = DifferenceHelper.GetDifferences(currentHealthReasonRepository.HealthReasons, newHealthReasonRepository.HealthReasons, new ImportRepositoryHealthReasonComparer());
            _differenceHealthReasonFamily = DifferenceHelper.GetDifferences(currentHealthReasonRepository.HealthReasonFamilies, newHealthReasonRepository.HealthReasonFamilies,  new ImportRepositoryHealthReasonFamilyComparer());
        }

        /// <summary>
        /// For each updated resource id, marks the family or reason that uses it as a name or
        /// comment as updated. Matching ignores case, and an item already in UpdatedItems (compared
        /// by Id) is not added twice. ComputeDifferences must have run first.
        /// </summary>
        public void AddUpdatedLocalizedResources(ImportRepository importRepository, List<ImportLocalizedResource> updatedResources)
        {
            if (importRepository == null)
            {
                throw new ArgumentNullException("importRepository");
            }
            if (updatedResources == null)
            {
                throw new ArgumentNullException("updatedResources");
            }
            var importHealthReasons = importRepository as ImportRepositoryHealthReasonLoaded;
            foreach (var localizedResource in updatedResources)
            {
                var isUpdated = false;
                // The loop stops at the first family whose name id matches, so a resource id
                // shared by two families marks only the first one.
                for (var i = 0; i < importHealthReasons.HealthReasonFamilies.Count && !isUpdated; i++)
                {
                    if (importHealthReasons.HealthReasonFamilies[i].NameResourceId.Equals(localizedResource.Id, StringComparison.OrdinalIgnoreCase))
                    {
                        isUpdated = true;
                        if (!_differenceHealthReasonFamily.UpdatedItems.Any(item => GuidHelper.IsEqual(item.Id, importHealthReasons.HealthReasonFamilies[i].Id)))
                        {
                            _differenceHealthReasonFamily.UpdatedItems.Add(importHealthReasons.HealthReasonFamilies[i]);
                        }
                    }
                }
                // Skipped entirely once a family matched, so a resource id used by both a family
                // and a reason marks only the family.
                for (var i = 0; i < importHealthReasons.HealthReasons.Count && !isUpdated; i++)
                {
                    if (importHealthReasons.HealthReasons[i].NameResourceId.Equals(localizedResource.Id, StringComparison.OrdinalIgnoreCase))
                    {
                        isUpdated = true;
                        if (!_differenceHealthReason.UpdatedItems.Any(item => GuidHelper.IsEqual(item.Id, importHealthReasons.HealthReasons[i].Id)))
                        {
                            _differenceHealthReason.UpdatedItems.Add(importHealthReasons.HealthReasons[i]);
                        }
                    }
                    // Tested even when the name matched on the same reason, since the loop
                    // condition is only checked after both tests; the Any guard keeps that reason
                    // from being added twice.
                    if (importHealthReasons.HealthReasons[i].CommentResourceId.Equals(localizedResource.Id, StringComparison.OrdinalIgnoreCase))
                    {
                        isUpdated = true;
                        if (!_differenceHealthReason.UpdatedItems.Any(item => GuidHelper.IsEqual(item.Id, importHealthReasons.HealthReasons[i].Id)))
                        {
                            _differenceHealthReason.UpdatedItems.Add(importHealthReasons.HealthReasons[i]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// True when either list set has an added, updated or deleted item; throws if
        /// ComputeDifferences has not been called.
        /// </summary>
        public bool HasDifference()
        {
            return _differenceHealthReasonFamily.HasDifferences() || _differenceHealthReason.HasDifferences();
        }

        /// <summary>
        /// Writes the stored differences in order: family and reason adds, family and reason
        /// updates, reason deletes, family deletes, then family link replacement and resource
        /// cleanup. Adds go families before reasons, while deletes go reasons before families. Any
        /// failure skips the remaining steps and leaves the session not completed.
        /// </summary>
        public BusinessResult SaveRepository(ImportRepository repository)
        {
            if (repository == null)
            {
                throw new ArgumentNullException("repository");
            }

            var businessResult = new BusinessResult();
            var healthReasonRepository = repository as ImportRepositoryHealthReasonLoaded;
            using (var session = new PODataAccessSession(businessResult))
            {
                if (businessResult.IsSuccess && !_differenceHealthReasonFamily.AddedItems.IsNullOrEmpty())
                {
                    businessResult.Merge(ImportRepositoryHealthReasonDal.AddRepositoryHealthReasonFamilies(repository.Id, _differenceHealthReasonFamily.AddedItems));
                }
                if (businessResult.IsSuccess && !_differenceHealthReason.AddedItems.IsNullOrEmpty())
                {
                    businessResult.Merge(ImportRepositoryHealthReasonDal.AddRepositoryHealthReasons(repository.Id, _differenceHealthReason.AddedItems));
                }
                if (businessResult.IsSuccess && !_differenceHealthReasonFamily.UpdatedItems.IsNullOrEmpty())
                {
                    businessResult.Merge(ImportRepositoryHealthReasonDal.UpdateRepositoryHealthReasonFamilies(repository.Id, _differenceHealthReasonFamily.UpdatedItems));
                }
                if (businessResult.IsSuccess && !_differenceHealthReason.UpdatedItems.IsNullOrEmpty())
                {
                    businessResult.Merge(ImportRepositoryHealthReasonDal.UpdateRepositoryHealthReasons(repository.Id, _differenceHealthReason.UpdatedItems));
                }
                if (businessResult.IsSuccess && !_differenceHealthReason.DeletedItems.IsNullOrEmpty())
                {
                    businessResult.Merge(ImportRepositoryHealthReasonDal.DeleteRepositoryHealthReasons(repository.Id, _differenceHealthReason.DeletedItems.Select(item => item.Id)));
                }
                if (businessResult.IsSuccess && !_differenceHealthReasonFamily.DeletedItems.IsNullOrEmpty())
                {
                    businessResult.Merge(ImportRepositoryHealthReasonDal.DeleteRepositoryHealthReasonFamilies(repository.Id, _differenceHealthReasonFamily.DeletedItems.Select(item => item.Id)));
                }
                // Family links are replaced as a whole, whatever the differences say: all stored
                // links for the repository are deleted, then the repository's current
                // HealthReasonFamilyLinks are inserted.
                if (businessResult.IsSuccess)
                {
                    businessResult.Merge(ImportRepositoryHealthReasonDal.DeleteRepositoryProjectConceptLinks(repository.Id));
                }
                if (businessResult.IsSuccess)
                {
                    businessResult.Merge(ImportRepositoryHealthReasonDal.AddRepositoryProjectConceptLinks(repository.Id, healthReasonRepository.HealthReasonFamilyLinks));
                }
                if (businessResult.IsSuccess)
                {
                    // Only resources of deleted items are removed; those of updated items stay.
                    // Union drops repeats, so a deleted family named by id "x" and a deleted
                    // reason whose name and comment both use "y" yield two ids, "x" and "y".
                    var resourcesIdsToDelete = _differenceHealthReasonFamily.DeletedItems.Select(item => item.NameResourceId)
                        .Union(_differenceHealthReason.DeletedItems.Select(item => item.NameResourceId))
                        .Union(_differenceHealthReason.DeletedItems.Select(item => item.CommentResourceId)).ToList();
                    if (!resourcesIdsToDelete.IsNullOrEmpty())
                    {
                        businessResult.Merge(ResourcesAccessor.DeleteResources(new System.Collections.ObjectModel.ReadOnlyCollection<string>(resourcesIdsToDelete)));
                    }
                }

                // Complete is reached only when every step succeeded; otherwise the session is
                // disposed without being marked complete.
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Passes straight to the data layer's CheckPossibleRepositoryLinks and returns its result
        /// unchanged.
        /// </summary>
        public BusinessResult<List<ImportRepositoryLink>> RemoveUnknownRepositoryLinks(Guid repositoryId, List<ImportRepositoryLink> links)
        {
            return ImportRepositoryHealthReasonDal.CheckPossibleRepositoryLinks(repositoryId, links);
        }

        /// <summary>
        /// Looks only at updated health reasons, not families. A concept id that matches an updated
        /// family but no updated reason returns false.
        /// </summary>
        public bool IsUpdated(Guid repositoryConceptId)
        {
            return _differenceHealthReason.UpdatedItems.Any(item => item.Id.IsEqual(repositoryConceptId));
        }

        /// <summary>
        /// Builds one concept key per strong link, loads the matching user health reasons in one
        /// call, and maps each found user reason id to the name to store. The map then goes with
        /// the new repository and the links to the data layer. With no strong links nothing is
        /// loaded or saved, and the fresh result is returned untouched.
        /// </summary>
        public BusinessResult UpdateStrongLinks(ImportRepository currentRepository, ImportRepository newRepository, List<ImportRepositoryConceptLink> strongLinks)
        {
            var businessResult = new BusinessResult();
            var healthReasonRepository = currentRepository as ImportRepositoryHealthReasonLoaded;

            if (!strongLinks.IsNullOrEmpty())
            {
                var updatedResources = new Dictionary<Guid, string>();
                var userConceptKeys = new List<ConceptKey>();
                foreach (var strongLink in strongLinks)
                {
                    userConceptKeys.Add(new ConceptKey { DomainId = strongLink.DomainId, ConceptId = strongLink.ConceptId });
                }
                var userHealthReasons = HealthReasonDal.LoadHealthReasons(userConceptKeys);
                businessResult.Merge(userHealthReasons);
                if (businessResult.IsSuccess)
                {
                    foreach (var strongLink in strongLinks)
                    {
                        // The import reason is looked up in the current repository, not the new
                        // one, by the link's RepositoryConceptId; the user reason is looked up by
                        // the link's ConceptId.
                        var importHealthReason = healthReasonRepository.HealthReasons.FirstOrDefault(item => item.Id.IsEqual(strongLink.RepositoryConceptId));
                        var userHealthReason = userHealthReasons.Value.FirstOrDefault(item => item.Id.IsEqual(strongLink.ConceptId));

                        if (importHealthReason != null && userHealthReason != null)
                        {
                            // The helper gets the import reason's name resource id, the user's
                            // current name and both repositories' resources, and returns the
                            // localized resource whose Text should become the user reason's name,
                            // or null.
                            var curLocalizedResource = ImportRepositoryHelper.GetCorrespondingLocalizedResource(importHealthReason.NameResourceId, userHealthReason.Name, currentRepository.Resources, newRepository.Resources);
                            if (curLocalizedResource != null)
                            {
                                // The indexer overwrites, so when several strong links point at
                                // the same user reason, the text from the last of them wins.
                                updatedResources[userHealthReason.Id] = curLocalizedResource.Text;
                            }
                        }
                        // When no translated text is found, the user's current name is kept, so
                        // every user reason that is found gets exactly one entry. Keys are user
                        // concept ids, so two strong links to the same user reason share one
                        // entry, holding the last translated text found.
                        if (userHealthReason != null && !updatedResources.ContainsKey(strongLink.ConceptId))//default name can replace name
                        {
                            updatedResources.Add(userHealthReason.Id, userHealthReason.Name);
                        }
                    }
                }
                if (businessResult.IsSuccess)
                {
                    businessResult.Merge(ImportRepositoryHealthReasonDal.UpdateStrongLinks(newRepository as ImportRepositoryHealthReasonLoaded, strongLinks, updatedResources));
                }
            }
            return businessResult;
        }

        public BusinessResult UpdateWeakLinks(ImportRepository importRepository, List<ImportRepositoryConceptLink> weakLinks)
        {
            return new BusinessResult();
        }

        /// <summary>
        /// Load user concepts (health reasons) corresponding the passed key
        /// </summary>
        /// <param name="userConceptKeys">Concepts keys</param>
        public BusinessResult<List<ImportUserConcept>> LoadUserConcepts(IEnumerable<ConceptKey> userConceptKeys)
        {
            return ImportRepositoryHealthReasonDal.LoadUserConcepts(userConceptKeys);
        }
        #endregion

    }
}
