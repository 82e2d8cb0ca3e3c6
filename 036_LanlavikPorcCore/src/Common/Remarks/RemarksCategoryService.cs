/*
 * Serves the remark categories of a farm, passing storage work to RemarksCategoryDal scoped by
 * ServiceContext.Current.DomainId. Most methods are straight pass-throughs. The filtered load
 * narrows one concept kind's list by sub-concept in memory, and the breeding-event load joins two
 * concept kinds into one list. Deletion reuses the filtered load and RemarkService.LoadRemarks to
 * hold back categories still in use through a shared repository link. Errors build up through
 * BusinessResult.Merge, and each later step runs only while IsSuccess holds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Porc.Core.Common.Repositories;

namespace Lanlavik.Porc.Core.Common.Remarks
{
    public class RemarksCategoryService : Lanlavik.ServiceModel.ServiceBase, IRemarksCategoryService
    {
        #region Public methods

        /// <summary>
        /// charge la liste des RemarksCategory de la ferme d'Id passé en paramètre
        /// </summary>
        public BusinessResult<List<RemarksCategory>> LoadRemarksCategories(Guid farmId)
        {
            // Returns every category of the farm in the current domain, with no concept-kind
            // filter.
            return RemarksCategoryDal.LoadRemarksCategories(ServiceContext.Current.DomainId, farmId);
        }
        /// <summary>
        /// charge la liste des RemarksCategory de la ferme d'Id passé en paramètre
        /// </summary>
        public BusinessResult<List<RemarksCategory>> LoadRemarksCategories(Guid farmId, RemarkConceptKind conceptKind, RemarkSubConceptKind? subConceptKind)
        {
            BusinessResult<List<RemarksCategory>> result = new BusinessResult<List<RemarksCategory>>();
            
            // Loading the ConceptLinks part fills RepositoryConceptLinks, which the deletion path
            // reads to decide which categories are tied to a repository.
            BusinessResult<List<RemarksCategory>> listRmkCategory = RemarksCategoryDal.LoadRemarksCategories(ServiceContext.Current.DomainId, farmId, conceptKind, RemarksCategoryPart.ConceptLinks);

            result.Merge(listRmkCategory);
            if (result.IsSuccess)
            {
                // A null or None sub-concept means no filtering, so the whole concept-kind list is
                // returned as loaded.
                if (subConceptKind != null && subConceptKind != RemarkSubConceptKind.None)
                {
                    // Compares against the nullable value, so only categories whose SubConceptKind
                    // equals the requested one remain.
                    result.Value = (from item in listRmkCategory.Value where item.SubConceptKind == subConceptKind select item).ToList();
                }
                else
                {
                    result.Value = listRmkCategory.Value;
                }
            }
            return result;
        }

        /// <summary>
        /// Chargement d'une liste des RemarksCategory liés aux événements de la bande
        /// </summary>
        public BusinessResult<List<RemarksCategory>> LoadBreedingEventRemarksCategories(Guid farmId)
        {
            BusinessResult<List<RemarksCategory>> result = new BusinessResult<List<RemarksCategory>>();
            // Starting with an empty list lets AddRange work. If the first load fails, Value stays
            // this empty list, while a failure of the second load sets it to null.
            result.Value = new List<RemarksCategory>();

            BusinessResult<List<RemarksCategory>> listRmksCategoryL2 = RemarksCategoryDal.LoadRemarksCategories(ServiceContext.Current.DomainId, farmId, RemarkConceptKind.LotFicheVie, RemarksCategoryPart.ConceptLinks);

            result.Merge(listRmksCategoryL2);
            if (result.IsSuccess)
            {
                result.Value.AddRange(listRmksCategoryL2.Value);
                // The second concept kind is loaded only after the first succeeded, so on success
                // the list holds the first kind's categories followed by the second's.
                BusinessResult<List<RemarksCategory>> listRmksCategoryL3 = RemarksCategoryDal.LoadRemarksCategories(ServiceContext.Current.DomainId, farmId, RemarkConceptKind.LotFicheControles, RemarksCategoryPart.ConceptLinks);

                result.Merge(listRmksCategoryL3);
                if (result.IsSuccess)
                {
                    result.Value.AddRange(listRmksCategoryL3.Value);
                }
                else
                {
                    result.Value = null;
                }
            }
            
            return result;
        }

        /// <summary>
        /// charge le RemarksCategory avec l'id passé en paramètre
        /// </summary>
        public BusinessResult<RemarksCategory> LoadRemarksCategory(RemarkConceptKind conceptKind, Guid id)
        {
            // Looks the category up by id within the concept kind and domain, without a farm
            // filter.
            return RemarksCategoryDal.LoadRemarksCategory(ServiceContext.Current.DomainId, conceptKind, id);
        }

        /// <summary>
        /// Ajoute un RemarksCategory dans la ferme courante
        /// </summary>
        public BusinessResult AddRemarksCategory(Guid farmId, RemarksCategory remarksCategory)
        {
            return RemarksCategoryDal.AddRemarksCategory(ServiceContext.Current.DomainId, farmId, remarksCategory);
        }

        /// <summary>
        /// Met à jour un RemarksCategory
        /// </summary>
        public BusinessResult UpdateRemarksCategory(Guid farmId, RemarksCategory remarksCategory)
        {
            return RemarksCategoryDal.UpdateRemarksCategory(ServiceContext.Current.DomainId, farmId, remarksCategory);
        }

        /// <summary>
        /// Supprime une liste de RemarksCategory
        /// </summary>
        public BusinessResult DeleteRemarksCategories(Guid farmId, RemarkConceptKind conceptKind, RemarkSubConceptKind? subConceptKind, List<Guid> remarksCategoryIds, out List<Guid> notDeletedIds)
        {
            BusinessResult result = new BusinessResult();

            notDeletedIds = new List<Guid>();
            
            List<RemarksCategory> repositoryRemarksCategory = new List<RemarksCategory>();

            // For ParcCulture and ParcAmenagement the sub-concept is forced to None, so the whole
            // concept list is searched whatever subConceptKind was passed. The remark load below
            // uses the same mapping so both lists cover the same scope.
            BusinessResult<List<RemarksCategory>> allRemarksCategories = LoadRemarksCategories(farmId, conceptKind, conceptKind == RemarkConceptKind.ParcCulture || conceptKind == RemarkConceptKind.ParcAmenagement ? RemarkSubConceptKind.None : subConceptKind);
            result.Merge(allRemarksCategories);
            if (result.IsSuccess)
            {
                repositoryRemarksCategory.AddRange(allRemarksCategories.Value);
            }

            // If the load failed or returned nothing, no delete is issued, and notDeletedIds stays
            // empty.
            if (result.IsSuccess && !EnumerableHelper.IsNullOrEmpty(repositoryRemarksCategory))
            {
                // Candidates for the in-use check are the requested categories that have at least
                // one repository link with a non-null Key. The other requested ids skip the check
                // and are deleted.
                List<RemarksCategory> remarksCategories = (from item in repositoryRemarksCategory where remarksCategoryIds.Exists(rc => GuidHelper.IsEqual(rc, item.Id)) && item.RepositoryConceptLinks.Links.Exists(rcl => rcl.Key != null) select item).ToList();

                if (!EnumerableHelper.IsNullOrEmpty(remarksCategories))
                {
                    // No candidate has a keyed link in this branch's else case, so remarks are
                    // only loaded when at least one category could be blocked.
                    BusinessResult<List<Remark>> allRemarks = new RemarkService().LoadRemarks(farmId, conceptKind, conceptKind == RemarkConceptKind.ParcCulture || conceptKind == RemarkConceptKind.ParcAmenagement ? RemarkSubConceptKind.None : subConceptKind);
                    result.Merge(allRemarks);

                    if (result.IsSuccess && !EnumerableHelper.IsNullOrEmpty(allRemarks.Value))
                    {
                        // Keeps only remarks assigned to one of the candidate categories.
                        IEnumerable<Remark> remarks = (from item in allRemarks.Value where item.RemarksCategoryId != null && remarksCategories.Exists(rc => GuidHelper.IsEqual(rc.Id, item.RemarksCategoryId)) select item);
                        if (!EnumerableHelper.IsNullOrEmpty(remarks))
                        {
                            foreach (Remark remark in remarks)
                            {
                                foreach (RepositoryConceptLink repositoryConceptLink in remark.RepositoryConceptLinks.Links)
                                {
                                    if (repositoryConceptLink.Key != null)
                                    {
                                        // A category is held back when one of the remark's keyed
                                        // links and one of the category's keyed links share a
                                        // RepositoryId. Example: category C has a keyed link to
                                        // repository R, and a remark of C has a keyed link to R,
                                        // so C is kept.
                                        RemarksCategory rmk = (from item in remarksCategories where GuidHelper.IsEqual(item.Id, remark.RemarksCategoryId) && item.RepositoryConceptLinks.Links.Exists(rcl => rcl.Key != null && GuidHelper.IsEqual(rcl.RepositoryId, repositoryConceptLink.RepositoryId)) select item).FirstOrDefault();
                                        if (rmk != null)
                                        {
                                            if (notDeletedIds != null)
                                            {
                                                // The same id can be added again when several
                                                // remarks or links of one category match, because
                                                // remarksCategories is not narrowed.
                                                notDeletedIds.Add(rmk.Id);
                                            }

                                            // This removes from the caller's own list, so after
                                            // the call remarksCategoryIds holds only the ids sent
                                            // for deletion.
                                            remarksCategoryIds.Remove(rmk.Id);

                                            if (EnumerableHelper.IsNullOrEmpty(remarksCategoryIds))
                                            {
                                                // Leaves only the loop over this remark's links, and
                                                // the outer loop goes on to the next remark.
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                            // Skips the DAL call when every requested id turned out to be in use.
                            if (!EnumerableHelper.IsNullOrEmpty(remarksCategoryIds))
                            {
                                result.Merge(RemarksCategoryDal.DeleteRemarksCategories(ServiceContext.Current.DomainId, remarksCategoryIds));
                            }
                        }
                        else
                        {
                            // No remark uses any candidate category, so all requested ids are
                            // deleted.
                            result.Merge(RemarksCategoryDal.DeleteRemarksCategories(ServiceContext.Current.DomainId, remarksCategoryIds));
                        }
                    }
                    else if (result.IsSuccess)
                    {
                        // The scope has no remarks at all, so nothing can block deletion.
                        result.Merge(RemarksCategoryDal.DeleteRemarksCategories(ServiceContext.Current.DomainId, remarksCategoryIds));
                    }
                }
                else
                {
                    // No requested category has a keyed repository link, so all of them are
                    // deleted without loading remarks.
                    result.Merge(RemarksCategoryDal.DeleteRemarksCategories(ServiceContext.Current.DomainId, remarksCategoryIds));
                }
            }
            return result;
        }

        /// <summary>
        /// Charge la liste des RemarksCategory d'un référentiel
        /// </summary>
        public BusinessResult<List<RepositoryRemarksCategory>> LoadRepositoryRemarksCategories(Guid repositoryId)
        {
            // Repository categories are fetched for the current UI language's two-letter ISO code
            // and the context country.
            return RemarksCategoryDal.LoadRepositoryRemarksCategories(repositoryId, ServiceContext.Current.Language.TwoLetterISOLanguageName, ServiceContext.Current.Country);
        }

        #endregion
    }
}
