/*
 * Validates and saves a production unit's sow coverings, and loads coverings, candidate sows and
 * per-user dialog defaults for them. SaveBreedingCoverings runs inside one data session. It loads
 * the production unit and a snapshot of the touched sows, and has CheckAddedUpdatedCoverings load
 * reference data and call CheckCovering for each added or updated covering. It then adds, updates,
 * rewrites sow group membership and deletes only the coverings CheckDeletedCoverings allows, after
 * which it reloads the sows and moves them to localizations taken from their coverings or, after
 * deletions, from their new last event, skipping places found occupied. Every step merges into one
 * business result and runs only while that result is still successful, and the session is
 * completed only at the end; LoadSowsToCover and SaveDefaultValue store dialog choices that
 * LoadDefaultValues reads back.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using Lanlavik.Data;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Common.DefaultValues;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Boars;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.SowsGroups;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Common.Preferences;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Progiciel.ServiceModel;

#endregion

namespace Lanlavik.Porc.Core.Breeding.Inputs.Coverings
{
    /// <summary>
    /// Covering service
    /// </summary>
    public class BreedingCoveringService : Lanlavik.ServiceModel.ServiceBase, IBreedingCoveringService
    {
        /// <summary>
        /// Load breeding coverings
        /// </summary>
        /// <param name="productionUnitId">Production unit identifier</param>
        /// <param name="filter">Filter</param>
        /// <returns>Breeding coverings</returns>
        public BusinessResult<BreedingCoveringLoaded> LoadBreedingCoverings(Guid productionUnitId, Filters.FilterPeriod filter)
        {
            // Reads are scoped to the current service context's domain; the production unit and
            // period filter go to the data layer unchanged.
            return BreedingCoveringDal.LoadBreedingCoveringsLoaded(ServiceContext.Current.DomainId, productionUnitId, filter);
        }

        /// <summary>
        /// Save breeding coverings
        /// </summary>
        /// <param name="specificationId">Specification id</param>
        /// <param name="farmId">Farm id</param>
        /// <param name="productionUnitId">Production unit id</param>
        /// <param name="addedBreedingCoverings">Added coverings</param>
        /// <param name="updatedBreedingCoverings">Updated coverings</param>
        /// <param name="deletedBreedingCoverings">Deleted coverings</param>
        /// <returns>Result</returns>
        public BusinessResult<BreedingCoveringSaved> SaveBreedingCoverings(int specificationId, Guid farmId, Guid productionUnitId,
            List<BreedingCovering> addedBreedingCoverings, List<BreedingCovering> updatedBreedingCoverings, List<BreedingCovering> deletedBreedingCoverings)
        {
            // One result object collects every violation from the steps below; each later step
            // runs only while IsSuccess holds, so the first failing load or check stops every
            // write that follows it.
            var brBreedingCoveringsSaved = new BusinessResult<BreedingCoveringSaved>();
            brBreedingCoveringsSaved.Value = new BreedingCoveringSaved();
            var brSows = new BusinessResult<List<CoveringSow>>();

            // Maps sow id to the localization she is moved to at the end. It is filled from added
            // coverings, from updated coverings whose sow still sits where her last event put her,
            // and from sows re-synced after deletions, then written in one UpdateSowsLocalization
            // call.
            var sowLocalizations = new Dictionary<Guid, Guid?>();
            // Keep sows for update current localization
            var sowIdsForLastLocationSync = new List<Guid>();

            // All loads and writes below share this session, and context.Complete is reached only
            // when every step succeeded.
            using (var context = new PODataAccessSession(brBreedingCoveringsSaved))
            {
                // Load informations of ProductionUnit
                var brProductionUnit = ProductionUnitDal.LoadProductionUnit(ServiceContext.Current.DomainId, productionUnitId, ProductionUnitPart.None);
                // A missing production unit is reported as its own error only when the load itself
                // succeeded; a failed load already brings its violations through Merge.
                brBreedingCoveringsSaved.Merge(brProductionUnit);
                if (brBreedingCoveringsSaved.IsSuccess && brProductionUnit.Value == null)
                {
                    brBreedingCoveringsSaved.AddError(BusinessErrorKindsCore.ProductionUnitUnknown, "Core.Breeding.Errors.ProductionUnitUnknown");
                    return brBreedingCoveringsSaved;
                }

                // These null checks come after the production unit lookup, so an unknown unit
                // returns an error result even when a list is null.
                if (addedBreedingCoverings == null)
                {
                    throw new ArgumentNullException("addedBreedingCoverings");
                }
                if (updatedBreedingCoverings == null)
                {
                    throw new ArgumentNullException("updatedBreedingCoverings");
                }
                if (deletedBreedingCoverings == null)
                {
                    throw new ArgumentNullException("deletedBreedingCoverings");
                }

                // Combined list of every touched covering; it drives the sow loads here and after
                // the writes, so a sow named in any of the three lists is part of the returned
                // Sows.
                var breedingCoverings = addedBreedingCoverings.Union(updatedBreedingCoverings).Union(deletedBreedingCoverings).ToList();

                // Load sows
                if (breedingCoverings.Any())
                {
                    // Sows are loaded once, before any write, with each sow id requested once;
                    // this snapshot feeds validation, the localization rule for updates and the
                    // deletion check, which all need the state before this save.
                    brSows = BreedingCoveringDal.LoadCoveringSows(ServiceContext.Current.DomainId, productionUnitId, breedingCoverings.Select(covering => covering.SowId).Distinct().ToList());
                    brBreedingCoveringsSaved.Merge(brSows);
                }

                if (brBreedingCoveringsSaved.IsSuccess)
                {
                    // Check added and updated coverings
                    BusinessResult brCheckAddedUpdate = BreedingCoveringService.CheckAddedUpdatedCoverings(specificationId, ServiceContext.Current.DomainId, farmId, productionUnitId, addedBreedingCoverings, updatedBreedingCoverings, brSows.Value);
                    // brSows.Value is unset when no coverings were sent, but the check then sees
                    // empty added and updated lists and looks up no sow.
                    brBreedingCoveringsSaved.Merge(brCheckAddedUpdate);
                }
                if (brBreedingCoveringsSaved.IsSuccess)
                {
                    if (brBreedingCoveringsSaved.IsSuccess && addedBreedingCoverings.Count > 0)
                    {
                        // Every added covering moves its sow to the covering's localization, null
                        // included; the dictionary is keyed by sow, so two added coverings for the
                        // same sow make ToDictionary throw an ArgumentException.
                        sowLocalizations = addedBreedingCoverings.ToDictionary(item => item.SowId, item => item.LocalizationId);
                        if (brBreedingCoveringsSaved.IsSuccess)
                        {
                            // Save coverings
                            var brSavedCoverings = BreedingCoveringDal.AddBreedingCoverings(ServiceContext.Current.DomainId, farmId, productionUnitId, addedBreedingCoverings);
                            brBreedingCoveringsSaved.Merge(brSavedCoverings);
                        }
                    }
                    if (brBreedingCoveringsSaved.IsSuccess && updatedBreedingCoverings.Count > 0)
                    {
                        // Keep list of sows if not changing current place's localization
                        foreach (BreedingCovering covering in updatedBreedingCoverings)
                        {
                            // The match uses the snapshot loaded before any write. Example: a sow
                            // whose current localization L1 equals her last event's L1 follows the
                            // updated covering to L2, while a sow now in L3 whose last event says
                            // L1 keeps L3.
                            CoveringSow sow = brSows.Value.FirstOrDefault(item => (item.Id).IsEqual(covering.SowId));
                            if (sow != null && sow.LocalizationId.IsEqual(sow.LastEventLocalizationId))
                            {
                                sowLocalizations.Add(covering.SowId, covering.LocalizationId);
                            }
                        }
                        if (brBreedingCoveringsSaved.IsSuccess)
                        {
                            // Save coverings
                            var brSavedCoverings = BreedingCoveringDal.UpdateBreedingCoverings(ServiceContext.Current.DomainId, farmId, productionUnitId, updatedBreedingCoverings);
                            brBreedingCoveringsSaved.Merge(brSavedCoverings);
                        }
                    }

                    // Update sows group sow
                    if (brBreedingCoveringsSaved.IsSuccess)
                    {
                        // Group membership is rewritten from every added and updated covering in
                        // one call. The dictionary is keyed by sow, so one sow in both lists makes
                        // it throw. A covering sent without a group list leaves its sow's groups
                        // as they are.
                        brBreedingCoveringsSaved.Merge(Porc.Core.Breeding.BreederDAL.UpdateSowsGroupSow(ServiceContext.Current.DomainId, productionUnitId, addedBreedingCoverings.Union(updatedBreedingCoverings).Where(item => item.SowsGroupIds != null).ToDictionary(item => item.SowId, item => item.SowsGroupIds)));
                    }

                    // Delete breeding coverings
                    if (brBreedingCoveringsSaved.IsSuccess && deletedBreedingCoverings.Count > 0)
                    {
                        // Only ids this check does not return are deleted; it runs against the
                        // pre-save snapshot, so a covering is deletable only while it is still its
                        // sow's last event.
                        var brNotCanDeletedBreedingCoveringIds = BreedingCoveringService.CheckDeletedCoverings(deletedBreedingCoverings.Select(deletedEntity => deletedEntity.Id).ToList(), brSows.Value);
                        brBreedingCoveringsSaved.Merge(brNotCanDeletedBreedingCoveringIds);
                        if (brBreedingCoveringsSaved.IsSuccess)
                        {
                            var deletedBreedingCoveringIds = deletedBreedingCoverings.Select(covering => covering.Id).ToList();
                            // Refused ids are reported back in NotDeletedIds and removed from the
                            // delete list, so the rest of the batch is still deleted;
                            // NotDeletedIds stays unset when nothing was refused.
                            if (!brNotCanDeletedBreedingCoveringIds.Value.IsNullOrEmpty())
                            {
                                brBreedingCoveringsSaved.Value.NotDeletedIds = new List<Guid>();
                                brBreedingCoveringsSaved.Value.NotDeletedIds.AddRange(brNotCanDeletedBreedingCoveringIds.Value);
                                deletedBreedingCoveringIds = deletedBreedingCoveringIds.Except(brBreedingCoveringsSaved.Value.NotDeletedIds).ToList();
                            }

                            // When every requested deletion was refused, no delete call is made
                            // and no sow is queued for re-sync.
                            if (deletedBreedingCoveringIds.Count > 0)
                            {
                                var brDeleted = BreedingCoveringDal.DeleteBreedingCoverings(ServiceContext.Current.DomainId, deletedBreedingCoveringIds);
                                brBreedingCoveringsSaved.Merge(brDeleted);
                                if (brBreedingCoveringsSaved.IsSuccess)
                                {
                                    // Only sows whose covering was really deleted are considered;
                                    // Distinct keeps one entry per sow when several of her
                                    // coverings were deleted.
                                    var sowIds = deletedBreedingCoverings.Where(covering => deletedBreedingCoveringIds.Contains(covering.Id)).Select(covering => covering.SowId).Distinct().ToList();
                                    if (sowIds != null)
                                    {
                                        foreach (Guid sowId in sowIds)
                                        {
                                            CoveringSow sow = brSows.Value.FirstOrDefault(item => item.Id.IsEqual(sowId));
                                            // Same rule as for updates: a sow still in her last
                                            // event's localization is queued so that, after the
                                            // reload below, she can follow the localization of the
                                            // event that is now her last; a sow whose place
                                            // differs keeps it.
                                            if (sow != null && sow.LocalizationId.IsEqual(sow.LastEventLocalizationId))
                                            {
                                                sowIdsForLastLocationSync.Add(sowId);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                if (brBreedingCoveringsSaved.IsSuccess)
                {
                    // Uses the combined list from before the writes, so the same sows are
                    // reloaded, now reflecting the added, updated and deleted coverings; this
                    // reload is what the caller receives as Sows and what the re-sync reads
                    // LastEventLocalizationId from.
                    var sowIds = breedingCoverings.Select(covering => covering.SowId).Distinct().ToList();
                    if (brBreedingCoveringsSaved.IsSuccess)
                    {
                        // Load sows
                        brSows = BreedingCoveringDal.LoadCoveringSows(ServiceContext.Current.DomainId, productionUnitId, sowIds);
                        brBreedingCoveringsSaved.Merge(brSows);
                    }
                }

                /* Sync localization place of added and updated coverings to sows  */
                if (brBreedingCoveringsSaved.IsSuccess)
                {
                    // Load data for check on place
                    var brSowLocalizationFromDatabase = new BusinessResult<List<Localization>>();
                    // Maps a localization id to the breeders found in it; when no sow is queued
                    // its Value stays unset and is never read, because the update loop below then
                    // has no keys.
                    var brSowsOccupied = new BusinessResult<Dictionary<Guid, List<ProductionUnitBreeder>>>();
                    // Sow id to the localization of her last event after the reload, for the
                    // queued sows only.
                    var sowLocalizationFromDatabase = new Dictionary<Guid, Guid?>();
                    if (brBreedingCoveringsSaved.IsSuccess)
                    {
                        // A set, so a localization shared by several queued sows is loaded once.
                        var localizationIds = new HashSet<Guid>();
                        foreach (Guid sowId in sowIdsForLastLocationSync)
                        {
                            var sow = brSows.Value.First(item => item.Id.IsEqual(sowId));
                            if (sow != null)
                            {
                                // A sow whose new last event has no localization is kept with
                                // null, which later clears her localization.
                                sowLocalizationFromDatabase.Add(sow.Id, sow.LastEventLocalizationId);
                                if (!sow.LastEventLocalizationId.IsNullOrEmpty())
                                {
                                    localizationIds.Add(sow.LastEventLocalizationId.Value);
                                }
                            }
                        }
                        // Localizations are loaded whenever a sow is queued, even if the id set is
                        // empty because every last event lacks a localization.
                        if (sowLocalizationFromDatabase.Any())
                        {
                            brSowLocalizationFromDatabase = LocalizationDal.LoadLocalizations(ServiceContext.Current.DomainId, localizationIds.ToList());
                            brBreedingCoveringsSaved.Merge(brSowLocalizationFromDatabase);
                            if (brBreedingCoveringsSaved.IsSuccess)
                            {
                                // Occupancy is computed from the localizations as they stand after
                                // this save's writes.
                                brSowsOccupied = LocalizationService.CheckMonoPlaceLocalizations(brSowLocalizationFromDatabase.Value);
                                brBreedingCoveringsSaved.Merge(brSowsOccupied);
                            }
                        }
                    }

                    // Update sow localization
                    if (brBreedingCoveringsSaved.IsSuccess)
                    {
                        foreach (Guid sowId in sowLocalizationFromDatabase.Keys)
                        {
                            // A sow is moved to her last event's localization unless one of the
                            // two checks below finds the place taken.
                            bool isSowLocalizationUpdatable = true;
                            var localizationId = sowLocalizationFromDatabase[sowId];
                            if (!localizationId.IsNullOrEmpty())
                            {
                                if (brSowLocalizationFromDatabase.Value.Exists(item => item.Id.IsEqual(localizationId.Value)))
                                {
                                    if (brSowsOccupied.Value.Any() && brSowsOccupied.Value.ContainsKey(localizationId.Value))
                                    {
                                        // Blocked when the place holds some other breeder or more
                                        // than one breeder. Example: occupants [sow A] for sow A
                                        // passes; [sow B] or [A, B] blocks.
                                        if (brSowsOccupied.Value[localizationId.Value].Exists(item => !item.Id.IsEqual(sowId)) || brSowsOccupied.Value[localizationId.Value].Count > 1)
                                        {
                                            isSowLocalizationUpdatable = false;
                                        }
                                    }
                                    // Also blocked when a covering in this save sends some sow
                                    // into the same localization and that localization's
                                    // PlaceNumber is 1; ContainsValue scans the values, so it
                                    // matches whichever sow is going there.
                                    if (sowLocalizations.ContainsValue(localizationId.Value))
                                    {
                                        Localization occupiedLocalization = brSowLocalizationFromDatabase.Value.Where(item => item.Id.IsEqual(localizationId.Value)).FirstOrDefault();
                                        if (occupiedLocalization != null)
                                        {
                                            if (occupiedLocalization.PlaceNumber == 1)
                                            {
                                                isSowLocalizationUpdatable = false;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // A last-event localization that no longer loads is not kept:
                                    // the sow is moved to no localization instead.
                                    localizationId = null;
                                }
                            }
                            // Add in localization update only if isSowLocalizationUpdatable
                            if (isSowLocalizationUpdatable)
                            {
                                // Blocked sows are left out and keep their current localization.
                                sowLocalizations.Add(sowId, localizationId);
                            }
                        }
                        if (brBreedingCoveringsSaved.IsSuccess && sowLocalizations.Any())
                        {
                            // All localization changes from added, updated and re-synced sows are
                            // written in a single call.
                            var voidbrUpdateSow = BreederDAL.UpdateSowsLocalization(ServiceContext.Current.DomainId, productionUnitId, sowLocalizations);
                            brBreedingCoveringsSaved.Merge(voidbrUpdateSow);
                            if (brBreedingCoveringsSaved.IsSuccess)
                            {
                                foreach (Guid sowId in sowLocalizations.Keys)
                                {
                                    // The reloaded sows are patched in memory so the returned Sows
                                    // carry the localizations just written without another load.
                                    CoveringSow sow = brSows.Value.First(item => item.Id.IsEqual(sowId));
                                    if (sow != null)
                                    {
                                        sow.LocalizationId = sowLocalizations[sowId];
                                    }
                                }
                            }
                        }
                    }
                }
                
                if (brBreedingCoveringsSaved.IsSuccess)
                {
                    // Sows is set, and the session completed, only when every step succeeded; on
                    // failure the caller gets the violations and no Sows.
                    brBreedingCoveringsSaved.Value.Sows = brSows.Value;
                    context.Complete();
                }
            }

            return brBreedingCoveringsSaved;
        }

        /// <summary>
        /// Check added and updated coverings
        /// </summary>
        /// <param name="specificationId">Specification id</param>
        /// <param name="domainId">Domain id</param>
        /// <param name="farmId">Farm id</param>
        /// <param name="productionUnitId">Production unit id</param>
        /// <param name="addedBreedingCoverings">Added coverings</param>
        /// <param name="updatedBreedingCoverings">Updated coverings</param>
        /// <param name="sows">Sows</param>
        /// <returns>Business result</returns>
        private static BusinessResult CheckAddedUpdatedCoverings(int specificationId, int domainId, Guid farmId, Guid productionUnitId,
            List<BreedingCovering> addedBreedingCoverings, List<BreedingCovering> updatedBreedingCoverings, List<CoveringSow> sows)
        {
            // Reference data for all coverings is loaded once in stages, each gated on the
            // previous stage succeeding, then each covering is checked against it; added coverings
            // also get their Parity set here, on the same objects the caller then passes to
            // AddBreedingCoverings.
            var brCheck = new BusinessResult();

            // List of added and updated coverings
            var checkedCoverings = addedBreedingCoverings.Union(updatedBreedingCoverings).ToList();

            // With no added or updated covering nothing is loaded and an empty, successful result
            // is returned.
            if (checkedCoverings.Any())
            {
                // Preference service
                var preferenceService = new PreferenceService();

                // Load preferences
                var brPreferenceLimit = new BusinessResult<PreferenceLimit>();
                var brPreferenceBatchesManagement = new BusinessResult<PreferenceBatchesManagement>();
                var brBoars = new BusinessResult<List<BoarLookup>>();
                var brCoveringTypes = new BusinessResult<List<CoveringType>>();
                var brNonOperatorLabourThirds = new BusinessResult<List<Guid>>();
                var brBatches = new BusinessResult<List<Guid>>();
                var brSowsGroups = new BusinessResult<List<Guid>>();
                var brLocalizations = new BusinessResult<List<Localization>>();
                var brSowsOccupied = new BusinessResult<Dictionary<Guid, List<ProductionUnitBreeder>>>();
                using (var context = new PODataAccessSession(brCheck))
                {
                    // Load preferences for limit and batches management
                    brPreferenceLimit = preferenceService.LoadPreferenceBreedingLimit(specificationId);
                    brCheck.Merge(brPreferenceLimit);
                    if (brCheck.IsSuccess)
                    {
                        brPreferenceBatchesManagement = preferenceService.LoadPreferenceBatchesManagement(specificationId, productionUnitId);
                        brCheck.Merge(brPreferenceBatchesManagement);
                    }

                    /* for identify wrong property */
                    // Load CoveringTypes
                    if (brCheck.IsSuccess)
                    {
                        // Only covering types that coverings refer to are loaded; a type id
                        // missing from the result is reported per covering in CheckCovering.
                        var coveringTypeIds = checkedCoverings.Where(covering => !covering.CoveringTypeId.IsNullOrEmpty()).Select(covering => covering.CoveringTypeId.Value).Distinct().ToList();
                        if (!coveringTypeIds.IsNullOrEmpty())
                        {
                            brCoveringTypes = CoveringTypeDal.LoadCoveringTypes(domainId, coveringTypeIds);
                            brCheck.Merge(brCoveringTypes);
                        }
                    }

                    // Load Boars
                    if (brCheck.IsSuccess)
                    {
                        // Get list of unique boars
                        var boarIds = new HashSet<Guid>();
                        foreach (BreedingCovering covering in checkedCoverings)
                        {
                            if (!covering.BoarId1.IsNullOrEmpty())
                            {
                                if (!boarIds.Contains(covering.BoarId1.Value))
                                {
                                    boarIds.Add(covering.BoarId1.Value);
                                }
                            }
                            if (!covering.BoarId2.IsNullOrEmpty())
                            {
                                if (!boarIds.Contains(covering.BoarId2.Value))
                                {
                                    boarIds.Add(covering.BoarId2.Value);
                                }
                            }
                            if (!covering.BoarId3.IsNullOrEmpty())
                            {
                                if (!boarIds.Contains(covering.BoarId3.Value))
                                {
                                    boarIds.Add(covering.BoarId3.Value);
                                }
                            }
                            if (!covering.BoarId4.IsNullOrEmpty())
                            {
                                if (!boarIds.Contains(covering.BoarId4.Value))
                                {
                                    boarIds.Add(covering.BoarId4.Value);
                                }
                            }
                        }

                        // The boar load runs even when the set is empty.
                        brBoars = BoarDal.LoadBoars(domainId, farmId, productionUnitId, boarIds.ToList());
                        brCheck.Merge(brBoars);
                    }

                    //Check CoveringDate and available batches
                    if (brCheck.IsSuccess)
                    {
                        // Set covering batch data of good kind for check
                        var batchBreedingEvents = new List<BatchBreedingEventParams>();
                        foreach (BreedingCovering covering in checkedCoverings)
                        {
                            // Don't take BatchId if ProductionUnit is not using Batches
                            if (brPreferenceBatchesManagement.Value.BatchesManagementMode == BatchesManagementMode.None)
                            {
                                covering.BatchId = null;
                            }
                            // Each covering becomes a covering-kind breeding event keyed by its
                            // own Id, which is how the batch check's result refers back to it.
                            var batchBreedingEvent = new BatchBreedingEventParams
                            {
                                Id = covering.Id,
                                Kind = BreedingEventKind.Covering,
                                Nature = BreedingEventNature.Covering,
                                BatchId = covering.BatchId,
                                CoveringDate = covering.CoveringDate,
                                FarrowingDate = null,
                                WeaningDate = null,
                                PreviousBatchId = null
                            };
                            batchBreedingEvents.Add(batchBreedingEvent);
                        }

                        // Load batch schedule
                        var brBatchSchedule = new BatchService().LoadBatchSchedule(specificationId, productionUnitId, BatchPart.Pattern);
                        brCheck.Merge(brBatchSchedule);

                        if (brCheck.IsSuccess)
                        {
                            // The batch result is not merged into brCheck: its Value lists the
                            // covering ids whose batch failed, and its first violation supplies
                            // the message CheckCovering attaches to each such covering.
                            brBatches = BatchRule.CheckBatches(batchBreedingEvents, brBatchSchedule.Value);
                        }
                    }

                    // Load third to check operator labour
                    if (brCheck.IsSuccess)
                    {
                        // Get list of unique thirds
                        var thirdIds = checkedCoverings.Where(covering => !covering.ThirdId.IsNullOrEmpty()).Select(covering => covering.ThirdId.Value).Distinct().ToList();
                        if (!thirdIds.IsNullOrEmpty())
                        {
                            brNonOperatorLabourThirds = ThirdDAL.IsOperatorLabourThirds(ServiceContext.Current.DomainId, thirdIds);
                            brCheck.Merge(brNonOperatorLabourThirds);
                        }
                    }

                    // Load SowsGroups to check invalid SowsGroupId
                    if (brCheck.IsSuccess)
                    {
                        var sowsGroupIds = new List<Guid>();
                        foreach (BreedingCovering covering in checkedCoverings)
                        {
                            if (!covering.SowsGroupIds.IsNullOrEmpty())
                            {
                                sowsGroupIds.AddRange(covering.SowsGroupIds);
                            }
                        }
                        // Called with every group id named by any covering, possibly none; the
                        // result lists the ids CheckCovering treats as existing.
                        brSowsGroups = SowsGroupDal.ExistSowsGroups(ServiceContext.Current.DomainId, sowsGroupIds.Distinct().ToList());
                        brCheck.Merge(brSowsGroups);
                    }

                    // Load Localization to check invalid place
                    if (brCheck.IsSuccess)
                    {
                        var localizationIds = checkedCoverings.Where(covering => !covering.LocalizationId.IsNullOrEmpty()).Select(covering => covering.LocalizationId.Value).Distinct().ToList();
                        if (!localizationIds.IsNullOrEmpty())
                        {
                            // Load localizations
                            brLocalizations = LocalizationDal.LoadLocalizations(ServiceContext.Current.DomainId, localizationIds);
                            brCheck.Merge(brLocalizations);
                            if (brCheck.IsSuccess)
                            {
                                // Check place occupation
                                brSowsOccupied = LocalizationService.CheckMonoPlaceLocalizations(brLocalizations.Value);
                            }
                        }
                    }

                    /* for identify wrong property */

                    /* Check only entity */
                    // Check entity added coverings
                    if (brCheck.IsSuccess)
                    {
                        // Added coverings need their sow in the snapshot: a missing sow gets an
                        // error on CoveringDate and no further checks.
                        foreach (BreedingCovering covering in addedBreedingCoverings)
                        {
                            CoveringSow sow = sows.FirstOrDefault(item => (item.Id).IsEqual(covering.SowId));
                            if (sow == null)
                            {
                                brCheck.AddError(() => covering.CoveringDate, BusinessErrorKindsCore.BreederNotPresent, "Core.Breeding.Inputs.Coverings.Errors.CoveringSowNotPresent", string.Empty);
                            }
                            else
                            {
                                // New parity is derived from the sow's entry parity, the kind,
                                // nature, date and parity of her last parity event, and her last
                                // covering date; an unset abortion interval preference counts as
                                // 0.
                                covering.Parity = SowRule.CalculateNewParity(sow.EntryParity, sow.LastEventLastParityKind, sow.LastEventLastParityNature, sow.LastEventLastParityDate, sow.LastEventLastParityParity, BreedingEventKind.Covering, sow.LastCoveringDate, brPreferenceLimit.Value.CoveringAbortionNewParityIntervalMin.GetValueOrDefault());
                                brCheck.Merge(BreedingCoveringService.CheckCovering(covering, sow, brCoveringTypes.Value, brBoars.Value, brNonOperatorLabourThirds.Value, brBatches, brSowsGroups.Value, brLocalizations.Value, brSowsOccupied.Value, brPreferenceLimit.Value, true));
                            }
                        }

                        // Check entity updated coverings
                        foreach (BreedingCovering covering in updatedBreedingCoverings)
                        {
                            // Updated coverings keep the Parity they were sent with and are
                            // checked with isAdding false; a sow missing from the snapshot is
                            // passed as null.
                            CoveringSow sow = sows.FirstOrDefault(item => (item.Id).IsEqual(covering.SowId));
                            brCheck.Merge(BreedingCoveringService.CheckCovering(covering, sow, brCoveringTypes.Value, brBoars.Value, brNonOperatorLabourThirds.Value, brBatches, brSowsGroups.Value, brLocalizations.Value, brSowsOccupied.Value, brPreferenceLimit.Value, false));
                        }
                    }

                    // This session is completed only when every covering passed.
                    if (brCheck.IsSuccess)
                    {
                        context.Complete();
                    }
                }
            }

            return brCheck;
        }

        /// <summary>
        /// Check properties of covering
        /// </summary>
        /// <param name="covering">Covering to check</param>
        /// <param name="sow">Sow</param>
        /// <param name="coveringTypes">Covering types</param>
        /// <param name="boars">Boars</param>
        /// <param name="thirds">Operator labour thirds</param>
        /// <param name="brBatches">Batches</param>
        /// <param name="sowGroupIds">SowsGroup ids</param>
        /// <param name="localizations">Localizations</param>
        /// <param name="uniquePlaceOccupied">Unique places occupied</param>
        /// <param name="preferenceLimit">Preference parity limit</param>
        /// <param name="isAdding">True if saving added breeding coverings</param>
        /// <returns>Business result</returns>
        private static BusinessResult CheckCovering(BreedingCovering covering, CoveringSow sow, List<CoveringType> coveringTypes, List<BoarLookup> boars, List<Guid> thirds, BusinessResult<List<Guid>> brBatches, List<Guid> sowGroupIds, List<Localization> localizations, Dictionary<Guid, List<ProductionUnitBreeder>> uniquePlaceOccupied, PreferenceLimit preferenceLimit, bool isAdding)
        {
            // Collects every violation for one covering instead of stopping at the first, so all
            // faulty properties are reported together.
            var brCheck = new BusinessResult();

            // General covering rules use the Parity already on the covering: freshly computed for
            // added ones, as sent for updated ones.
            brCheck.Merge(BreedingCoveringRule.CheckCovering(covering, covering.Parity, sow, preferenceLimit, isAdding));

            // The boar origin of the chosen covering type is passed to each boar check; with no
            // type, or a type absent from the loaded list, it is null.
            var coveringType = (covering.CoveringTypeId.HasValue ? coveringTypes.FirstOrDefault(item => item.Id.IsEqual(covering.CoveringTypeId)) : null);
            CoveringTypeBoarOrigin? boarOrigin = (coveringType == null ? default(CoveringTypeBoarOrigin?) : coveringType.BoarOrigin);

            if (covering.BoarId1.HasValue)
            {
                // Each of the four boar slots is checked the same way; a boar id not found in the
                // loaded list reaches the rule as null, and MergeViolationsOnProperty attaches the
                // rule's violations to that slot's property.
                BoarLookup boar = boars.FirstOrDefault(item => item.Id.IsEqual(covering.BoarId1));
                BusinessResult brCheckBoar = BreedingCoveringRule.CheckCoveringBoar(covering.CoveringDate, boarOrigin, boar, preferenceLimit);
                brCheck.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => covering.BoarId1, brCheckBoar));
            }
            if (covering.BoarId2.HasValue)
            {
                BoarLookup boar = boars.FirstOrDefault(item => item.Id.IsEqual(covering.BoarId2));
                BusinessResult brCheckBoar = BreedingCoveringRule.CheckCoveringBoar(covering.CoveringDate, boarOrigin, boar, preferenceLimit);
                brCheck.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => covering.BoarId2, brCheckBoar));
            }
            if (covering.BoarId3.HasValue)
            {
                BoarLookup boar = boars.FirstOrDefault(item => item.Id.IsEqual(covering.BoarId3));
                BusinessResult brCheckBoar = BreedingCoveringRule.CheckCoveringBoar(covering.CoveringDate, boarOrigin, boar, preferenceLimit);
                brCheck.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => covering.BoarId3, brCheckBoar));
            }
            if (covering.BoarId4.HasValue)
            {
                BoarLookup boar = boars.FirstOrDefault(item => item.Id.IsEqual(covering.BoarId4));
                BusinessResult brCheckBoar = BreedingCoveringRule.CheckCoveringBoar(covering.CoveringDate, boarOrigin, boar, preferenceLimit);
                brCheck.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => covering.BoarId4, brCheckBoar));
            }

            // A batch error is raised only when the covering has a batch and its Id is in the
            // failed list from BatchRule.CheckBatches.
            if (!brBatches.Value.IsNullOrEmpty()
                && !covering.BatchId.IsNullOrEmpty()
                && brBatches.Value.Contains(covering.Id))
            {
                brCheck.AddError(() => covering.BatchId, BusinessErrorKindsCore.BatchInvalid, brBatches.Violations.First().MessageKey);
            }

            if (isAdding)
            {
                // Only for new coverings: the sow's last parity event and output date must allow a
                // fresh covering, and violations are reported on SowId.
                BusinessResult brLastEventLastParity = BreedingCoveringRule.CheckLastEventLastParity(sow.LastEventLastParityKind, sow.LastEventLastParityNature, sow.OutputDate);
                brCheck.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => covering.SowId, brLastEventLastParity));
            }

            // Unlike the boar checks, an unknown covering type is reported directly on
            // CoveringTypeId.
            if (covering.CoveringTypeId.HasValue && !coveringTypes.Exists(item => item.Id.IsEqual(covering.CoveringTypeId)))
            {
                brCheck.AddError(() => covering.CoveringTypeId, BusinessErrorKindsCore.CoveringTypeInvalid, "Core.Breeding.Inputs.Coverings.Errors.CoveringTypeInvalid");
            }
            if (covering.ThirdId.HasValue)
            {
                if (!thirds.Contains(covering.ThirdId.Value))
                {
                    brCheck.AddError(() => covering.ThirdId, BusinessErrorKindsCore.OperatorLabourThirdInvalid, "Core.Breeding.Inputs.Coverings.Errors.OperatorLabourThirdInvalid");
                }
            }
            // At most one group error per covering: the loop stops at the first id not found.
            if (!covering.SowsGroupIds.IsNullOrEmpty())
            {
                foreach (Guid sowsGroupId in covering.SowsGroupIds)
                {
                    if (!sowGroupIds.Contains(sowsGroupId))
                    {
                        brCheck.AddError(() => covering.SowsGroupIds, BusinessErrorKindsCore.SowsGroupInvalid, "Core.Breeding.Inputs.Coverings.Errors.SowsGroupInvalid");
                        break;
                    }
                }
            }
            if (!covering.LocalizationId.IsNullOrEmpty())
            {
                if (!localizations.Exists(item => item.Id.IsEqual(covering.LocalizationId.Value)))
                {
                    // Localization unknown
                    brCheck.AddError(() => covering.LocalizationId, BusinessErrorKindsCore.Localization.CodeUnknown, "Core.Common.Localizations.Messages.LocalizationUnknown");
                }
                // Same occupancy rule as the re-sync in SaveBreedingCoverings: blocked when
                // another breeder or several breeders hold the place, and the message carries the
                // register number of the first occupant.
                if (uniquePlaceOccupied.Any())
                {
                    if (uniquePlaceOccupied.ContainsKey(covering.LocalizationId.Value))
                    {
                        if (uniquePlaceOccupied[covering.LocalizationId.Value].Exists(item => !item.Id.IsEqual(sow.Id)) || uniquePlaceOccupied[covering.LocalizationId.Value].Count > 1)
                        {
                            brCheck.AddError(() => covering.LocalizationId, BusinessErrorKindsCore.Localization.LocalizationOccupied, "Core.Common.Localizations.Messages.LocalizationOccupied", uniquePlaceOccupied[covering.LocalizationId.Value][0].RegisterNo);
                        }
                    }
                }
            }

            return brCheck;
        }

        /// <summary>
        /// Check deleted coverings
        /// </summary>
        /// <param name="deletedBreedingCoveringIds">Deleted coverings ids</param>
        /// <param name="sows">Sows</param>
        /// <returns>List of not deleted coveringsIds</returns>
        private static BusinessResult<List<Guid>> CheckDeletedCoverings(List<Guid> deletedBreedingCoveringIds, List<CoveringSow> sows)
        {
            // Returns the refused ids, not the accepted ones; an empty list means every requested
            // deletion may go ahead.
            var brCheck = new BusinessResult<List<Guid>>();
            brCheck.Value = new List<Guid>();

            foreach (Guid deletedId in deletedBreedingCoveringIds)
            {
                // Load sow of deleted covering if this deleted event is the last for this sow
                var brSow = sows.FirstOrDefault(entity =>
                    entity.LastEventId.IsEqual(deletedId)
                    && entity.LastEventNature == BreedingEventNature.Covering
                    && entity.OutputDate == null);
                if (brSow == null)
                {
                    // Not deleted covering matching to a covering or cancel cycle
                    brCheck.Value.Add(deletedId);
                }
            }

            return brCheck;
        }
        
        /// <summary>
        /// Load sows to cover for a covering dialog box
        /// </summary>
        /// <param name="userId">Current userId</param>
        /// <param name="productionUnitId">Production unit id</param>
        /// <param name="filter">Filter</param>
        /// <param name="today">Today date</param>
        /// <returns>Sow to cover</returns>
        public BusinessResult<List<SowToCover>> LoadSowsToCover(Guid userId, Guid productionUnitId, CoveringSowParams filter, DateTime today)
        {
            // today is passed to the data layer with the filter, so the result depends on the
            // caller's date.
            var brSowToCover = BreedingCoveringDal.LoadSowsToCover(ServiceContext.Current.DomainId, productionUnitId, filter, today);
            // The filter flags are remembered per user and production unit only after a successful
            // load; a null filter skips this.
            if (brSowToCover.IsSuccess && filter != null)
            {
                // Save dialog box choice in default values
                var data = new Dictionary<string, string>();
                // Flags are stored as invariant-culture bool strings so LoadDefaultValues can read
                // them back with bool.Parse.
                data.Add("IsSow", filter.IsSow.ToString(CultureInfo.InvariantCulture));
                data.Add("IsCycledGilt", filter.IsCycledGilt.ToString(CultureInfo.InvariantCulture));
                data.Add("IsNotCycledGilt", filter.IsNotCycledGilt.ToString(CultureInfo.InvariantCulture));
                // The save result is not merged, so a failed save does not affect the returned
                // sows.
                DefaultValueDal.Save(ServiceContext.Current.DomainId, userId, null, null, productionUnitId, DefaultValueConceptKind.ProductionUnit, EnumHelper.GetDataValue(DefaultValueForm.BreedingCoveringSowsToCover), data);
            }
            return brSowToCover;
        }

        /// <summary>
        /// Load covering sows
        /// </summary>
        /// <param name="productionUnitId">Production unit identifier</param>
        /// <param name="text">Beginning of search</param>
        /// <param name="nb">Max rows</param>
        /// <returns>Sows</returns>
        public BusinessResult<List<CoveringSow>> LoadCoveringSows(Guid productionUnitId, string text, int nb)
        {
            // text and nb are passed through unchanged; the data layer does the matching and the
            // row limit.
            return BreedingCoveringDal.LoadCoveringSows(ServiceContext.Current.DomainId, productionUnitId, text, nb);
        }

        /// <summary>
        /// Load covering sows
        /// </summary>
        /// <param name="productionUnitId">Production unit identifier</param>
        /// <param name="ids">Sow ids</param>
        /// <returns>Sows</returns>
        public BusinessResult<List<CoveringSow>> LoadCoveringSows(Guid productionUnitId, List<Guid> ids)
        {
            // Same id-based load that SaveBreedingCoverings uses for its snapshot and its reload.
            return BreedingCoveringDal.LoadCoveringSows(ServiceContext.Current.DomainId, productionUnitId, ids);
        }

        /// <summary>
        /// Load default values for covering
        /// </summary>
        /// <param name="productionUnitId">Production unit id</param>
        /// <param name="userId">User id</param>
        /// <returns>Default values</returns>
        public BusinessResult<DefaultValueBreedingCoveringLoaded> LoadDefaultValues(Guid productionUnitId, Guid userId)
        {
            // Built from two stored sets, the covering dialog's values and the sows-to-cover
            // filter; a failed first load skips the second and leaves Covering and SowsToCover
            // unset.
            var brDefaultValues = new BusinessResult<DefaultValueBreedingCoveringLoaded>();
            brDefaultValues.Value = new DefaultValueBreedingCoveringLoaded();
            // Filter precedent choice from history screen
            var buDefaultValues = DefaultValueDal.Load(ServiceContext.Current.DomainId, userId, null, null, productionUnitId, DefaultValueConceptKind.ProductionUnit, EnumHelper.GetDataValue(DefaultValueForm.BreedingCovering));
            brDefaultValues.Merge(buDefaultValues);
            if (brDefaultValues.IsSuccess)
            {
                brDefaultValues.Value.Covering = new DefaultValueBreedingCovering();
                if (buDefaultValues.Value.ContainsKey("CoveringTypeId"))
                {
                    // The stored string must parse as a Guid or new Guid throws; with no stored
                    // key CoveringTypeId is left unset.
                    brDefaultValues.Value.Covering.CoveringTypeId = new Guid(buDefaultValues.Value["CoveringTypeId"]);
                }
                buDefaultValues = DefaultValueDal.Load(ServiceContext.Current.DomainId, userId, null, null, productionUnitId, DefaultValueConceptKind.ProductionUnit, EnumHelper.GetDataValue(DefaultValueForm.BreedingCoveringSowsToCover));
                brDefaultValues.Merge(buDefaultValues);
                if (brDefaultValues.IsSuccess)
                {
                    brDefaultValues.Value.SowsToCover = new CoveringSowParams();
                    // Each flag absent from storage defaults to true, so a user with no saved
                    // choice gets all three flags on.
                    brDefaultValues.Value.SowsToCover.IsSow = buDefaultValues.Value.ContainsKey("IsSow") ? bool.Parse(buDefaultValues.Value["IsSow"]) : true;
                    brDefaultValues.Value.SowsToCover.IsCycledGilt = buDefaultValues.Value.ContainsKey("IsCycledGilt") ? bool.Parse(buDefaultValues.Value["IsCycledGilt"]) : true;
                    brDefaultValues.Value.SowsToCover.IsNotCycledGilt = buDefaultValues.Value.ContainsKey("IsNotCycledGilt") ? bool.Parse(buDefaultValues.Value["IsNotCycledGilt"]) : true;
                }
            }
            return brDefaultValues;
        }

        /// <summary>
        /// Save default value
        /// </summary>
        /// <param name="productionUnitId">Production unit id</param>
        /// <param name="userId">User id</param>
        /// <param name="defaultValue">Default value to save</param>
        /// <returns>Result</returns>
        public BusinessResult SaveDefaultValue(Guid productionUnitId, Guid userId, DefaultValueBreedingCovering defaultValue)
        {
            if (defaultValue == null)
            {
                throw new ArgumentNullException("defaultValue");
            }

            // Save dialog box choice in default values
            var data = new Dictionary<string, string>();
            // Only a set CoveringTypeId is written, in the Guid's default string form that
            // LoadDefaultValues parses back; otherwise an empty dictionary is saved.
            if (defaultValue.CoveringTypeId.HasValue)
            {
                data.Add("CoveringTypeId", defaultValue.CoveringTypeId.ToString());
            }
            // Stored under the same form key that LoadDefaultValues reads first.
            return DefaultValueDal.Save(ServiceContext.Current.DomainId, userId, null, null, productionUnitId, DefaultValueConceptKind.ProductionUnit, EnumHelper.GetDataValue(DefaultValueForm.BreedingCovering), data);
        }
    }
}
