/*
 * Works out how a breed repository being imported differs from the one already stored, covering
 * breeds, cross breeds and pig breeding organizations, and then writes those changes.
 * LoadRepositoryContent reads the stored content into an ImportRepositoryBreedLoaded.
 * ComputeDifferences fills the three difference fields, which stay in the instance between calls.
 * AddUpdatedLocalizedResources, HasDifference, IsUpdated and SaveRepository then read and extend
 * those fields, so ComputeDifferences must run first on the same instance. UpdateStrongLinks then
 * rewrites links between repository concepts and farm breeds, sending the breed names it resolves
 * from localized resources.
 */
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
    /// Import manager of breed resources
    /// </summary>
    /// <remarks>
    /// All instance members of this class are not thread-safe
    /// </remarks>
    internal class ImportRepositoryBreedManager : IImportRepositoryResourceManager
    {
        #region Fields

        /// <summary>
        /// Current version of the structure persisted in the database
        /// </summary>
        private const short _currentStructuralVersion = 1;

        /// <summary>
        /// Minimal version of the structure supported for import
        /// </summary>
        private const short _minimalStructuralVersion = 1;

        /// <summary>
        /// Added, updated and deleted breeds found by the last ComputeDifferences call, and null
        /// before it. AddUpdatedLocalizedResources can add more entries to its UpdatedItems, and
        /// SaveRepository removes the name resources of its DeletedItems.
        /// </summary>
        private ItemDifferences<ImportRepositoryBreed> _differenceBreeds;

        /// <summary>
        /// Cross breed changes from the last ComputeDifferences call, and null before it. IsUpdated
        /// checks them, but no localized resources are tied to them here.
        /// </summary>
        private ItemDifferences<ImportRepositoryCrossBreed> _differenceCrossBreeds;

        /// <summary>
        /// Pig breeding organization changes from the last ComputeDifferences call. They are saved
        /// and count towards HasDifference, but IsUpdated never looks at them.
        /// </summary>
        private ItemDifferences<ImportRepositoryPigBreedingOrganization> _differencePigBreedingOrganizations;

        #endregion

        #region Properties

        /// <summary>
        /// DB Structural version of the current resource
        /// </summary>
        public short CurrentStructuralVersion
        {
            get
            {
                return _currentStructuralVersion;
            }
        }

        /// <summary>
        /// Compatible minimal DB Structural version
        /// </summary>
        public short MinimalStructuralVersion
        {
            get
            {
                return _minimalStructuralVersion;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Add updated resources
        /// </summary>
        /// <param name="importRepository">The import repository</param>
        /// <param name="updatedResources">The updated resources</param>
        public void AddUpdatedLocalizedResources(ImportRepository importRepository, List<ImportLocalizedResource> updatedResources)
        {
            // Both arguments are required. The breed difference field must also have been set by
            // ComputeDifferences.
            if (importRepository == null)
            {
                throw new ArgumentNullException("importRepository");
            }

            if (updatedResources == null)
            {
                throw new ArgumentNullException("updatedResources");
            }

            // The repository must be an ImportRepositoryBreedLoaded for the loop below to reach
            // its breeds.
            ImportRepositoryBreedLoaded importBreed = importRepository as ImportRepositoryBreedLoaded;
            foreach (ImportLocalizedResource localizedResource in updatedResources)
            {
                // Stops the inner loop at the first breed whose NameResourceId matches, so each
                // updated resource marks at most one breed.
                bool isUpdated = false;
                for (int iBreed = 0; iBreed < importBreed.Breeds.Count && !isUpdated; iBreed++)
                {
                    // Resource ids are matched without regard to case, so "Abc" and "abc" count as
                    // the same resource.
                    if (importBreed.Breeds[iBreed].NameResourceId.Equals(localizedResource.Id, StringComparison.OrdinalIgnoreCase))
                    {
                        isUpdated = true;
                        // A breed already in UpdatedItems, whether from ComputeDifferences or an
                        // earlier resource, is matched by Id and not added a second time. That
                        // keeps SaveRepository from updating it twice.
                        if (!_differenceBreeds.UpdatedItems.Any(item => GuidHelper.IsEqual(item.Id, importBreed.Breeds[iBreed].Id)))
                        {
                            _differenceBreeds.UpdatedItems.Add(importBreed.Breeds[iBreed]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Checks the difference between two repositories
        /// </summary>
        /// <param name="currentRepository">The currently persisted repository</param>
        /// <param name="newRepository">The new repository being imported</param>
        public void ComputeDifferences(ImportRepository currentRepository, ImportRepository newRepository)
        {
            // The casts give null when an argument is null or not a breed repository. The current
            // repository is null on a first import.
            ImportRepositoryBreedLoaded currentBreedRepository = currentRepository as ImportRepositoryBreedLoaded;
            ImportRepositoryBreedLoaded newBreedRepository = newRepository as ImportRepositoryBreedLoaded;

            // With nothing stored yet, every concept of the new repository counts as an addition.
            // The added lists are the new repository's own list instances, not copies.
            if (currentRepository == null)
            {
                _differenceBreeds = new ItemDifferences<ImportRepositoryBreed>();
                _differenceCrossBreeds = new ItemDifferences<ImportRepositoryCrossBreed>();
                _differencePigBreedingOrganizations = new ItemDifferences<ImportRepositoryPigBreedingOrganization>();
                _differenceBreeds.AddedItems = newBreedRepository.Breeds;
                _differenceCrossBreeds.AddedItems = newBreedRepository.CrossBreeds;
                _differencePigBreedingOrganizations.AddedItems = newBreedRepository.PigBreedingOrganizations;
            }
            else
            {
                // Otherwise each concept type is compared by its own comparer, which splits items
                // into added, updated and deleted.
                _differenceBreeds = DifferenceHelper.GetDifferences(currentBreedRepository.Breeds, newBreedRepository.Breeds, new ImportRepositoryBreedComparer());
                _differenceCrossBreeds = DifferenceHelper.GetDifferences(currentBreedRepository.CrossBreeds, newBreedRepository.CrossBreeds, new ImportRepositoryCrossBreedComparer());
                _differencePigBreedingOrganizations = DifferenceHelper.GetDifferences(currentBreedRepository.PigBreedingOrganizations, newBreedRepository.PigBreedingOrganizations, new ImportRepositoryPigBreedingOrganizationComparer());
            }
        }

        /// <summary>
        /// Checks if resources have differences 
        /// </summary>
        /// <returns>True if there are differences in resources, false otherwise</returns>
        public bool HasDifference()
        {
            // Evaluation stops at the first type that reports a change, so the result is true if
            // any of the three has one.
            return DifferenceHelper.HasDifferences(_differenceBreeds) ||
                DifferenceHelper.HasDifferences(_differenceCrossBreeds) ||
                DifferenceHelper.HasDifferences(_differencePigBreedingOrganizations);
        }

        /// <summary>
        /// Checks if concept has been updated
        /// </summary>
        /// <param name="repositoryConceptId">Concept to check</param>
        /// <returns>True is the concept has been updated</returns>
        public bool IsUpdated(Guid repositoryConceptId)
        {
            // Only breeds and cross breeds are searched. An organization id always gives false
            // here.
            return _differenceBreeds.UpdatedItems.Any(item => GuidHelper.IsEqual(item.Id, repositoryConceptId)) ||
                _differenceCrossBreeds.UpdatedItems.Any(item => GuidHelper.IsEqual(item.Id, repositoryConceptId));
        }

        /// <summary>
        /// Load repositories concepts
        /// </summary>
        /// <param name="repositoryId">The id of the repository</param>
        public BusinessResult<ImportRepository> LoadRepositoryContent(Guid repositoryId)
        {
            // The value is attached before loading, so a caller still gets the partly filled
            // repository when a step fails.
            BusinessResult<ImportRepository> result = new BusinessResult<ImportRepository>();
            ImportRepositoryBreedLoaded resource = new ImportRepositoryBreedLoaded();
            result.Value = resource;

            // Each load below runs only while every earlier step has succeeded, so the first
            // failure skips the rest and its messages stay merged into result.
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                BusinessResult<List<ImportRepositoryBreed>> loadedBreeds = ImportRepositoryBreedDal.LoadRepositoryBreeds(repositoryId);
                result.Merge(loadedBreeds);
                if (result.IsSuccess)
                {
                    resource.Breeds = loadedBreeds.Value;
                }

                if (result.IsSuccess)
                {
                    BusinessResult<List<ImportRepositoryCrossBreed>> loadedCrossBreeds = ImportRepositoryBreedDal.LoadRepositoryCrossBreeds(repositoryId);
                    result.Merge(loadedCrossBreeds);
                    if (result.IsSuccess)
                    {
                        resource.CrossBreeds = loadedCrossBreeds.Value;
                    }
                }

                if (result.IsSuccess)
                {
                    BusinessResult<List<ImportRepositoryPigBreedingOrganization>> loadedPigBreedingOrganizations = ImportRepositoryBreedDal.LoadRepositoryPigBreedingOrganizations(repositoryId);
                    result.Merge(loadedPigBreedingOrganizations);
                    if (result.IsSuccess)
                    {
                        resource.PigBreedingOrganizations = loadedPigBreedingOrganizations.Value;
                    }
                }

                if (result.IsSuccess)
                {
                    // Links come from the shared repository data access, not the breed-specific
                    // one.
                    BusinessResult<List<ImportRepositoryLink>> loadedLinks = ImportRepositoryDal.LoadRepositoryLinks(repositoryId);
                    result.Merge(loadedLinks);
                    if (result.IsSuccess)
                    {
                        resource.Links = loadedLinks.Value;
                    }
                }

                if (result.IsSuccess)
                {
                    // Load resources
                    List<string> resourcesIds = new List<string>();
                    // Only breed name resources are gathered. Cross breeds and organizations bring
                    // no localized text into Resources.
                    foreach (ImportRepositoryBreed resourceConcept in resource.Breeds)
                    {
                        resourcesIds.Add(resourceConcept.NameResourceId);
                    }

                    // With no breeds there is nothing to query, and Resources keeps its default
                    // value.
                    if (!resourcesIds.IsNullOrEmpty())
                    {
                        BusinessResult<List<ImportLocalizedResource>> buisnessResult = ImportRepositoryDal.LoadResources(resourcesIds);
                        result.Merge(buisnessResult);
                        if (result.IsSuccess)
                        {
                            resource.Resources = buisnessResult.Value;
                        }
                    }
                }

                session.Complete();
            }
            return result;
        }

        /// <summary>
        /// Load concepts whose domains are managed by the current resource manager for which concepts are in the given list of user concepts
        /// </summary>
        /// <param name="userConceptKeys">The key of user concepts</param>
        /// <returns>The list of loaded user concepts that are candidates for building links</returns>
        public BusinessResult<List<ImportUserConcept>> LoadUserConcepts(IEnumerable<ConceptKey> userConceptKeys)
        {
            // Delegates straight to the breed data access, so only breed-domain user concepts are
            // returned.
            return ImportRepositoryBreedDal.LoadUserConcepts(userConceptKeys);
        }

        /// <summary>
        /// Remove all links that do not match any concept in the database
        /// </summary>
        /// <param name="repositoryId">Identifier of the repository</param>
        /// <param name="links">List of repository links</param>
        public BusinessResult<List<ImportRepositoryLink>> RemoveUnknownRepositoryLinks(Guid repositoryId, List<ImportRepositoryLink> links)
        {
            // Delegates to the shared data access and returns whatever links it keeps for this
            // repository.
            return ImportRepositoryDal.CheckPossibleRepositoryLinks(repositoryId, links);
        }

        /// <summary>
        /// Saves the additions, the updates and the deletions opereted by the repository
        /// </summary>
        /// <param name="repository">The repository to integrate</param>
        public BusinessResult SaveRepository(ImportRepository repository)
        {
            // ComputeDifferences must already have run, because every step below reads the
            // difference fields.
            if (repository == null)
            {
                throw new ArgumentNullException("repository");
            }

            BusinessResult result = new BusinessResult();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                #region Saving

                // Additions run organizations, then breeds, then cross breeds. Updates follow the
                // same order, and deletions run the other way round. Each step runs only if all
                // earlier ones succeeded and only when its list is not empty.
                if (result.IsSuccess && !_differencePigBreedingOrganizations.AddedItems.IsNullOrEmpty())
                {
                    result.Merge(ImportRepositoryBreedDal.AddRepositoryPigBreedingOrganizations(repository.Id, _differencePigBreedingOrganizations.AddedItems));
                }

                if (result.IsSuccess && !_differenceBreeds.AddedItems.IsNullOrEmpty())
                {
                    result.Merge(ImportRepositoryBreedDal.AddRepositoryBreeds(repository.Id, _differenceBreeds.AddedItems));
                }

                if (result.IsSuccess && !_differenceCrossBreeds.AddedItems.IsNullOrEmpty())
                {
                    result.Merge(ImportRepositoryBreedDal.AddRepositoryCrossBreeds(repository.Id, _differenceCrossBreeds.AddedItems));
                }

                if (result.IsSuccess && !_differencePigBreedingOrganizations.UpdatedItems.IsNullOrEmpty())
                {
                    result.Merge(ImportRepositoryBreedDal.UpdateRepositoryPigBreedingOrganizations(repository.Id, _differencePigBreedingOrganizations.UpdatedItems));
                }

                if (result.IsSuccess && !_differenceBreeds.UpdatedItems.IsNullOrEmpty())
                {
                    result.Merge(ImportRepositoryBreedDal.UpdateRepositoryBreeds(repository.Id, _differenceBreeds.UpdatedItems));
                }

                if (result.IsSuccess && !_differenceCrossBreeds.UpdatedItems.IsNullOrEmpty())
                {
                    result.Merge(ImportRepositoryBreedDal.UpdateRepositoryCrossBreeds(repository.Id, _differenceCrossBreeds.UpdatedItems));
                }

                if (result.IsSuccess && !_differenceCrossBreeds.DeletedItems.IsNullOrEmpty())
                {
                    // Deletions send only the concept ids, not the whole items.
                    result.Merge(ImportRepositoryBreedDal.DeleteRepositoryCrossBreeds(repository.Id, _differenceCrossBreeds.DeletedItems.Select(item => item.Id)));
                }

                if (result.IsSuccess && !_differenceBreeds.DeletedItems.IsNullOrEmpty())
                {
                    result.Merge(ImportRepositoryBreedDal.DeleteRepositoryBreeds(repository.Id, _differenceBreeds.DeletedItems.Select(item => item.Id)));
                }

                if (result.IsSuccess && !_differencePigBreedingOrganizations.DeletedItems.IsNullOrEmpty())
                {
                    result.Merge(ImportRepositoryBreedDal.DeleteRepositoryPigBreedingOrganizations(repository.Id, _differencePigBreedingOrganizations.DeletedItems.Select(item => item.Id)));
                }

                if (result.IsSuccess)
                {
                    // Delete resources of deleted breeds
                    List<string> associatedResourcesIdentifier = _differenceBreeds.DeletedItems.Select(item => item.NameResourceId).ToList();
                    if (!associatedResourcesIdentifier.IsNullOrEmpty())
                    {
                        // Breed names live in separate localized resources, so deleting a breed
                        // row alone would leave its name text behind. The ids are passed as a
                        // ReadOnlyCollection.
                        result.Merge(ResourcesAccessor.DeleteResources(new System.Collections.ObjectModel.ReadOnlyCollection<string>(associatedResourcesIdentifier)));
                    }
                }

                #endregion

                // The session is completed only when every step succeeded. Otherwise it is
                // disposed without Complete, and the failure details are returned in result.
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Update strong links ids that were temporary
        /// </summary>
        /// <param name="currentRepository">The current repository</param>
        /// <param name="newRepository">The new repository</param>
        /// <param name="strongLinks">Strong links</param>
        public BusinessResult UpdateStrongLinks(ImportRepository currentRepository, ImportRepository newRepository, List<ImportRepositoryConceptLink> strongLinks)
        {
            BusinessResult result = new BusinessResult();

            // A null or empty list skips both steps and returns the new, untouched result.
            if (!strongLinks.IsNullOrEmpty())
            {
                result.Merge(UpdateBreedStrongLinks(currentRepository, newRepository, strongLinks));

                // Cross breed links are updated only after the breed links succeed.
                if (result.IsSuccess)
                {
                    result.Merge(UpdateCrossBreedStrongLinks(currentRepository, newRepository, strongLinks));
                }
            }

            return result;
        }

        /// <summary>
        /// Update strong links for breeds
        /// </summary>
        /// <param name="currentRepository">The current repository</param>
        /// <param name="newRepository">The new repository</param>
        /// <param name="strongLinks">Strong links</param>
        private BusinessResult UpdateBreedStrongLinks(ImportRepository currentRepository, ImportRepository newRepository, List<ImportRepositoryConceptLink> strongLinks)
        {
            BusinessResult result = new BusinessResult();

            // The current repository supplies the stored breeds whose name resource ids lead to
            // the localized text.
            ImportRepositoryBreedLoaded currentBreed = currentRepository as ImportRepositoryBreedLoaded;

            if (!strongLinks.IsNullOrEmpty())
            {
                // Maps a farm breed id to the name text that UpdateBreedStrongLinks passes to the
                // data access. Each id appears at most once.
                Dictionary<Guid, string> resourceNames = new Dictionary<Guid, string>();

                // One key is built per strong link, so two links to the same concept give two
                // identical keys.
                List<ConceptKey> breedKeys = new List<ConceptKey>();
                foreach (ImportRepositoryConceptLink strongLink in strongLinks)
                {
                    breedKeys.Add(new ConceptKey { DomainId = strongLink.DomainId, ConceptId = strongLink.ConceptId });
                }

                // A failure here stops the name lookup and the save below.
                BusinessResult<List<Breed>> loadedBreeds = BreedDal.LoadBreeds(breedKeys);
                result.Merge(loadedBreeds);

                // Update resource for breed if not already done
                if (result.IsSuccess)
                {
                    foreach (ImportRepositoryConceptLink strongLink in strongLinks)
                    {
                        // Finds the stored repository breed for this link by RepositoryConceptId.
                        // It is null when the concept does not exist in the current repository.
                        ImportRepositoryBreed currentLawResource = currentBreed.Breeds.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, strongLink.RepositoryConceptId));
                        // Finds the farm breed the link points to by ConceptId.
                        Breed law = loadedBreeds.Value.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, strongLink.ConceptId));

                        // Update resources
                        if (currentLawResource != null && law != null)
                        {
                            // Retrieve breed's assigned identifier in current repository and import resource
                            ImportLocalizedResource resource = ImportRepositoryHelper.GetCorrespondingLocalizedResource(currentLawResource.NameResourceId, law.Name, currentRepository.Resources, newRepository.Resources);
                            // The first name found for a breed wins. For example, if two links
                            // point to breed B, the second link's text is ignored because B is
                            // already a key.
                            if (resource != null && !resourceNames.ContainsKey(law.Id))
                            {
                                resourceNames.Add(law.Id, resource.Text);
                            }
                        }

                        // Falls back to the farm breed's stored name when no localized name was
                        // found. Two links to the same concept keep the first name found.
                        if (law != null && !resourceNames.ContainsKey(strongLink.ConceptId))
                        {
                            resourceNames.Add(law.Id, law.Name);
                        }
                    }
                }

                // Save breeds
                if (result.IsSuccess)
                {
                    // The new repository is used here, so the links are written against the ids
                    // being imported, together with the resolved names.
                    result.Merge(ImportRepositoryBreedDal.UpdateBreedStrongLinks(newRepository as ImportRepositoryBreedLoaded, strongLinks, resourceNames));
                }
            }

            return result;
        }

        /// <summary>
        /// Update strong links for cross breeds
        /// </summary>
        /// <param name="currentRepository">The current repository</param>
        /// <param name="newRepository">The new repository</param>
        /// <param name="strongLinks">Strong links</param>
        private BusinessResult UpdateCrossBreedStrongLinks(ImportRepository currentRepository, ImportRepository newRepository, List<ImportRepositoryConceptLink> strongLinks)
        {
            // Cross breed links need no name lookup and go straight to the data access with the
            // new repository.
            return ImportRepositoryBreedDal.UpdateCrossBreedStrongLinks(newRepository as ImportRepositoryBreedLoaded, strongLinks);
        }

        /// <summary>
        /// Update weak links ids that were temporary
        /// </summary>
        /// <param name="importRepository">The import repository</param>
        /// <param name="weakLinks">Weak links</param>
        public BusinessResult UpdateWeakLinks(ImportRepository importRepository, List<ImportRepositoryConceptLink> weakLinks)
        {
            // No weak link
            return new BusinessResult();
        }

        #endregion
    }
}
