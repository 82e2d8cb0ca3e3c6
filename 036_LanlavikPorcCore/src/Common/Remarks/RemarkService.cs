/*
 * Provides the business layer for farm remarks. It loads remarks by concept kind, validates and
 * saves added or updated remarks, imports remarks from remark repositories, and remembers the last
 * repository used for each concept kind. Public methods read the domain from
 * ServiceContext.Current and delegate storage to RemarkDal and RemarksCategoryDal. Each step's
 * BusinessResult is merged so that violations accumulate, and later steps run only while IsSuccess
 * holds. AddRemark and UpdateRemark pass through CheckRemark, whose repository stage can hand back
 * a remarks category to create or update along with the remark. AddRepositoryRemarks builds
 * remarks from repository entries, links them to the farm's remark repositories, saves each
 * through AddRemark, then may lock the links of categories it used.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Common.DefaultValues;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Common.Remarks
{
    /// <summary>
    /// This class provides methods related to remarks.
    /// </summary>
    public class RemarkService : ServiceBase, IRemarkService
    {
        /// <summary>
        /// Loads the remarks.
        /// </summary>
        /// <param name="farmId">The farm unique identifier.</param>
        /// <returns>The list of all the remarks (all kinds) of this farm.</returns>
        public BusinessResult<List<Remark>> LoadRemarks(Guid farmId)
        {
            // Unlike the overload below, no concept kind is passed to the data layer, and its
            // result is returned unchanged.
            return RemarkDal.LoadRemarks(ServiceContext.Current.DomainId, farmId);
        }

        /// <summary>
        /// Loads the remarks.
        /// </summary>
        /// <param name="farmId">The farm unique identifier.</param>
        /// <param name="conceptKind">The concept kind.</param>
        /// <param name="subConceptKind">The sub concept kind, null for all.</param>
        /// <returns>The list of all the remarks (from concept) of this farm.</returns>
        public BusinessResult<List<Remark>> LoadRemarks(Guid farmId, RemarkConceptKind conceptKind, RemarkSubConceptKind? subConceptKind)
        {
            var result = new BusinessResult<List<Remark>>();
            // Only the concept kind is filtered by the data layer; the sub concept kind is
            // filtered in memory below, after the load.
            var loadRemarksResult = RemarkDal.LoadRemarks(ServiceContext.Current.DomainId, farmId, conceptKind);
            // Merging copies the load's violations into result, so IsSuccess below reflects
            // whether the load succeeded.
            result.Merge(loadRemarksResult);
            if (result.IsSuccess)
            {
                // A null or None sub concept kind means no filter. For example, None returns every
                // loaded remark of the concept kind, while a specific value keeps only remarks
                // whose SubConceptKind equals it.
                if ((subConceptKind != null) && (subConceptKind != RemarkSubConceptKind.None))
                {
                    result.Value = loadRemarksResult.Value.Where(remark => remark.SubConceptKind == subConceptKind).ToList();
                }
                else
                {
                    // The loaded list itself is handed on when no sub concept filter applies.
                    result.Value = loadRemarksResult.Value;
                }
            }
    
            return result;
        }

        /// <summary>
        /// Loads the breeding event remarks.
        /// </summary>
        /// <param name="farmId">The farm unique identifier.</param>
        /// <returns>The farm's breeding event remarks.</returns>
        public BusinessResult<List<Remark>> LoadBreedingEventRemarks(Guid farmId)
        {
            // Value starts as an empty list so that both loads can be appended in order: edible
            // animal event remarks first, then event remarks.
            var result = new BusinessResult<List<Remark>> { Value = new List<Remark>() };
            // If this first load fails, the second load is not attempted, and Value stays the
            // empty list created above.
            var loadEdibleAnimalEventRemarksResult = RemarkDal.LoadRemarks(ServiceContext.Current.DomainId, farmId, RemarkConceptKind.EdibleAnimalEvent);
            result.Merge(loadEdibleAnimalEventRemarksResult);
            if (result.IsSuccess)
            {
                result.Value.AddRange(loadEdibleAnimalEventRemarksResult.Value);
                // The second load runs only after the first succeeded and its remarks were
                // appended.
                var loadBreedingEventRemarksResult = RemarkDal.LoadRemarks(ServiceContext.Current.DomainId, farmId, RemarkConceptKind.Event);
                result.Merge(loadBreedingEventRemarksResult);
                if (result.IsSuccess)
                {
                    result.Value.AddRange(loadBreedingEventRemarksResult.Value);
                }
                else
                {
                    // If the second load fails, Value is cleared rather than returning only the
                    // edible animal event remarks already appended.
                    result.Value = null;
                }
            }

            return result;
        }

        /// <summary>
        /// Loads the remark.
        /// </summary>
        /// <param name="farmId">The farm unique identifier.</param>
        /// <param name="conceptKind">The concept kind.</param>
        /// <param name="remarkId">The remark unique identifier.</param>
        /// <returns>The remark</returns>
        public BusinessResult<Remark> LoadRemark(Guid farmId, RemarkConceptKind conceptKind, Guid remarkId)
        {
            // The remark is looked up by identifier within the current domain, the farm and the
            // given concept kind.
            return RemarkDal.LoadRemark(ServiceContext.Current.DomainId, farmId, conceptKind, remarkId);
        }
        
        /// <summary>
        /// Adds the remark.
        /// </summary>
        /// <param name="farmGroupId">The farm group unique identifier.</param>
        /// <param name="farmId">The farm unique identifier.</param>
        /// <param name="remark">The remark.</param>
        /// <param name="checkRepositoryRemark">if set to <c>true</c> [check repository remark].</param>
        /// <returns>The remark.</returns>
        public BusinessResult<Remark> AddRemark(Guid? farmGroupId, Guid farmId, Remark remark, bool checkRepositoryRemark = true)
        {
            // A null remark is reported by exception, not as a business violation, because every
            // later step reads its fields.
            if (remark == null)
            {
                throw new ArgumentNullException("remark");
            }

            var result = new BusinessResult<Remark>();
            // Fill the remarks category unique identifier if a remarks category is associated.
            remark.RemarksCategoryId = GuidHelper.IsNullOrEmpty(remark.RemarksCategoryId) ? null : remark.RemarksCategoryId;
            // Both categories stay null unless the repository stage of CheckRemark picks a new
            // category to create or an existing one whose links were extended. They are then
            // passed to the data layer with the remark.
            RemarksCategory addRemarksCategory = null;
            RemarksCategory updateRemarksCategory = null;
            // The check runs before any save and may change remark.RemarksCategoryId. When
            // checkRepositoryRemark is false, as in AddRepositoryRemarks, the repository
            // consistency stage is skipped.
            result.Merge(CheckRemark(ServiceContext.Current.DomainId, farmGroupId, farmId, remark, checkRepositoryRemark, out addRemarksCategory, out updateRemarksCategory));
            if (result.IsSuccess)
            {
                // The data layer result replaces result, which up to this point held only the
                // successful check.
                result = RemarkDal.AddRemark(Lanlavik.Progiciel.ServiceModel.ServiceContext.Current.DomainId, farmId, remark, addRemarksCategory, updateRemarksCategory);
            }

            return result;
        }
        
        /// <summary>
        /// Updates the remark.
        /// </summary>
        /// <param name="farmGroupId">The farm group unique identifier.</param>
        /// <param name="farmId">The farm unique identifier.</param>
        /// <param name="remark">The remark.</param>
        /// <param name="checkRepositoryRemark">if set to <c>true</c> [check repository remark].</param>
        /// <returns>The remark.</returns>
        public BusinessResult<Remark> UpdateRemark(Guid? farmGroupId, Guid farmId, Remark remark, bool checkRepositoryRemark = true)
        {
            if (remark == null)
            {
                throw new ArgumentNullException("remark");
            }

            // Same validation path as AddRemark: an update can also make the repository stage
            // choose a category to create or a category to link.
            var result = new BusinessResult<Remark>();
            // Fill the remarks category unique identifier if a remarks category is associated.
            remark.RemarksCategoryId = GuidHelper.IsNullOrEmpty(remark.RemarksCategoryId) ? null : remark.RemarksCategoryId;
            RemarksCategory addRemarksCategory = null;
            RemarksCategory updateRemarksCategory = null;
            // The check must come first because it can set remark.RemarksCategoryId and the out
            // categories that the update below relies on.
            result.Merge(CheckRemark(ServiceContext.Current.DomainId, farmGroupId, farmId, remark, checkRepositoryRemark, out addRemarksCategory, out updateRemarksCategory));
            if (result.IsSuccess)
            {
                // The data layer result replaces the successful check result, so its violations
                // and value are what the caller sees.
                result = RemarkDal.UpdateRemark(Lanlavik.Progiciel.ServiceModel.ServiceContext.Current.DomainId, farmId, remark, addRemarksCategory, updateRemarksCategory);
            }

            return result;
        }

        /// <summary>
        /// Deletes the remarks.
        /// </summary>
        /// <param name="conceptKind">The concept kind.</param>
        /// <param name="remarkIds">The remark unique identifiers.</param>
        /// <returns>The list of deleted remarks.</returns>
        public BusinessResult<List<Guid>> DeleteRemarks(RemarkConceptKind conceptKind, List<Guid> remarkIds)
        {
            // Deletion is keyed by domain, concept kind and remark identifiers only; no farm
            // identifier is passed.
            return RemarkDal.DeleteRemarks(ServiceContext.Current.DomainId, conceptKind, remarkIds);
        }

        /// <summary>
        /// Loads the repository remarks.
        /// </summary>
        /// <param name="repositoryId">The repository unique identifier.</param>
        /// <returns>The list of the repository remarks.</returns>
        public BusinessResult<List<RepositoryRemark>> LoadRepositoryRemarks(Guid repositoryId)
        {
            // Besides the repository, the lookup uses the two letter ISO language code and the
            // country of the current service context.
            return RemarkDal.LoadRepositoryRemarks(repositoryId, ServiceContext.Current.Language.TwoLetterISOLanguageName, ServiceContext.Current.Country);
        }

        /// <summary>
        /// Checks the remark for the add or update.
        /// </summary>
        /// <param name="domainId">The domain unique identifier.</param>
        /// <param name="farmGroupId">The farm group unique identifier.</param>
        /// <param name="farmId">The farm unique identifier.</param>
        /// <param name="remark">The remark.</param>
        /// <param name="checkRepositoryRemark">True if we are checking a repository remark</param>
        /// <param name="addRemarksCategory"> </param>
        /// <param name="updateRemarksCategory"> </param>
        /// <returns>The business result</returns>
        private static BusinessResult CheckRemark(int domainId, Guid? farmGroupId, Guid farmId, Remark remark, bool checkRepositoryRemark, out RemarksCategory addRemarksCategory, out RemarksCategory updateRemarksCategory)
        {
            var result = new BusinessResult();
            // Out parameters must be assigned before returning. They stay null unless the final
            // repository stage sets them.
            addRemarksCategory = null;
            updateRemarksCategory = null;
            // Stages run in order, and each runs only while no violation has been merged: rule
            // check, unique code and name, kind change, category existence, then repository
            // consistency. For example, a duplicate code stops the chain before the later lookups
            // run.
            result.Merge(RemarkRule.CheckRemark(remark));
            if (result.IsSuccess)
            {
               result.Merge(RemarkDal.CheckRemarkUniqueCodeName(domainId, farmId, remark));
            }

            if (result.IsSuccess)
            {
                result.Merge(CheckRemarkKindChange(domainId, farmId, remark));
            }

            if (result.IsSuccess)
            {
                result.Merge(CheckRemarkCategoryExist(domainId, remark));
            }

            // The repository stage can set remark.RemarksCategoryId. Because it runs after the
            // category existence check, that check sees the value as passed in, not one chosen
            // here.
            if (result.IsSuccess && checkRepositoryRemark)
            {
                result.Merge(CheckRepositoryRemark(domainId, farmGroupId, farmId, remark, out addRemarksCategory, out updateRemarksCategory));
            }
            
            return result;
        }
        /// <summary>
        /// Checks that the kind of a remark already used as input is not changed.
        /// </summary>
        /// <param name="domainId">The domain unique identifier.</param>
        /// <param name="farmId">The farm unique identifier.</param>
        /// <param name="remark">The remark.</param>
        /// <returns>The check result</returns>
        private static BusinessResult CheckRemarkKindChange(int domainId, Guid farmId, Remark remark)
        {
            var result = new BusinessResult();
            // The stored version of the remark is loaded by the incoming remark's concept kind and
            // identifier so that its kind can be compared.
            var loadResult = RemarkDal.LoadRemark(domainId, farmId, remark.ConceptKind, remark.Id);
            // The error needs all of the following: the load reports exactly one violation, that
            // violation is RemarkUnknown, a stored remark still came back, and its kind differs
            // from the incoming kind. The load's own violations are not merged, so a lookup
            // failure alone does not fail this check.
            if (loadResult.HasViolations(BusinessErrorKindsCore.RemarkUnknown) && loadResult.Violations.Count == 1 && loadResult.Value != null && loadResult.Value.Kind != remark.Kind)
            {
                // A kind change is only refused for a remark flagged as used as input. An unused
                // remark may change kind freely.
                if( loadResult.Value.IsUsedAsInput)
                {
                    result.AddError(() => remark.Kind, BusinessErrorKindsCore.RemarkKindChanged, "Core.Common.Errors.RemarkKindChanged");
                }
            }
            
            return result;
        }

        /// <summary>
        /// Checks the remarks category.
        /// </summary>
        /// <param name="domainId">The domain unique identifier.</param>
        /// <param name="remark">The remark.</param>
        /// <returns>The check result</returns>
        private static BusinessResult CheckRemarkCategoryExist(int domainId, Remark remark)
        {
            var result = new BusinessResult();
            // Skipped when no category is set. AddRemark and UpdateRemark have already turned a
            // value that GuidHelper.IsNullOrEmpty reports as empty into null.
            if (remark.RemarksCategoryId.HasValue && !GuidHelper.IsNullOrEmpty(remark.RemarksCategoryId))
            {
                // The category is looked up with the remark's concept kind, so a category of
                // another concept kind is not found here.
                var loadResult = RemarksCategoryDal.LoadRemarksCategory(domainId, remark.ConceptKind, remark.RemarksCategoryId.Value);
                if (loadResult.IsSuccess && loadResult.Value != null)
                {
                    // The remark must have the category's kind, and both errors can be added
                    // together. For example, a Date remark in a Text category gets
                    // RemarkKindIncorrect, and a Text remark in a Text category with another
                    // FormatText gets RemarkFormatTextIncorrect.
                    if (remark.Kind != loadResult.Value.Kind)
                    {
                        result.AddError(() => remark.Kind, BusinessErrorKindsCore.RemarkKindIncorrect, "Core.Common.Errors.RemarkKindIncompatible");
                    }

                    if (remark.Kind == RemarkKind.Text && remark.FormatText != loadResult.Value.FormatText)
                    {
                        result.AddError(() => remark.FormatText, BusinessErrorKindsCore.RemarkFormatTextIncorrect, "Core.Common.Errors.RemarkFormatTextIncompatible");
                    }
                }

                // The load is merged after the comparisons. A failed or empty load adds its own
                // violations but no kind or format error.
                result.Merge(loadResult);
            }

            return result;
        }

        /// <summary>
        /// Checks the repository remark.
        /// </summary>
        /// <param name="domainId">The domain unique identifier.</param>
        /// <param name="farmGroupId">The farm group unique identifier.</param>
        /// <param name="farmId">The farm unique identifier.</param>
        /// <param name="remark">The remark.</param>
        /// <param name="addRemarksCategory"> </param>
        /// <param name="updateRemarksCategory"> </param>
        /// <returns>The check result</returns>
        private static BusinessResult CheckRepositoryRemark(int domainId, Guid? farmGroupId, Guid farmId, Remark remark, out RemarksCategory addRemarksCategory, out RemarksCategory updateRemarksCategory)
        {
            var result = new BusinessResult();
            var repositories = new List<Repositories.Repository>();
            RepositoryRemark repositoryRemark = null;
            addRemarksCategory = null;
            updateRemarksCategory = null;
            // boucleMax counts the keyed links processed so far, so it equals 1 only on the first
            // one. Several branches accept a category change only in that case and report
            // RemarkRepositoryError4 on later links.
            var boucleMax = 0;

            // Repositories visible to the farm group and farm are loaded. Only those of kind
            // Remarks are kept, and they are given to CreateRemarksCategory so that a new category
            // gets a link entry for each of them.
            var loadRepositoriesResult = new RepositoryService().LoadRepositories(farmGroupId, farmId, null);
            result.Merge(loadRepositoriesResult);
            if (result.IsSuccess && !EnumerableHelper.IsNullOrEmpty(loadRepositoriesResult.Value))
            {
                repositories = loadRepositoriesResult.Value.Where(item => item.Kind == RepositoryKind.Remarks).ToList();
            }

            // Filter only the remarks added from a repository
            if (remark.RepositoryConceptLinks != null && !EnumerableHelper.IsNullOrEmpty(remark.RepositoryConceptLinks.Links))
            {
                var remarklinks = remark.RepositoryConceptLinks.Links.Where(item => item.Key != null);
                if (!EnumerableHelper.IsNullOrEmpty(remarklinks.ToArray()))
                {
                    foreach (var repositoryConceptLink in remarklinks)
                    {
                        boucleMax++;
                        // The categories and remarks of the linked repository are loaded again for
                        // each link, for the current context's language and country.
                        var loadRepositoryRemarksCategoriesResult = RemarksCategoryDal.LoadRepositoryRemarksCategories(repositoryConceptLink.RepositoryId, ServiceContext.Current.Language.TwoLetterISOLanguageName, ServiceContext.Current.Country);
                        result.Merge(loadRepositoryRemarksCategoriesResult);
                        var loadRepositoryRemarks = RemarkDal.LoadRepositoryRemarks(repositoryConceptLink.RepositoryId, ServiceContext.Current.Language.TwoLetterISOLanguageName, ServiceContext.Current.Country);
                        result.Merge(loadRepositoryRemarks);
                        // Violations accumulate in result across iterations. Once any link has
                        // failed, the later links are counted but not compared.
                        if (result.IsSuccess && !EnumerableHelper.IsNullOrEmpty(loadRepositoryRemarks.Value))
                        {
                            // The repository entry is matched by the link's key. A key no longer
                            // present in the repository is passed over without error.
                            repositoryRemark = loadRepositoryRemarks.Value.FirstOrDefault(item => (item.Key == repositoryConceptLink.Key));
                            if (repositoryRemark != null)
                            {
                                // A locked link needs the strong attribute comparison and an
                                // unlocked link the weak one. Either mismatch reports
                                // RemarkRepositoryError5 with the repository code and the remark
                                // code.
                                if (repositoryConceptLink.IsLocked && !RemarkRule.AreEqualStrongLinkMinimalAttributes(remark, repositoryRemark))
                                {
                                    result.AddError(() => remarklinks, BusinessErrorKindsCore.RemarkRepositoryError5, "Core.Common.Remarks.InputRemarkValuesForm.RemarkRepositoryError5", repositoryRemark.Code, remark.Code);
                                }

                                if (!(repositoryConceptLink.IsLocked) && !RemarkRule.AreEqualWeakLinkMinimalAttributes(remark, repositoryRemark))
                                {
                                    result.AddError(() => remarklinks, BusinessErrorKindsCore.RemarkRepositoryError5, "Core.Common.Remarks.InputRemarkValuesForm.RemarkRepositoryError5", repositoryRemark.Code, remark.Code);
                                }

                                // Category consistency is examined only while every comparison so
                                // far has passed.
                                if (result.IsSuccess)
                                {
                                    // Case one, the repository entry has no category. A remark
                                    // with a category is accepted when that category has no keyed
                                    // link to this repository, but only on the first link;
                                    // otherwise RemarkRepositoryError4. A keyed link gives
                                    // RemarkRepositoryError1.
                                    if (repositoryRemark.RemarksCategoryKey == null)
                                    {
                                        if (remark.RemarksCategoryId != null)
                                        {
                                            var findRemarksCategory = new BusinessResult<RemarksCategory>();
                                            // A category already chosen for creation through
                                            // addRemarksCategory is used. Otherwise the stored
                                            // category is loaded through RemarksCategoryService.
                                            var currentRemarksCategory = addRemarksCategory;
                                            if (currentRemarksCategory == null)
                                            {
                                                findRemarksCategory = new RemarksCategoryService().LoadRemarksCategory(remark.ConceptKind, remark.RemarksCategoryId.Value);
                                                result.Merge(findRemarksCategory);
                                                currentRemarksCategory = findRemarksCategory.Value;
                                            }

                                            if (currentRemarksCategory != null)
                                            {
                                                // Only keyed links pointing to the repository being
                                                // processed count. For example, a category linked
                                                // only to another repository passes on the first
                                                // link.
                                                if (EnumerableHelper.IsNullOrEmpty(currentRemarksCategory.RepositoryConceptLinks.Links.Where(item => item.Key != null && GuidHelper.IsEqual(item.RepositoryId, repositoryConceptLink.RepositoryId))))
                                                {
                                                    if (boucleMax != 1)
                                                    {
                                                        result.AddError(BusinessErrorKindsCore.RemarkRepositoryError4, "Core.Common.Remarks.InputRemarkValuesForm.RemarkRepositoryError4");
                                                    }
                                                }
                                                else
                                                {
                                                    // The category is already tied to an entry of this
                                                    // repository, while the remark's entry has no
                                                    // category. The error names the category and the
                                                    // repository remark code.
                                                    result.AddError(() => remarklinks, BusinessErrorKindsCore.RemarkRepositoryError1, "Core.Common.Remarks.InputRemarkValuesForm.RemarkRepositoryError1", currentRemarksCategory.Name, repositoryRemark.Code);
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Case two, the repository entry has a category but the
                                        // remark has none. A farm category already linked to that
                                        // repository category is reused; otherwise a new one is
                                        // built from it.
                                        if (remark.RemarksCategoryId == null)
                                        {
                                            // The repository category is found by key among those
                                            // loaded for this link. If it is absent, nothing is
                                            // changed or reported.
                                            var repositoryRemarksCategory = loadRepositoryRemarksCategoriesResult.Value.FirstOrDefault(item => item.Key.Equals(repositoryRemark.RemarksCategoryKey));
                                            if (repositoryRemarksCategory != null)
                                            {
                                                RemarksCategory createRemarksCategory = null;
                                                // The returned value is used as the identifier of
                                                // the farm category linked to this repository
                                                // category key. An empty value leads to building a
                                                // new category.
                                                var brRemarksCategoryId = RemarksCategoryDal.LoadRepositoryConceptLinks(ServiceContext.Current.DomainId, farmId, repositoryRemarksCategory.Key);
                                                result.Merge(brRemarksCategoryId);
                                                if (brRemarksCategoryId.IsSuccess)
                                                {
                                                    if (!GuidHelper.IsNullOrEmpty(brRemarksCategoryId.Value))
                                                    {
                                                        // Assigning the existing category to the remark is
                                                        // allowed only while processing the first keyed
                                                        // link.
                                                        if (boucleMax == 1)
                                                        {
                                                            remark.RemarksCategoryId = brRemarksCategoryId.Value;
                                                        }
                                                        else
                                                        {
                                                            result.AddError(BusinessErrorKindsCore.RemarkRepositoryError4, "Core.Common.Remarks.InputRemarkValuesForm.RemarkRepositoryError4");
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // The new category exists only in memory here. It is
                                                        // handed back through addRemarksCategory so that
                                                        // AddRemark or UpdateRemark can pass it to the data
                                                        // layer.
                                                        var createRemarksCategoryResult = CreateRemarksCategory(repositoryConceptLink.RepositoryId, repositories, repositoryRemarksCategory);
                                                        result.Merge(createRemarksCategoryResult);
                                                        if (result.IsSuccess && createRemarksCategoryResult.Value != null)
                                                        {
                                                            createRemarksCategory = createRemarksCategoryResult.Value;
                                                        }

                                                        // The unique code and name check runs on the built
                                                        // category before it is offered. A clash reports
                                                        // RemarkRepositoryError2 with the remark code, the
                                                        // repository remark code and the category name.
                                                        if (RemarksCategoryDal.CheckRemarksCategoryUniqueCodeName(domainId, farmId, createRemarksCategory).IsSuccess)
                                                        {
                                                            if (boucleMax == 1)
                                                            {
                                                                addRemarksCategory = createRemarksCategory;
                                                                // The remark now points at the new category's
                                                                // identifier, which the data layer receives together
                                                                // with the category.
                                                                remark.RemarksCategoryId = createRemarksCategory.Id;
                                                            }
                                                            else
                                                            {
                                                                result.AddError(BusinessErrorKindsCore.RemarkRepositoryError4, "Core.Common.Remarks.InputRemarkValuesForm.RemarkRepositoryError4");
                                                            }
                                                        }
                                                        else
                                                        {
                                                            result.AddError(BusinessErrorKindsCore.RemarkRepositoryError2, "Core.Common.Remarks.InputRemarkValuesForm.RemarkRepositoryError2", remark.Code, repositoryRemark.Code, repositoryRemarksCategory.Name);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Case three, both sides have a category. The remark's
                                            // category, pending creation or stored, must
                                            // correspond to this repository category.
                                            var findRemarksCategory = new BusinessResult<RemarksCategory>();
                                            var currentRemarksCategory = addRemarksCategory;
                                            if (currentRemarksCategory == null)
                                            {
                                                findRemarksCategory = new RemarksCategoryService().LoadRemarksCategory(remark.ConceptKind, remark.RemarksCategoryId.Value);
                                                result.Merge(findRemarksCategory);
                                            }

                                            if (currentRemarksCategory != null || (findRemarksCategory.IsSuccess && findRemarksCategory.Value != null))
                                            {
                                                // A category pending creation takes precedence over
                                                // the stored one loaded by identifier.
                                                var checkRemarksCategory = currentRemarksCategory ?? findRemarksCategory.Value;
                                                // current is the repository category that the
                                                // repository entry belongs to.
                                                var current = loadRepositoryRemarksCategoriesResult.Value.FirstOrDefault(item => item.Key == repositoryRemark.RemarksCategoryKey);
                                                // This is the category's keyed link to the
                                                // repository being processed, if it has one.
                                                var repositoryConceptLinkSave = checkRemarksCategory.RepositoryConceptLinks.Links.FirstOrDefault(item => item.Key != null && GuidHelper.IsEqual(item.RepositoryId, repositoryConceptLink.RepositoryId));
                                                if (repositoryConceptLinkSave != null)
                                                {
                                                    // A keyed link to a different repository category is
                                                    // a conflict. It is reported with the farm category
                                                    // name and the repository category name.
                                                    if (!Equals(repositoryConceptLinkSave.Key, repositoryRemark.RemarksCategoryKey))
                                                    {
                                                        result.AddError(BusinessErrorKindsCore.RemarkRepositoryError3, "Core.Common.Remarks.InputRemarkValuesForm.RemarkRepositoryError3", checkRemarksCategory.Name, current.Name);
                                                    }
                                                }
                                                else
                                                {
                                                    // Without such a link, the farm category can be
                                                    // linked to the repository category when concept
                                                    // kind, sub concept kind, kind, text format (for
                                                    // Text kinds), operator and control field all match.
                                                    if (result.IsSuccess && loadRepositoryRemarksCategoriesResult.Value != null)
                                                    {
                                                        if (checkRemarksCategory.ConceptKind == current.ConceptKind && checkRemarksCategory.SubConceptKind == current.SubConceptKind && checkRemarksCategory.Kind == current.Kind)
                                                        {
                                                            if (checkRemarksCategory.Kind != RemarkKind.Text || checkRemarksCategory.FormatText == current.FormatText)
                                                            {
                                                                if (checkRemarksCategory.Operator == current.Operator && checkRemarksCategory.ControlField == current.ControlField)
                                                                {
                                                                    if (boucleMax == 1)
                                                                    {
                                                                        // An unlocked link is added to the category object,
                                                                        // and the category is returned as
                                                                        // updateRemarksCategory so that it is saved along
                                                                        // with the remark.
                                                                        checkRemarksCategory.RepositoryConceptLinks.Links.Add(new RepositoryConceptLink{RepositoryId = repositoryConceptLink.RepositoryId, Key = current.Key, IsLocked = false});
                                                                        updateRemarksCategory = checkRemarksCategory;
                                                                    }
                                                                    else
                                                                    {
                                                                        result.AddError(BusinessErrorKindsCore.RemarkRepositoryError4, "Core.Common.Remarks.InputRemarkValuesForm.RemarkRepositoryError4");
                                                                    }

                                                                    // continue skips the RemarkRepositoryError3 below,
                                                                    // which any failed comparison in the nested
                                                                    // conditions reaches.
                                                                    continue;
                                                                }
                                                            }
                                                        }

                                                        result.AddError(BusinessErrorKindsCore.RemarkRepositoryError3, "Core.Common.Remarks.InputRemarkValuesForm.RemarkRepositoryError3", checkRemarksCategory.Name, current.Name);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Adds the repository remarks.
        /// </summary>
        /// <param name="farmGroupId">The farm group unique identifier.</param>
        /// <param name="farmId">The farm unique identifier.</param>
        /// <param name="repositoryRemarkKeys">The repository remarks unique identifiers.</param>
        /// <param name="remarkId">The remark unique identifier.</param>
        /// <returns>The remarks and remarks category to add and in error.</returns>
        public BusinessResult<AddRemarksRepository> AddRepositoryRemarks(Guid? farmGroupId, Guid farmId, List<RepositoryConceptEntityKey> repositoryRemarkKeys, Guid? remarkId)
        {
            // A null key list is reported by exception. An empty list returns the empty outcome
            // below without any load.
            if (repositoryRemarkKeys == null)
            {
                throw new ArgumentNullException("repositoryRemarkKeys");
            }

            // Value starts with both lists empty. Added remarks and rejected repository entries
            // are reported there, separately from result's violations.
            var result = new BusinessResult<AddRemarksRepository> { Value = new AddRemarksRepository { AddRemarks = new List<Remark>(), ErrorRepositoryRemarks = new List<RepositoryRemark>() } };
            if (repositoryRemarkKeys.Count == 0)
            {
                return result;
            }

            var resultAdd = new BusinessResult();
            var repositories = new List<Repositories.Repository>();
            // The repository of the first key is the one whose remarks and categories are loaded,
            // and its identifier is used for each link built below.
            var repositoryId = repositoryRemarkKeys[0].RepositoryId;
            RepositoryRemark addRepositoryRemark = null;
            RepositoryRemarksCategory remarksCategoryRepository = null;
            var addRemarksCategoryRepositories = new List<RepositoryRemarksCategory>();
            Remark addRemark = null;
            RemarksCategory createRemarksCategory = null;
            var addRemarksCategoryList = new List<RemarksCategory>();
            // The repository remarks are loaded once, before the loop, and every key is matched
            // against this one list.
            var loadRepositoryRemarksResult = LoadRepositoryRemarks(repositoryId);
            result.Merge(loadRepositoryRemarksResult);

            if (!EnumerableHelper.IsNullOrEmpty(repositoryRemarkKeys))
            {
                var loadRepositoriesResult = new RepositoryService().LoadRepositories(farmGroupId, farmId, null);
                result.Merge(loadRepositoriesResult);
                if (result.IsSuccess && !EnumerableHelper.IsNullOrEmpty(loadRepositoriesResult.Value))
                {
                    repositories = loadRepositoriesResult.Value.Where(item => item.Kind == RepositoryKind.Remarks).ToList();
                }

                var loadRepositoryRemarksCategoriesResult = new RemarksCategoryService().LoadRepositoryRemarksCategories(repositoryId);
                result.Merge(loadRepositoryRemarksCategoriesResult);
                // Per key work runs only if the repository remarks, repositories and repository
                // categories all loaded without violations.
                if (result.IsSuccess)
                {
                    foreach (var key in repositoryRemarkKeys)
                    {
                        // resultAdd is reset for each key so that one key's failure does not stop
                        // the next. Its violations are not merged into result; a failing key shows
                        // up in ErrorRepositoryRemarks instead.
                        resultAdd = new BusinessResult();
                        if (!EnumerableHelper.IsNullOrEmpty(loadRepositoryRemarksResult.Value))
                        {
                            addRepositoryRemark = loadRepositoryRemarksResult.Value.FirstOrDefault(item => item.Key.Equals(key));
                        }

                        if (addRepositoryRemark == null)
                        {
                            result.Value.ErrorRepositoryRemarks.Add(addRepositoryRemark);
                            continue;
                        }
                        
                        // The remark copies the repository entry's fields, starts without a
                        // category and is visible. With a remarkId, every key is given that same
                        // identifier; otherwise each remark gets a new one.
                        addRemark = new Remark
                            { 
                                Id = remarkId==null ? Guid.NewGuid() : remarkId.Value, 
                                RemarksCategoryId = null,
                                Code = addRepositoryRemark.Code, 
                                Name = addRepositoryRemark.Name, 
                                Kind = addRepositoryRemark.Kind, 
                                ConceptKind = addRepositoryRemark.ConceptKind, 
                                SubConceptKind = addRepositoryRemark.SubConceptKind, 
                                FormatText = addRepositoryRemark.FormatText, 
                                MinValue = addRepositoryRemark.MinValue, 
                                MaxValue = addRepositoryRemark.MaxValue, 
                                IsUsedForSow = addRepositoryRemark.IsUsedForSow, 
                                IsUsedForBoar = addRepositoryRemark.IsUsedForBoar,
                                RepositoryConceptLinks = new RepositoryConceptLinks(),
                                RemarkListValues = new List<RemarkListValue>(),
                                Visible = true
                            };
                        // List values are copied only for List remarks. Each copy gets a new
                        // identifier, keeps its value and sort, and is visible.
                        if ((addRemark.Kind == RemarkKind.List) && !EnumerableHelper.IsNullOrEmpty(addRepositoryRemark.RemarkListValues))
                        {
                            foreach (RepositoryRemarkListValue item in addRepositoryRemark.RemarkListValues)
                            {
                                addRemark.RemarkListValues.Add(new RemarkListValue { Id = Guid.NewGuid(), Value = item.Value, Sort = item.Sort, Visible = true });
                            }
                        }
                        
                        // When remark repositories exist, the remark gets a locked keyed link to
                        // the source repository plus a keyless link for each other repository.
                        // UpdateLinkedRemarksRepositories then fills those links from the entry's
                        // inner links.
                        if (!EnumerableHelper.IsNullOrEmpty(repositories))
                        {
                            addRemark.RepositoryConceptLinks.Links.Add(new RepositoryConceptLink { Key = key, RepositoryId = repositoryId, IsLocked = true });
                            foreach (var repository in repositories)
                            {
                                if (!GuidHelper.IsEqual(repository.Id, repositoryId))
                                {
                                    addRemark.RepositoryConceptLinks.Links.Add(new RepositoryConceptLink { RepositoryId = repository.Id });
                                }
                            }

                            resultAdd.Merge(UpdateLinkedRemarksRepositories(addRemark, addRepositoryRemark.InnerLinks, new List<RepositoryConceptEntityKey> { key }, repositoryId));
                        }

                        // A code or name clash decides the outcome. If the clashing remark, whose
                        // identifier is in Value, already holds a locked link with this key, the
                        // entry is neither added nor reported. Any other clash rejects the entry.
                        var checkRemarkUniqueCodeName = RemarkDal.CheckRemarkUniqueCodeName(ServiceContext.Current.DomainId, farmId, addRemark);
                        if (!checkRemarkUniqueCodeName.IsSuccess)
                        {
                            if (checkRemarkUniqueCodeName.Value != null)
                            {
                                var loadRemarkResult = LoadRemark(farmId, addRemark.ConceptKind, checkRemarkUniqueCodeName.Value.Value);
                                if (loadRemarkResult.IsSuccess && loadRemarkResult.Value.RepositoryConceptLinks.Links.FirstOrDefault(item => item.IsLocked && item.Key.Value.Equals(key)) == null)
                                {
                                    result.Value.ErrorRepositoryRemarks.Add(addRepositoryRemark);
                                }
                            }
                            else
                            {
                                result.Value.ErrorRepositoryRemarks.Add(addRepositoryRemark);
                            }
                        }
                        else if (addRepositoryRemark.RemarksCategoryKey == null)
                        {
                            // An entry without a category is saved directly. Passing false skips
                            // CheckRepositoryRemark for remarks built from the repository.
                            resultAdd.Merge(AddRemark(farmGroupId, farmId, addRemark, false));
                            if (resultAdd.IsSuccess)
                            {
                                result.Value.AddRemarks.Add(addRemark);
                            }
                            else
                            {
                                result.Value.ErrorRepositoryRemarks.Add(addRepositoryRemark);
                            }
                        }
                        else if (resultAdd.IsSuccess && !EnumerableHelper.IsNullOrEmpty(loadRepositoryRemarksCategoriesResult.Value))
                        {
                            // The entry's repository category is looked up by key. If it is
                            // missing, the entry is rejected.
                            remarksCategoryRepository = loadRepositoryRemarksCategoriesResult.Value.FirstOrDefault(item => item.Key.Equals(addRepositoryRemark.RemarksCategoryKey.Value));
                            if (remarksCategoryRepository == null)
                            {
                                result.Value.ErrorRepositoryRemarks.Add(addRepositoryRemark);
                            }
                            else
                            {
                                // If the farm already has a category linked to this repository
                                // category, the remark joins it. Otherwise a new category is
                                // built, checked for unique code and name, and saved before the
                                // remark.
                                var brRemarksCategoryId = RemarksCategoryDal.LoadRepositoryConceptLinks(ServiceContext.Current.DomainId, farmId, remarksCategoryRepository.Key);
                                resultAdd.Merge(brRemarksCategoryId);
                                if (resultAdd.IsSuccess)
                                {
                                    if (!GuidHelper.IsNullOrEmpty(brRemarksCategoryId.Value))
                                    {
                                        addRemark.RemarksCategoryId = brRemarksCategoryId.Value;
                                        resultAdd.Merge(AddRemark(farmGroupId, farmId, addRemark, false));
                                        if (resultAdd.IsSuccess)
                                        {
                                            result.Value.AddRemarks.Add(addRemark);
                                            // The repository category is recorded for the locking
                                            // pass after the loop, once per remark that uses it.
                                            addRemarksCategoryRepositories.Add(remarksCategoryRepository);
                                        }
                                        else
                                        {
                                            result.Value.ErrorRepositoryRemarks.Add(addRepositoryRemark);
                                        }
                                    }
                                    else
                                    {
                                        // The new category gets the same repository links as a
                                        // remark built from the same repositories.
                                        var createRemarksCategoryResult = CreateRemarksCategory(repositoryId, repositories, remarksCategoryRepository);
                                        resultAdd.Merge(createRemarksCategoryResult);
                                        if (resultAdd.IsSuccess && createRemarksCategoryResult.Value != null)
                                        {
                                            createRemarksCategory = createRemarksCategoryResult.Value;
                                        }

                                        // A category whose code or name clashes with an existing
                                        // farm category rejects the entry without saving anything
                                        // for it.
                                        if (!RemarksCategoryDal.CheckRemarksCategoryUniqueCodeName(ServiceContext.Current.DomainId, farmId, createRemarksCategory).IsSuccess)
                                        {
                                            result.Value.ErrorRepositoryRemarks.Add(addRepositoryRemark);
                                        }
                                        else
                                        {
                                            // The category is saved first so that the remark can
                                            // reference its identifier when it is saved through
                                            // AddRemark.
                                            resultAdd.Merge(new RemarksCategoryService().AddRemarksCategory(farmId, createRemarksCategory));
                                            if (resultAdd.IsSuccess)
                                            {
                                                addRemark.RemarksCategoryId = createRemarksCategory.Id;
                                                resultAdd.Merge(AddRemark(farmGroupId, farmId, addRemark, false));
                                                if (resultAdd.IsSuccess)
                                                {
                                                    result.Value.AddRemarks.Add(addRemark);
                                                    addRemarksCategoryList.Add(createRemarksCategory);
                                                    addRemarksCategoryRepositories.Add(remarksCategoryRepository);
                                                }
                                                else
                                                {
                                                    result.Value.ErrorRepositoryRemarks.Add(addRepositoryRemark);
                                                }
                                            }
                                            else
                                            {
                                                result.Value.ErrorRepositoryRemarks.Add(addRepositoryRemark);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Locking pass over the repository categories used. A farm category's link is locked
            // when the category equals the repository one, has no locked link yet, and every
            // repository remark of that category resolves to a linked farm remark.
            if (!EnumerableHelper.IsNullOrEmpty(addRemarksCategoryRepositories))
            {
                // Farm categories are loaded once, using the first recorded repository category's
                // concept kind. The sub concept filter is null for Breeder and Tattooing and is
                // taken from that category otherwise.
                var loadResult = new RemarksCategoryService().LoadRemarksCategories(farmId, addRemarksCategoryRepositories[0].ConceptKind, addRemarksCategoryRepositories[0].ConceptKind == RemarkConceptKind.Breeder || addRemarksCategoryRepositories[0].ConceptKind == RemarkConceptKind.Tattooing ? null : (RemarkSubConceptKind?)addRemarksCategoryRepositories[0].SubConceptKind);
                result.Merge(loadResult);


                RepositoryConceptLink repositoryConceptLinkLock = null;
                var addRemarkRemarksCategory = true;
                foreach (RepositoryRemarksCategory repositoryRemarksCategory in addRemarksCategoryRepositories)
                {
                    addRemarkRemarksCategory = true;
                    var brRemarksCategoryId = RemarksCategoryDal.LoadRepositoryConceptLinks(ServiceContext.Current.DomainId, farmId, repositoryRemarksCategory.Key);
                    result.Merge(brRemarksCategoryId);
                    if (result.IsSuccess && !GuidHelper.IsNullOrEmpty(brRemarksCategoryId.Value))
                    {
                        // The farm category is looked up in that single list by the identifier
                        // linked to the repository category key. If it is not there, this
                        // repository category is skipped.
                        createRemarksCategory = loadResult.Value.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, brRemarksCategoryId.Value));
                        if (createRemarksCategory != null)
                        {
                            // Any already locked link on the category blocks the locking below.
                            repositoryConceptLinkLock = createRemarksCategory.RepositoryConceptLinks.Links.FirstOrDefault(item => item.IsLocked);                           
                            {
                                if (IsEqual(repositoryRemarksCategory, createRemarksCategory) && repositoryConceptLinkLock == null)
                                {
                                    // Each repository remark of this category is looked up in the
                                    // farm. If any returns an empty value from
                                    // RemarkDal.LoadRepositoryConceptLinks,
                                    // addRemarkRemarksCategory becomes false and nothing is
                                    // locked.
                                    var repositoryRemarkWithRemarksCategory = loadRepositoryRemarksResult.Value.Where(item => item.RemarksCategoryKey.Equals(repositoryRemarksCategory.Key));
                                    addRemarkRemarksCategory = true;
                                    foreach (RepositoryRemark item in repositoryRemarkWithRemarksCategory)
                                    {
                                        var repositoryConceptRemarkLinkLock = RemarkDal.LoadRepositoryConceptLinks(ServiceContext.Current.DomainId, farmId, item.Key);
                                        result.Merge(brRemarksCategoryId);
                                        if (brRemarksCategoryId.IsSuccess)
                                        {
                                            if (GuidHelper.IsNullOrEmpty(repositoryConceptRemarkLinkLock.Value))
                                            {
                                                addRemarkRemarksCategory = false;
                                            }
                                        }
                                    }

                                    if (addRemarkRemarksCategory)
                                    {
                                        // The link whose key equals the repository category key is
                                        // locked, and the category is saved through
                                        // UpdateRemarksCategory.
                                        repositoryConceptLinkLock = createRemarksCategory.RepositoryConceptLinks.Links.FirstOrDefault(item => (item.Key == null ? false : item.Key == repositoryRemarksCategory.Key ? true : false));
                                        repositoryConceptLinkLock.IsLocked = true;
                                        result.Merge(new RemarksCategoryService().UpdateRemarksCategory(farmId, createRemarksCategory));
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Determines whether the specified remarks category and repository remarks category are equals.
        /// </summary>
        /// <param name="repositoryRemarksCategory">The repository remarks category.</param>
        /// <param name="remarksCategory">The remarks category.</param>
        /// <returns>
        /// True if they are equals
        /// </returns>
        private static bool IsEqual(RepositoryRemarksCategory repositoryRemarksCategory, RemarksCategory remarksCategory)
        {
            // Field by field comparison. Code and name must match as well as concept kinds, kind,
            // operator and control field, and FormatText is compared only for Text kinds. For
            // example, two List categories that differ only in FormatText are equal, while two
            // such Text categories are not.
            if (repositoryRemarksCategory.ConceptKind == remarksCategory.ConceptKind)
            {
                if (repositoryRemarksCategory.SubConceptKind == remarksCategory.SubConceptKind)
                {
                    if (repositoryRemarksCategory.Code == remarksCategory.Code)
                    {
                        if (repositoryRemarksCategory.Name == remarksCategory.Name)
                        {
                            if (repositoryRemarksCategory.Kind == remarksCategory.Kind)
                            {
                                if (repositoryRemarksCategory.Kind != RemarkKind.Text || (repositoryRemarksCategory.Kind == RemarkKind.Text && repositoryRemarksCategory.FormatText == remarksCategory.FormatText))
                                {
                                    if (repositoryRemarksCategory.Operator == remarksCategory.Operator)
                                    {
                                        if (repositoryRemarksCategory.ControlField == remarksCategory.ControlField)
                                        {
                                            return true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Updates the linked remarks repositories.
        /// </summary>
        /// <param name="remark">The remark.</param>
        /// <param name="innerLinks">The inner links.</param>
        /// <param name="linked">The linked.</param>
        /// <param name="repositoryId">The repository id.</param>
        /// <returns>The result</returns>
        private BusinessResult UpdateLinkedRemarksRepositories(Remark remark, List<RepositoryConceptEntityKey> innerLinks, List<RepositoryConceptEntityKey> linked, Guid repositoryId)
        {
            var result = new BusinessResult();
            // An inner link is kept only if no inner link with a different Id shares its
            // repository. For example, two keys from the same repository are both dropped, while a
            // single key from a repository is kept.
            var linksToAdd = innerLinks.Where(innerLink => !innerLinks.Exists(link => (!GuidHelper.IsEqual(link.Id, innerLink.Id) && GuidHelper.IsEqual(link.RepositoryId, innerLink.RepositoryId)))); // Eliminate duplicated keys
            if (EnumerableHelper.IsEmpty(linksToAdd))
            {
                return result;
            }

            foreach (var linkedKey in linksToAdd)
            {
                // linked holds the keys already visited, starting with the source key. Each key is
                // followed once, so cycles between repositories end.
                if (!linked.Contains(linkedKey))
                {
                    linked.Add(linkedKey);
                    var link = remark.RepositoryConceptLinks.Links.FirstOrDefault(eLink => GuidHelper.IsEqual(eLink.RepositoryId, linkedKey.RepositoryId));
                    // Only a link entry already present for that repository is filled in,
                    // unlocked, with the key. The source repository's link is left as it is.
                    if (link != null && !GuidHelper.IsEqual(link.RepositoryId, repositoryId))
                    {
                        link.IsLocked = false;
                        link.Key = linkedKey;
                        // The linked key's own links are loaded and followed recursively. The
                        // recursive result is discarded, and this method returns an empty result.
                        var result2 = Repositories.RepositoryDal.LoadRepositoryLinks(linkedKey);
                        if (result2.IsSuccess && result2 != null)
                        {
                            UpdateLinkedRemarksRepositories(remark, result2.Value, linked, repositoryId);
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Creates a remarks category based on repository remarks category.
        /// </summary>
        /// <param name="repositoryId">The repository id.</param>
        /// <param name="repositories">The repositories.</param>
        /// <param name="repositoryRemarksCategory">The repository remarks category.</param>
        /// <returns>The remarks category.</returns>
        public static BusinessResult<RemarksCategory> CreateRemarksCategory(Guid repositoryId, IEnumerable<Repositories.Repository> repositories, RepositoryRemarksCategory repositoryRemarksCategory)
        {
            if (repositories == null)
            {
                throw new ArgumentNullException("repositories");
            }

            if (repositoryRemarksCategory == null)
            {
                throw new ArgumentNullException("repositoryRemarksCategory");
            }

            var result = new BusinessResult<RemarksCategory>();
            // The category copies the repository category's fields with a new identifier. WithSum
            // is true exactly when Operator is set; for example, a null Operator gives WithSum
            // false.
            var remarksCategory = new RemarksCategory
                {
                    Id = Guid.NewGuid(),
                    Code = repositoryRemarksCategory.Code,
                    Name = repositoryRemarksCategory.Name,
                    Kind = repositoryRemarksCategory.Kind,
                    ConceptKind = repositoryRemarksCategory.ConceptKind,
                    SubConceptKind = repositoryRemarksCategory.SubConceptKind,
                    IsUsedForSow = repositoryRemarksCategory.IsUsedForSow,
                    IsUsedForBoar = repositoryRemarksCategory.IsUsedForBoar,
                    FormatText = repositoryRemarksCategory.FormatText, 
                    WithSum = repositoryRemarksCategory.Operator != null,
                    Operator = repositoryRemarksCategory.Operator,
                    ControlField = repositoryRemarksCategory.ControlField,
                    RepositoryConceptLinks = new RepositoryConceptLinks(),
                    Visible = true
                };
            if (!EnumerableHelper.IsNullOrEmpty(repositories))
            {
                // Links are built as for remarks, except that the source link is unlocked here.
                // AddRepositoryRemarks locks it later when its conditions hold.
                remarksCategory.RepositoryConceptLinks.Links.Add(new RepositoryConceptLink{Key = repositoryRemarksCategory.Key,  RepositoryId = repositoryId, IsLocked = false});
                foreach (var repository in repositories)
                {
                    if (!GuidHelper.IsEqual(repository.Id, repositoryId))
                    {
                        remarksCategory.RepositoryConceptLinks.Links.Add(new RepositoryConceptLink { RepositoryId = repository.Id });
                    }
                }

                // Inner links of the repository category fill the keyless links of the other
                // repositories, following links recursively from the source key.
                result.Merge(UpdateLinkedRemarksRepositories(remarksCategory, repositoryRemarksCategory.InnerLinks, new List<RepositoryConceptEntityKey> { repositoryRemarksCategory.Key }, repositoryId));
            }

            // Value is set only when linking added no violations.
            if (result.IsSuccess)
            {              
                result.Value = remarksCategory;
            }

            return result;
        }

        /// <summary>
        /// Updates the linked remarks repositories.
        /// </summary>
        /// <param name="remarksCategory">The remarks category.</param>
        /// <param name="innerLinks">The inner links.</param>
        /// <param name="linked">The linked.</param>
        /// <param name="repositoryId">The repository id.</param>
        /// <returns>The result</returns>
        private static BusinessResult UpdateLinkedRemarksRepositories(RemarksCategory remarksCategory, List<RepositoryConceptEntityKey> innerLinks, List<RepositoryConceptEntityKey> linked, Guid repositoryId)
        {
            var result = new BusinessResult();
            // Same traversal as the Remark overload, applied to a remarks category's links.
            var linksToAdd = innerLinks.Where(innerLink => !innerLinks.Exists(link => (!GuidHelper.IsEqual(link.Id, innerLink.Id) && GuidHelper.IsEqual(link.RepositoryId, innerLink.RepositoryId)))); // Eliminate duplicated keys
            if (EnumerableHelper.IsEmpty(linksToAdd))
            {
                return result;
            }

            foreach (var linkedKey in linksToAdd)
            {
                if (!linked.Contains(linkedKey))
                {
                    // Recording the key before recursing stops the same key from being followed
                    // twice.
                    linked.Add(linkedKey);
                    var link = remarksCategory.RepositoryConceptLinks.Links.FirstOrDefault(eLink => GuidHelper.IsEqual(eLink.RepositoryId, linkedKey.RepositoryId));
                    if (link != null && !GuidHelper.IsEqual(link.RepositoryId, repositoryId))
                    {
                        link.IsLocked = false;
                        link.Key = linkedKey;
                        var result2 = Repositories.RepositoryDal.LoadRepositoryLinks(linkedKey);
                        if (result2.IsSuccess && result2 != null)
                        {
                            // The recursive result is discarded, so this overload returns an empty
                            // result.
                            UpdateLinkedRemarksRepositories(remarksCategory, result2.Value, linked, repositoryId);
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Saves the last repository.
        /// </summary>
        /// <param name="farmId">The farm unique identifier.</param>
        /// <param name="repositoryId">The repository unique identifier.</param>
        /// <param name="conceptKind">The concept kind.</param>
        /// <returns>The business result</returns>
        public BusinessResult SaveLastRepository(Guid farmId, Guid repositoryId, RemarkConceptKind conceptKind)
        {
            var result = new BusinessResult();
            var defaultValuesKey = string.Empty;
            // Each concept kind maps to one stored key, and Event and EdibleAnimalEvent share the
            // event key.
            if (conceptKind == RemarkConceptKind.EdibleAnimalEvent || conceptKind == RemarkConceptKind.Event)
            {
                defaultValuesKey = "LastRemarkEventRepositoryId";
            }
            else if (conceptKind == RemarkConceptKind.Breeder)
            {
                defaultValuesKey = "LastRemarkBreederRepositoryId";
            }
            else if (conceptKind == RemarkConceptKind.Tattooing)
            {
                defaultValuesKey = "LastRemarkTattooingRepositoryId";
            }
           
            // Stored values for the remarks repository kind are loaded as a dictionary for the
            // farm. This key's entry is set or added, and the whole dictionary is saved back with
            // its other entries unchanged.
            var loadResult = DefaultValueDal.Load(ServiceContext.Current.DomainId, null, null, farmId, null, DefaultValueConceptKind.MenuPathParameterValue, EnumHelper.GetDataValue(RepositoryKind.Remarks));
            result.Merge(loadResult);
            if (result.IsSuccess)
            {
                if (loadResult.Value.ContainsKey(defaultValuesKey))
                {
                    // The identifier is written in the hyphenated D format with the invariant
                    // culture, which new Guid parses in LoadLastRepository.
                    loadResult.Value[defaultValuesKey] = repositoryId.ToString("D", CultureInfo.InvariantCulture);
                }
                else
                {
                    loadResult.Value.Add(defaultValuesKey, repositoryId.ToString("D", CultureInfo.InvariantCulture));    
                }
                
                result.Merge(DefaultValueDal.Save(ServiceContext.Current.DomainId, null, null, farmId, null, DefaultValueConceptKind.MenuPathParameterValue, EnumHelper.GetDataValue(RepositoryKind.Remarks), loadResult.Value));
            }

            return result;
        }

        /// <summary>
        /// Loads the last repository.
        /// </summary>
        /// <param name="farmId">The farm unique identifier.</param>
        /// <param name="conceptKind">The concept kind.</param>
        /// <returns>The business result</returns>
        public BusinessResult<Guid> LoadLastRepository(Guid farmId, RemarkConceptKind conceptKind)
        {
            var result = new BusinessResult<Guid>();
            var defaultValuesKey = string.Empty;
            // Uses the same concept kind to key mapping as SaveLastRepository, so a saved
            // identifier is found again under the same key.
            if (conceptKind == RemarkConceptKind.EdibleAnimalEvent || conceptKind == RemarkConceptKind.Event)
            {
                defaultValuesKey = "LastRemarkEventRepositoryId";
            }
            else if (conceptKind == RemarkConceptKind.Breeder)
            {
                defaultValuesKey = "LastRemarkBreederRepositoryId";
            }
            else if (conceptKind == RemarkConceptKind.Tattooing)
            {
                defaultValuesKey = "LastRemarkTattooingRepositoryId";
            }
       
            var loadResult = DefaultValueDal.Load(ServiceContext.Current.DomainId, null, null, farmId, null, DefaultValueConceptKind.MenuPathParameterValue, EnumHelper.GetDataValue(RepositoryKind.Remarks));
            result.Merge(loadResult);
            // When nothing has been saved under the key, Value stays the default Guid while result
            // still succeeds.
            if (result.IsSuccess && loadResult.Value.ContainsKey(defaultValuesKey))
            {
                result.Value = new Guid(loadResult.Value[defaultValuesKey]);
            }

            return result;
        }
    }
}
