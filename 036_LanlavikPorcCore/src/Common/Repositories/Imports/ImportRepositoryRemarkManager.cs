/*
 * Tracks which remarks, remark categories and remark list values one import of a remark repository
 * adds, updates or deletes, and writes those changes to the database. ComputeDifferences fills
 * three ItemDifferences fields from a current and a new repository. AddUpdatedLocalizedResources,
 * HasDifference, IsUpdated and SaveRepository then read or extend those fields, so
 * ComputeDifferences has to run first on the same instance. LoadRepositoryContent builds the
 * ImportRepositoryRemarkLoaded that these methods cast to. The strong-link updates rename linked
 * remarks and categories from the repository's localized resources.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Common.Remarks;

namespace Lanlavik.Porc.Core.Common.Repositories.Imports
{
    internal class ImportRepositoryRemarkManager : IImportRepositoryResourceManager
    {
        /// <summary>
        /// Both structural versions are 1 and are only exposed through the two properties below.
        /// </summary>
        private const short _currentStructuralVersion = 1;
        private const short _minimalStructuralVersion = 1;

        /// <summary>
        /// These three fields stay null until ComputeDifferences assigns them, so it must run
        /// before any member that reads them.
        /// </summary>
        private ItemDifferences<ImportRepositoryRemark> _differenceRemarks;
        private ItemDifferences<ImportRepositoryRemarksCategory> _differenceRemarksCategories;
        private ItemDifferences<ImportRepositoryRemarkListValue> _differenceRemarkListValues;

        #region IImportRepositoryResourceManager Members

        public short CurrentStructuralVersion
        {
            get
            {
                return _currentStructuralVersion;
            }
        }

        public short MinimalStructuralVersion
        {
            get
            {
                return _minimalStructuralVersion;
            }
        }

        /// <summary>
        /// Marks items whose text resource changed as updated. Each resource id is matched, without
        /// regard to case, first against remark name ids, then against category name ids, then
        /// against list value ids. For example, if resource "N1" names both a remark and a
        /// category, only the remark is added. An item whose Id is already in UpdatedItems is not
        /// added twice.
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

            // The cast relies on the repository being an ImportRepositoryRemarkLoaded, as
            // LoadRepositoryContent produces.
            var importRemark = importRepository as ImportRepositoryRemarkLoaded;

            foreach (ImportLocalizedResource resource in updatedResources)
            {
                // found also stops the later loops, so one resource marks at most one item.
                bool found = false;

                for (int i = 0; i < importRemark.Remarks.Count && !found; i++)
                {
                    if (importRemark.Remarks[i].NameResourceId.Equals(resource.Id, StringComparison.OrdinalIgnoreCase))
                    {
                        found = true;

                        // Any runs the lambda at once, while i still points at the matched remark,
                        // so the Id check uses that remark.
                        if (!_differenceRemarks.UpdatedItems.Any<ImportRepositoryRemark>(item => { return GuidHelper.IsEqual(item.Id, importRemark.Remarks[i].Id); }))
                        {
                            _differenceRemarks.UpdatedItems.Add(importRemark.Remarks[i]);
                        }
                    }
                }

                for (int i = 0; i < importRemark.RemarksCategories.Count && !found; i++)
                {
                    if (importRemark.RemarksCategories[i].NameResourceId.Equals(resource.Id, StringComparison.OrdinalIgnoreCase))
                    {
                        found = true;

                        if (!_differenceRemarksCategories.UpdatedItems.Any<ImportRepositoryRemarksCategory>(item => { return GuidHelper.IsEqual(item.Id, importRemark.RemarksCategories[i].Id); }))
                        {
                            _differenceRemarksCategories.UpdatedItems.Add(importRemark.RemarksCategories[i]);
                        }
                    }
                }

                for (int i = 0; i < importRemark.RemarkListValues.Count && !found; i++)
                {
                    if (importRemark.RemarkListValues[i].ValueResourceId.Equals(resource.Id, StringComparison.OrdinalIgnoreCase))
                    {
                        found = true;

                        if (!_differenceRemarkListValues.UpdatedItems.Any(item => { return GuidHelper.IsEqual(item.Id, importRemark.RemarkListValues[i].Id); }))
                        {
                            _differenceRemarkListValues.UpdatedItems.Add(importRemark.RemarkListValues[i]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// With no current repository, every remark, category and list value of the new one is
        /// recorded as added. Otherwise DifferenceHelper compares each pair of lists with the
        /// matching comparer. Each call replaces all three fields, dropping anything
        /// AddUpdatedLocalizedResources added before.
        /// </summary>
        public void ComputeDifferences(ImportRepository currentRepository, ImportRepository newRepository)
        {
            // Both casts happen before the null test; when currentRepository is null only
            // newRemark is used.
            ImportRepositoryRemarkLoaded currentRemark = currentRepository as ImportRepositoryRemarkLoaded;
            ImportRepositoryRemarkLoaded newRemark = newRepository as ImportRepositoryRemarkLoaded;

            if (currentRepository == null)
            {
                _differenceRemarks = new ItemDifferences<ImportRepositoryRemark>();
                _differenceRemarksCategories = new ItemDifferences<ImportRepositoryRemarksCategory>();
                _differenceRemarkListValues = new ItemDifferences<ImportRepositoryRemarkListValue>();

                // The added lists are the new repository's own list objects, assigned by
                // reference.
                _differenceRemarks.AddedItems = newRemark.Remarks;
                _differenceRemarksCategories.AddedItems = newRemark.RemarksCategories;
                _differenceRemarkListValues.AddedItems = newRemark.RemarkListValues;
            }
            else
            {
                _differenceRemarks = DifferenceHelper.GetDifferences(currentRemark.Remarks, newRemark.Remarks, new ImportRepositoryRemarkComparer());
                _differenceRemarksCategories = DifferenceHelper.GetDifferences(currentRemark.RemarksCategories, newRemark.RemarksCategories, new ImportRepositoryRemarksCategoryComparer());
                _differenceRemarkListValues = DifferenceHelper.GetDifferences(currentRemark.RemarkListValues, newRemark.RemarkListValues, new ImportRepositoryRemarkListValueComparer());
            }
        }

        /// <summary>
        /// The || stops at the first kind for which DifferenceHelper.HasDifferences is true, so
        /// later kinds are not checked.
        /// </summary>
        public bool HasDifference()
        {
            return DifferenceHelper.HasDifferences(_differenceRemarks)
                   || DifferenceHelper.HasDifferences(_differenceRemarksCategories)
                   || DifferenceHelper.HasDifferences(_differenceRemarkListValues);
        }

        /// <summary>
        /// Matches the id against the Ids of updated remarks and then updated categories, as filled
        /// by ComputeDifferences and AddUpdatedLocalizedResources.
        /// </summary>
        public bool IsUpdated(Guid repositoryConceptId)
        {
            return _differenceRemarks.UpdatedItems.Any<ImportRepositoryRemark>(item => { return GuidHelper.IsEqual(item.Id, repositoryConceptId); })
                   || _differenceRemarksCategories.UpdatedItems.Any<ImportRepositoryRemarksCategory>(item => { return GuidHelper.IsEqual(item.Id, repositoryConceptId); });
        }

        /// <summary>
        /// Loads a repository in stages inside one data access session: remarks, categories, list
        /// values, links, then the localized resources named by the remarks. Each stage runs only
        /// while the merged result still reports success. result.Value is set up front, so after a
        /// failure it holds an ImportRepositoryRemarkLoaded filled only up to the failing stage.
        /// </summary>
        public BusinessResult<ImportRepository> LoadRepositoryContent(Guid repositoryId)
        {
            BusinessResult<ImportRepository> result = new BusinessResult<ImportRepository>();
            ImportRepositoryRemarkLoaded remark = new ImportRepositoryRemarkLoaded();
            result.Value = remark;

            using (PODataAccessSession sc = new PODataAccessSession(result))
            {
                BusinessResult<List<ImportRepositoryRemark>> remarksResult = ImportRepositoryRemarkDal.LoadRepositoryRemarks(repositoryId);

                result.Merge(remarksResult);

                if (result.IsSuccess)
                {
                    remark.Remarks = remarksResult.Value;
                }

                if (result.IsSuccess)
                {
                    BusinessResult<List<ImportRepositoryRemarksCategory>> remarkCategoriesResult = ImportRepositoryRemarkDal.LoadRepositoryRemarksCategories(repositoryId);

                    result.Merge(remarkCategoriesResult);

                    if (result.IsSuccess)
                    {
                        remark.RemarksCategories = remarkCategoriesResult.Value;
                    }
                }

                if (result.IsSuccess)
                {
                    BusinessResult<List<ImportRepositoryRemarkListValue>> remarkListValuesResult = ImportRepositoryRemarkDal.LoadRepositoryRemarkListValues(repositoryId);

                    result.Merge(remarkListValuesResult);

                    if (result.IsSuccess)
                    {
                        remark.RemarkListValues = remarkListValuesResult.Value;
                    }
                }

                if (result.IsSuccess)
                {
                    BusinessResult<List<ImportRepositoryLink>> repositoryLinksResult = ImportRepositoryDal.LoadRepositoryLinks(repositoryId);

                    result.Merge(repositoryLinksResult);

                    if (result.IsSuccess)
                    {
                        remark.Links = repositoryLinksResult.Value;
                    }
                }

                // Query resources
                if (result.IsSuccess)
                {
                    // Only remark name resource ids are gathered; with no remarks, no resource
                    // query runs and Resources is left unassigned here.
                    List<string> idList = new List<string>();

                    foreach (ImportRepositoryRemark remarkItem in remark.Remarks)
                    {
                        idList.Add(remarkItem.NameResourceId);
                    }

                    if (!idList.IsNullOrEmpty())
                    {
                        BusinessResult<List<ImportLocalizedResource>> resourcesResult = ImportRepositoryDal.LoadResources(idList);

                        result.Merge(resourcesResult);

                        if (result.IsSuccess)
                        {
                            remark.Resources = resourcesResult.Value;
                        }
                    }
                }

                // Complete is called whatever the stages returned, unlike in SaveRepository.
                sc.Complete();
            }

            return result;
        }

        public BusinessResult<List<ImportUserConcept>> LoadUserConcepts(IEnumerable<ConceptKey> userConceptKeys)
        {
            return ImportRepositoryRemarkDal.LoadUserConcepts(userConceptKeys);
        }

        /// <summary>
        /// Returns whatever ImportRepositoryDal.CheckPossibleRepositoryLinks gives for these links;
        /// this method adds no filtering of its own.
        /// </summary>
        public BusinessResult<List<ImportRepositoryLink>> RemoveUnknownRepositoryLinks(Guid repositoryId, List<ImportRepositoryLink> links)
        {
            return ImportRepositoryDal.CheckPossibleRepositoryLinks(repositoryId, links);
        }

        /// <summary>
        /// Writes the computed differences in one data access session: adds, then updates, then
        /// deletes, then removal of the deleted remarks' resources. Adds and updates go categories,
        /// remarks, list values. Deletes run the other way round: list values, then remarks, then
        /// categories. List values carry a RemarkId and are written after remarks but deleted
        /// before them. Each step runs only while the result still succeeds.
        /// </summary>
        public BusinessResult SaveRepository(ImportRepository repository)
        {
            if (repository == null)
            {
                throw new ArgumentNullException("repository");
            }

            BusinessResult result = new BusinessResult();

            using (PODataAccessSession sc = new PODataAccessSession(result))
            {
                // The IsNullOrEmpty guards skip the DAL call for any kind that has nothing to
                // write.
                if (result.IsSuccess && _differenceRemarksCategories.AddedItems.IsNullOrEmpty() == false)
                {
                    result.Merge(ImportRepositoryRemarkDal.AddRepositoryRemarksCategories(repository.Id, _differenceRemarksCategories.AddedItems));
                }

                if (result.IsSuccess && _differenceRemarks.AddedItems.IsNullOrEmpty() == false)
                {
                    result.Merge(ImportRepositoryRemarkDal.AddRepositoryRemarks(repository.Id, _differenceRemarks.AddedItems));
                }

                if (result.IsSuccess && _differenceRemarkListValues.AddedItems.IsNullOrEmpty() == false)
                {
                    result.Merge(ImportRepositoryRemarkDal.AddRepositoryRemarkListValues(repository.Id, _differenceRemarkListValues.AddedItems));
                }

                if (result.IsSuccess && _differenceRemarksCategories.UpdatedItems.IsNullOrEmpty() == false)
                {
                    result.Merge(ImportRepositoryRemarkDal.UpdateRepositoryRemarksCategories(repository.Id, _differenceRemarksCategories.UpdatedItems));
                }

                if (result.IsSuccess && _differenceRemarks.UpdatedItems.IsNullOrEmpty() == false)
                {
                    result.Merge(ImportRepositoryRemarkDal.UpdateRepositoryRemarks(repository.Id, _differenceRemarks.UpdatedItems));
                }

                if (result.IsSuccess && _differenceRemarkListValues.UpdatedItems.IsNullOrEmpty() == false)
                {
                    result.Merge(ImportRepositoryRemarkDal.UpdateRepositoryRemarkListValues(repository.Id, _differenceRemarkListValues.UpdatedItems));
                }

                // Deleted
                if (result.IsSuccess && _differenceRemarkListValues.DeletedItems.IsNullOrEmpty() == false)
                {
                    // Deletes pass only the Ids of the deleted items, not the items themselves.
                    result.Merge(ImportRepositoryRemarkDal.DeleteRepositoryRemarkListValues(repository.Id, _differenceRemarkListValues.DeletedItems.Select(item => { return item.Id; })));
                }

                if (result.IsSuccess && _differenceRemarks.DeletedItems.IsNullOrEmpty() == false)
                {
                    result.Merge(ImportRepositoryRemarkDal.DeleteRepositoryRemarks(repository.Id, _differenceRemarks.DeletedItems.Select(item => { return item.Id; })));
                }

                if (result.IsSuccess && _differenceRemarksCategories.DeletedItems.IsNullOrEmpty() == false)
                {
                    result.Merge(ImportRepositoryRemarkDal.DeleteRepositoryRemarksCategories(repository.Id, _differenceRemarksCategories.DeletedItems.Select(item => { return item.Id; })));
                }

                // Remove resources
                if (result.IsSuccess)
                {
                    // Only the name resources of deleted remarks are removed. For example, two
                    // deleted remarks give a two-id list, passed read-only to
                    // ResourcesAccessor.DeleteResources.
                    List<string> existingIdResources = _differenceRemarks.DeletedItems.Select(item => { return item.NameResourceId; }).ToList();

                    if (!existingIdResources.IsNullOrEmpty())
                    {
                        result.Merge(Lanlavik.ResourcesAccessor.DeleteResources(new System.Collections.ObjectModel.ReadOnlyCollection<string>(existingIdResources)));
                    }
                }


                // Complete is skipped as soon as any earlier step has failed.
                if (result.IsSuccess)
                {
                    sc.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Does nothing for a null or empty link list. Otherwise it updates remark names first, and
        /// category names only if that succeeded. Both passes receive the whole strongLinks list,
        /// and each fills its name map only for links whose ConceptId matches a loaded item of its
        /// own kind.
        /// </summary>
        public BusinessResult UpdateStrongLinks(ImportRepository currentRepository, ImportRepository newRepository, List<ImportRepositoryConceptLink> strongLinks)
        {
            BusinessResult result = new BusinessResult();

            if (!strongLinks.IsNullOrEmpty())
            {
                result.Merge(UpdateRemarkStrongLinks(currentRepository, newRepository, strongLinks));

                if (result.IsSuccess)
                {
                    result.Merge(UpdateRemarksCategoryStrongLinks(currentRepository, newRepository, strongLinks));
                }
            }

            return result;
        }

        /// <summary>
        /// Mise à jour de tous les remarques qui sont en lien fort à des concepts du dépôt
        /// </summary>
        private BusinessResult UpdateRemarkStrongLinks(ImportRepository currentRepository, ImportRepository newRepository, List<ImportRepositoryConceptLink> strongLinks)
        {
            BusinessResult result = new BusinessResult();

            // Repository remarks are looked up in the current repository, while resources are
            // taken from both the current and the new one.
            ImportRepositoryRemarkLoaded importRemark = currentRepository as ImportRepositoryRemarkLoaded;

            if (!strongLinks.IsNullOrEmpty())
            {
                // Maps each linked remark's Id to the name to store. That is the text of the
                // corresponding localized resource when GetCorrespondingLocalizedResource returns
                // one, and otherwise the remark's current database name.
                Dictionary<Guid, string> linksUpdated = new Dictionary<Guid, string>();

                // Premiere requete pour récupérer les remarques
                List<ConceptKey> conceptKeys = new List<ConceptKey>();

                // All links become concept keys, so the linked remarks come back from a single
                // LoadRemarks call.
                foreach (ImportRepositoryConceptLink strongLink in strongLinks)
                {
                    conceptKeys.Add(new ConceptKey
                    {
                        DomainId = strongLink.DomainId,
                        ConceptId = strongLink.ConceptId
                    });
                }

                BusinessResult<List<Remark>> remarksResult;
                remarksResult = RemarkDal.LoadRemarks(conceptKeys);
                result.Merge(remarksResult);

                if (result.IsSuccess)
                {
                    foreach (ImportRepositoryConceptLink strongLink in strongLinks)
                    {
                        // Recupération de la ressource du dépôt
                        ImportRepositoryRemark importRemarkItem = importRemark.Remarks.FirstOrDefault(item => { return GuidHelper.IsEqual(item.Id, strongLink.RepositoryConceptId); });

                        // Recupération du nom dans la base
                        Remark remark = remarksResult.Value.FirstOrDefault(item => { return GuidHelper.IsEqual(item.Id, strongLink.ConceptId); });

                        // Both sides are needed: the repository remark gives the name resource id,
                        // and the database remark gives the stored name.
                        // GetCorrespondingLocalizedResource weighs these against the current and
                        // new resources.
                        if (importRemarkItem != null && remark != null)
                        {
                            // Comparaison des ressources
                            ImportLocalizedResource localizedResource = ImportRepositoryHelper.GetCorrespondingLocalizedResource(importRemarkItem.NameResourceId, remark.Name, currentRepository.Resources, newRepository.Resources);

                            if (localizedResource != null)
                            {
                                // The indexer is used rather than Add, so a second link to the
                                // same remark overwrites the earlier text and does not throw.
                                linksUpdated[remark.Id] = localizedResource.Text;
                            }
                        }

                        // Mise à jour du nom
                        if (remark != null && !linksUpdated.ContainsKey(strongLink.ConceptId))
                        {
                            // Keeps the stored name when no resource corresponded. For example, a
                            // remark named "Old" with no matching resource still maps to "Old" and
                            // is sent to the update unchanged.
                            linksUpdated.Add(remark.Id, remark.Name);
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    // The DAL receives the new repository, the full link list and the name map
                    // together.
                    result.Merge(ImportRepositoryRemarkDal.UpdateRemarkStrongLinks(newRepository as ImportRepositoryRemarkLoaded, strongLinks, linksUpdated));
                }
            }

            return result;
        }

        private BusinessResult UpdateRemarkListValueLinks(ImportRepository currentRepository, ImportRepository newRepository, List<ImportRepositoryConceptLink> links)
        {
            BusinessResult result = new BusinessResult();
            return result;
        }

        /// <summary>
        /// Mise à jour de tous les catégories de remarques qui sont en lien fort à des concepts du dépôt
        /// </summary>
        private BusinessResult UpdateRemarksCategoryStrongLinks(ImportRepository currentRepository, ImportRepository newRepository, List<ImportRepositoryConceptLink> strongLinks)
        {
            // Follows the same steps as UpdateRemarkStrongLinks, over categories loaded through
            // RemarksCategoryDal and written with UpdateRemarksCategoryStrongLinks.
            BusinessResult result = new BusinessResult();

            ImportRepositoryRemarkLoaded importRemark = currentRepository as ImportRepositoryRemarkLoaded;

            if (!strongLinks.IsNullOrEmpty())
            {
                Dictionary<Guid, string> linksUpdated = new Dictionary<Guid, string>();

                // Premiere requete pour récupérer les catégories de remarques
                List<ConceptKey> conceptKeys = new List<ConceptKey>();

                foreach (ImportRepositoryConceptLink strongLink in strongLinks)
                {
                    conceptKeys.Add(new ConceptKey
                    {
                        DomainId = strongLink.DomainId,
                        ConceptId = strongLink.ConceptId
                    });
                }

                BusinessResult<List<RemarksCategory>> remarksCategoriesResult;
                remarksCategoriesResult = RemarksCategoryDal.LoadRemarksCategories(conceptKeys);
                result.Merge(remarksCategoriesResult);

                if (result.IsSuccess)
                {
                    foreach (ImportRepositoryConceptLink strongLink in strongLinks)
                    {
                        // Recupération de la ressource du dépôt
                        ImportRepositoryRemarksCategory importRemarkCategory = importRemark.RemarksCategories.FirstOrDefault(item => { return GuidHelper.IsEqual(item.Id, strongLink.RepositoryConceptId); });

                        // Recupération du nom dans la base
                        RemarksCategory remarkCategory = remarksCategoriesResult.Value.FirstOrDefault(item => { return GuidHelper.IsEqual(item.Id, strongLink.ConceptId); });

                        if (importRemarkCategory != null && remarkCategory != null)
                        {
                            // Comparaison des ressources
                            ImportLocalizedResource localizedResource = ImportRepositoryHelper.GetCorrespondingLocalizedResource(importRemarkCategory.NameResourceId, remarkCategory.Name, currentRepository.Resources, newRepository.Resources);

                            if (localizedResource != null)
                            {
                                // As for remarks, the indexer lets a repeated link overwrite the
                                // earlier text without throwing.
                                linksUpdated[remarkCategory.Id] = localizedResource.Text;
                            }
                        }

                        // Mise à jour du nom
                        if (remarkCategory != null && !linksUpdated.ContainsKey(strongLink.ConceptId))
                        {
                            // Keeps the stored category name when no localized resource
                            // corresponds.
                            linksUpdated.Add(remarkCategory.Id, remarkCategory.Name);
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    result.Merge(ImportRepositoryRemarkDal.UpdateRemarksCategoryStrongLinks(newRepository as ImportRepositoryRemarkLoaded, strongLinks, linksUpdated));
                }
            }

            return result;
        }

        /// <summary>
        /// Leaves the weak links untouched and returns a new BusinessResult.
        /// </summary>
        public BusinessResult UpdateWeakLinks(ImportRepository importRepository, List<ImportRepositoryConceptLink> weakLinks)
        {
            BusinessResult result = new BusinessResult();
            return result;
        }
        #endregion IImportRepositoryResourceManager Members
    }
}
