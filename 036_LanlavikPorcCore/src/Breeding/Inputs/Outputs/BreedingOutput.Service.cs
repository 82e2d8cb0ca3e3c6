/*
 * Validates and stores a batch of breeding output changes (additions, updates and deletions)
 * inside one data-access session, and passes simple load requests through to BreedingOutputDal for
 * the current domain. Save collects every step into one BusinessResult, and each later step runs
 * only while that result still reports success. Save loads the production unit first, then the
 * breeders the entities refer to, then the breeding limit and input preferences, and then checks
 * the data. Weaning groups for suckling additions are saved before the outputs are added, updated
 * and deleted. The session is completed only when every step has succeeded.
 */
namespace Lanlavik.Porc.Core.Breeding.Inputs.Outputs
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Data;
    using ServiceModel;
    using Company;
    using Filters;
    using Weanings;
    using Common;
    using Preferences;
    using Porc.Common;
    using Core.Common.Preferences;
    using Progiciel.ServiceModel;

    #endregion Using Directives

    /// <summary>
    /// Service outputs daily sow
    /// </summary>
    public class BreedingOutputService : ServiceBase, IBreedingOutputService
    {
        /// <summary>
        /// Save breeding inputs.
        /// </summary>
        /// <param name="specificationId">Specification id</param>
        /// <param name="poContext">Context</param>
        /// <param name="addedEntities">Added entities</param>
        /// <param name="updatedEntities">Updated entities</param>
        /// <param name="deletedIds">Deleted id</param>
        /// <param name="sucklingDurationMax">Maximum suckling duration</param>
        /// <returns>Result of business</returns>
        public BusinessResult Save(int specificationId, POContext poContext, List<BreedingOutput> addedEntities, List<BreedingOutput> updatedEntities, List<Guid> deletedIds, int? sucklingDurationMax)
        {
            // All four collections must be non-null even when they hold nothing, because each one
            // is later read with Count or LINQ.
            if (poContext == null)
            {
                throw new ArgumentNullException("poContext");
            }

            if (addedEntities == null)
            {
                throw new ArgumentNullException("addedEntities");
            }

            if (updatedEntities == null)
            {
                throw new ArgumentNullException("updatedEntities");
            }

            if (deletedIds == null)
            {
                throw new ArgumentNullException("deletedIds");
            }

            // One result gathers errors from every step; the session is given the same result.
            BusinessResult result = new BusinessResult();
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // Reading ProductionUnitId.Value throws if the context has no production unit, so
                // callers must set it.
                BusinessResult<ProductionUnit> loadPu = ProductionUnitDal.LoadProductionUnit(ServiceContext.Current.DomainId, poContext.ProductionUnitId.Value, ProductionUnitPart.None);
                result.Merge(loadPu);

                // A failed load already carries its own errors, so the unknown-unit error is added
                // only when the load succeeded but found nothing.
                if (result.IsSuccess && loadPu.Value == null)
                {
                    result.AddError(BusinessErrorKindsCore.ProductionUnitUnknown, "Core.Breeding.Errors.ProductionUnitUnknown");
                    return result;
                }

                BusinessResult<List<OutputCheckBreeder>> checkBreeders = new BusinessResult<List<OutputCheckBreeder>>();
                if (result.IsSuccess)
                {
                    // Union drops entities that compare equal across the two lists, and entities
                    // with a null or empty BreederId are skipped. Two distinct entities that share
                    // a breeder still add that id twice.
                    List<Guid> breedersIds = addedEntities.Union(updatedEntities).Where(entity => !GuidHelper.IsNullOrEmpty(entity.BreederId)).Select(entity => entity.BreederId.Value).ToList();
                    checkBreeders = BreedingOutputDal.LoadCheckBreeders(ServiceContext.Current.DomainId, poContext.ProductionUnitId.Value, breedersIds);
                    result.Merge(checkBreeders);
                }

                BusinessResult<List<Guid>> checkData = new BusinessResult<List<Guid>>();
                if (result.IsSuccess)
                {
                    PreferenceService preferenceService = new PreferenceService();
                    BusinessResult<PreferenceLimit> preferenceLimit = new BusinessResult<PreferenceLimit>();
                    PreferenceLimit limit = new PreferenceLimit();
                    BusinessResult<PreferenceInputProductionUnit> preferenceInput = new BusinessResult<PreferenceInputProductionUnit>();
                    PreferenceInputProductionUnit input = new PreferenceInputProductionUnit();
                    preferenceLimit = preferenceService.LoadPreferenceBreedingLimit(specificationId);
                    // On failure a default limit is kept so that CheckData still gets an object,
                    // but the merged error already marks the result as failed.
                    limit = preferenceLimit.IsSuccess ? preferenceLimit.Value : new PreferenceLimit();
                    result.Merge(preferenceLimit);
                    // Input preferences are loaded only when the limit loaded cleanly.
                    if (result.IsSuccess)
                    {
                        preferenceInput = preferenceService.LoadPreferenceInputProductionUnit(specificationId, poContext.FarmId.GetValueOrDefault(), poContext.ProductionUnitId.GetValueOrDefault());
                        input = preferenceInput.IsSuccess ? preferenceInput.Value : new PreferenceInputProductionUnit();
                        result.Merge(preferenceInput);
                    }
                    // CheckData runs whenever the breeder check succeeded, even if a preference
                    // load failed, and then uses the default preference objects built above.
                    checkData = BreedingOutputDal.CheckData(ServiceContext.Current.DomainId, poContext, addedEntities, updatedEntities, sucklingDurationMax, checkBreeders.Value, limit, input);
                    result.Merge(checkData);
                }

                // Nothing is written unless the data check succeeded, and each write below also
                // requires the overall result to still be successful.
                if (checkData.IsSuccess)
                {
                    if (result.IsSuccess && addedEntities.Count > 0)
                    {
                        // Remplir les groupes de sevrés pour les ajouts avec une nature de sevrage
                        List<BreedingWeaning> weanings = addedEntities.Where(item => item.BreedingOutputWeaning.WeaningNature == BreedingEventNature.Suckling).Select(item => item.BreedingOutputWeaning).ToList();

                        // An empty selection skips SaveWeanings entirely.
                        if (!weanings.IsNullOrEmpty())
                        {
                            bool isTask = false;
                            // The suckling weanings are passed as additions only, with empty
                            // update and delete lists and a task flag of false.
                            result.Merge(new BreedingWeaningService().SaveWeanings(specificationId, poContext.FarmId.GetValueOrDefault(), poContext.ProductionUnitId.GetValueOrDefault(), weanings, new List<BreedingWeaning>(), new List<BreedingWeaning>(),
                                                isTask));
                        }

                        // This reuses the breeder check loaded earlier instead of querying the
                        // breeders again.
                        result.Merge(BreedingOutputDal.AddBreedingOutputs(ServiceContext.Current.DomainId, poContext, addedEntities, checkBreeders.Value));
                    }

                    if (result.IsSuccess && updatedEntities.Count > 0)
                    {
                        result.Merge(BreedingOutputDal.UpdateBreedingOutputs(ServiceContext.Current.DomainId, poContext, updatedEntities, checkBreeders.Value));
                    }

                    // Deletions use only the ids and are not passed through CheckData.
                    if (result.IsSuccess && deletedIds.Count > 0)
                    {
                        result.Merge(BreedingOutputDal.DeleteBreedingOutputs(ServiceContext.Current.DomainId, deletedIds));
                    }

                    if (result.IsSuccess)
                    {
                        // Any failure leaves this call out, so the session ends at the end of the
                        // using block without being completed.
                        session.Complete();
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Load sows to cull
        /// </summary>
        /// <param name="productionUnitId">Global Unique ID of production unit</param>
        /// <returns>List of sows to cull</returns>
        public BusinessResult<List<ToCullBreeder>> LoadSowsToCull(Guid productionUnitId)
        {
            // Passing Sex.Female limits the cull candidates to sows.
            return BreedingOutputDal.LoadBreedersToCull(ServiceContext.Current.DomainId, productionUnitId, Sex.Female);
        }

        /// <summary>
        /// Load breeders
        /// </summary>
        /// <param name="productionUnitId">Global Unique ID of production unit</param>
        /// <param name="text">Text to look for</param>
        /// <param name="nb">Max breeders numbers</param>
        /// <returns>List of breeders</returns>
        public BusinessResult<List<OutputBreeder>> LoadBreeders(Guid productionUnitId, string text, int nb)
        {
            // The text search and the nb limit are handled entirely by the data layer.
            return BreedingOutputDal.LoadBreeders(ServiceContext.Current.DomainId, productionUnitId, text, nb);
        }

        /// <summary>
        /// Load breeders
        /// </summary>
        /// <param name="productionUnitId">Global Unique ID of production unit</param>
        /// <param name="ids">List of breeders ID</param>
        /// <returns>List of breeders</returns>
        public BusinessResult<List<OutputBreeder>> LoadBreeders(Guid productionUnitId, List<Guid> ids)
        {
            // This looks up breeders by explicit ids rather than by a text search.
            return BreedingOutputDal.LoadBreeders(ServiceContext.Current.DomainId, productionUnitId, ids);
        }

        /// <summary>
        /// Load breeding outputs loaded
        /// </summary>
        /// <param name="productionUnitId">Global Unique ID of production unit</param>
        /// <param name="filter">Filter period</param>
        /// <returns>Breeding outputs loaded</returns>
        public BusinessResult<BreedingOutputLoaded> LoadBreedingOutputsLoaded(Guid productionUnitId, FilterPeriod filter)
        {
            // The filter period is passed unchanged, together with the current domain.
            return BreedingOutputDal.LoadBreedingOutputsLoaded(ServiceContext.Current.DomainId, productionUnitId, filter);
        }
    }
}
