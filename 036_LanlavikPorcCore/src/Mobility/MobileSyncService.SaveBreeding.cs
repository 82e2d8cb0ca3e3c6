/*
 * Saves one mobile sync batch of breeding data for a production unit inside a single data-access
 * session. SaveBreeding first updates existing farrowings. It then brings the linked piglet health
 * treatments back in line with the lactation periods and clears old mortality and remark values
 * for those farrowings. Next it writes new breeding events and their detail rows, remarks, piglet
 * mortalities and batch reallocations. Finally it updates sows: cull flags, localizations, ear
 * tags and teat counts. Each step merges its outcome into one BusinessResult and runs only while
 * that result is still a success.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Breeding.PigletMortalityValues;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Health;
using Lanlavik.Porc.Core.Health.Inputs.BreederHealthTreatments;
using Lanlavik.Porc.Core.Health.Inputs.PigletHealthTreatments;
using Lanlavik.Porc.Core.Mobility.ReceiveFromMobile;
using Lanlavik.Porc.Core.Mobility.ReceiveFromMobile.Breeding;

namespace Lanlavik.Porc.Core.Mobility
{
    /// <summary>
    /// Service pour synchroniser les données entre l'appli mobile et PortailPorc
    /// </summary>
    public partial class MobileSyncService : ServiceBase, IExternalMobileSyncServiceV1
    {
        #region Gestion reproduction

        /// <summary>
        /// The caller passes the ids and collections already worked out from mobileData: events to
        /// insert, farrowings to update, farrowings whose mortalities and remarks are cleared,
        /// batch reallocations, sow localizations, and the lactation periods used to check piglet
        /// treatments. An empty or null id collection skips its step, because each is tested with
        /// IsNullOrEmpty.
        /// </summary>
        private static BusinessResult SaveBreeding(int domainId, Guid productionUnitId, MobileProductionUnitData mobileData, List<Guid> breedingEventIdsToSave, List<Guid> farrowingIdsToUpdate, HashSet<Guid> pigletMortalityFarrowingIdsToDelete, HashSet<Guid> pigletRemarkFarrowingIdsToDelete, HashSet<Guid> remarkFarrowingIdsToDelete, List<ReallocateBatchSequence> batchSequences, Dictionary<Guid, Guid?> breederLocalizationsToSave, List<Guid> localizationsToEmpty, List<LactationPeriod> lactationPeriods)
        {
            BusinessResult result = new BusinessResult();

            // The session shares the result object, and every DAL call below runs while it is
            // open. Complete is called only at the very end and only on success, so a failure part
            // way leaves the session uncompleted.
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                if (!farrowingIdsToUpdate.IsNullOrEmpty())
                {
                    // Mettre à jour les mises bas avant les événements
                    result.Merge(MobileSyncDal.UpdateFarrowings(domainId, mobileData.BreedingFarrowings.Where(item => farrowingIdsToUpdate.Contains(item.BreedingEventId)).ToList()));

                    // Dans le cas où le nombre de porcelets allaités a changé, il faut mettre à jour le nombre de porcelets à chaque épisode de maladie associé à la période de lactation concernée
                    if (result.IsSuccess)
                    {
                        // Treatments are loaded by the updated farrowing ids. Below, each is
                        // matched to a lactation period through its BreedingEventId, which is the
                        // farrowing event that starts the period.
                        BusinessResult<List<PigletHealthTreatment>> loadTreatmentsResult = PigletHealthTreatmentDal.LoadPigletHealthTreatmentsBreedingEvents(domainId, farrowingIdsToUpdate);
                        result.Merge(loadTreatmentsResult);

                        // If the updated farrowings have no piglet treatments, nothing needs
                        // correcting. The mortality load is skipped as well.
                        if (result.IsSuccess && !loadTreatmentsResult.Value.IsNullOrEmpty())
                        {
                            // Mortality values come back grouped by farrowing id. They are needed
                            // only for the piglet balance check, which is why they are loaded only
                            // when at least one treatment exists.
                            BusinessResult<Dictionary<Guid, List<PigletMortalityValue>>> loadMortalityValuesResult = PigletMortalityDal.LoadPigletMortalityValues(domainId, farrowingIdsToUpdate, false);
                            result.Merge(loadMortalityValuesResult);

                            if (result.IsSuccess)
                            {
                                List<Guid> treatmentIdsToDelete = new List<Guid>();
                                List<PigletHealthTreatment> treatmentsToUpdate = new List<PigletHealthTreatment>(loadTreatmentsResult.Value.Count);

                                foreach (PigletHealthTreatment pigletTreatment in loadTreatmentsResult.Value)
                                {
                                    // A treatment whose BreedingEventId starts no known lactation
                                    // period is left untouched. It is neither deleted nor capped.
                                    LactationPeriod lactationPeriod = lactationPeriods.FirstOrDefault(item => item.StartEventId.IsEqual(pigletTreatment.BreedingEventId)); // On cherche une période dont l'événement de début correspond à l'id de lactation de l'épisode de maladie

                                    if (lactationPeriod != null)
                                    {
                                        if (lactationPeriod.EndDate.HasValue)
                                        {
                                            // La période de lactation a une date de sevrage, donc on ne contrôle que les épisodes de maladie compris dans cette période
                                            if (pigletTreatment.TreatmentDate.IsLessThan(lactationPeriod.StartDate)
                                                || pigletTreatment.TreatmentDate.IsGreaterThan(lactationPeriod.EndDate.Value))
                                            {
                                                // Both bounds are inclusive, so a treatment dated
                                                // exactly on StartDate or EndDate is kept. Example:
                                                // a period from day 0 to day 28 and a treatment on
                                                // day 30 means the id is queued for deletion and
                                                // continue skips the cap check. A period with no
                                                // EndDate keeps all of its treatments.
                                                treatmentIdsToDelete.Add(pigletTreatment.Id);
                                                continue;
                                            }
                                        }

                                        // Le nombre de porcelets malades ne peut pas être supérieur au nombre de porcelets allaités à la date de début de l'épisode de maladie
                                        if (pigletTreatment.PigletNumber.HasValue)
                                        {
                                            List<PigletMortalityValue> pigletMortalityValues;
                                            // A farrowing with no entry in the dictionary is
                                            // treated as having no recorded deaths, so the balance
                                            // rests only on the lactation counts.
                                            if (!loadMortalityValuesResult.Value.TryGetValue(lactationPeriod.StartEventId, out pigletMortalityValues))
                                            {
                                                pigletMortalityValues = new List<PigletMortalityValue>();
                                            }

                                            // HealthRule derives the number of piglets still
                                            // suckling on the treatment date. It uses the liveborn
                                            // and adopted counts, the recorded mortalities, and
                                            // any partial weaning date and number weaned.
                                            // TreatmentDate is read with .Value here.
                                            int pigletBalance = HealthRule.GetPigletBalanceAtTreatmentDate(pigletTreatment.TreatmentDate.Value, pigletMortalityValues, lactationPeriod.LivebornNumber, lactationPeriod.AdoptedNumber, lactationPeriod.PartialWeaningDate, lactationPeriod.PartialWeanedByNumber);
                                            // The count is only ever lowered, never raised.
                                            // Example: 12 sick piglets recorded against a balance
                                            // of 9 sets PigletNumber to 9 and queues the treatment
                                            // for update. With a balance of 14, nothing changes.
                                            if (pigletBalance < pigletTreatment.PigletNumber.Value)
                                            {
                                                pigletTreatment.PigletNumber = pigletBalance;
                                                treatmentsToUpdate.Add(pigletTreatment);
                                            }
                                        }
                                    }
                                }

                                if (!treatmentIdsToDelete.IsNullOrEmpty())
                                {
                                    // Thanks to the continue above, a treatment sits in at most
                                    // one of the two lists. Deletions run first, and updates
                                    // follow only if they succeeded.
                                    result.Merge(PigletHealthTreatmentDal.DeletePigletHealthTreatments(domainId, treatmentIdsToDelete));
                                }

                                if (result.IsSuccess && !treatmentsToUpdate.IsNullOrEmpty())
                                {
                                    result.Merge(PigletHealthTreatmentDal.UpdatePigletHealthTreatments(domainId, productionUnitId, treatmentsToUpdate));
                                }
                            }
                        }
                    }

                    // Supprimer les mortalités saisies pour les mises bas concernées
                    if (result.IsSuccess && !pigletMortalityFarrowingIdsToDelete.IsNullOrEmpty())
                    {
                        // The three deletions below sit inside the farrowing-update branch, so
                        // they run only when farrowingIdsToUpdate is non-empty. They also come
                        // before the remark and mortality saves further down. Values re-sent by
                        // the mobile are therefore written after the old ones are cleared.
                        result.Merge(PigletMortalityDal.DeletePigletMortalityValues(domainId, pigletMortalityFarrowingIdsToDelete));
                    }

                    // Supprimer les remarques porcelet saisies pour les mises bas concernées
                    if (result.IsSuccess && !pigletRemarkFarrowingIdsToDelete.IsNullOrEmpty())
                    {
                        result.Merge(RemarkDal.DeleteRemarkValues(domainId, RemarkConceptKind.PigletMortalityRemark, pigletRemarkFarrowingIdsToDelete));
                    }

                    // Supprimer les remarques saisies pour les mises bas concernées
                    if (result.IsSuccess && !remarkFarrowingIdsToDelete.IsNullOrEmpty())
                    {
                        result.Merge(RemarkDal.DeleteRemarkValues(domainId, RemarkConceptKind.FarrowingRemark, remarkFarrowingIdsToDelete));
                    }
                }

                #region Enregistrement événements

                if (result.IsSuccess && !breedingEventIdsToSave.IsNullOrEmpty())
                {
                    // This is a deferred query. It is enumerated by IsNullOrEmpty, by
                    // SaveBreedingEvents and again for the farrowing dates below, and each pass
                    // filters mobileData.BreedingEvents anew against the id list.
                    IEnumerable<MobileBreedingEvent> breedingEventsToSave = mobileData.BreedingEvents.Where(item => breedingEventIdsToSave.Contains(item.Id));
                    // Events are written before any detail rows. The detail lists below filter on
                    // BreedingEventId, so each detail table receives only rows for events in
                    // breedingEventIdsToSave.
                    if (!breedingEventsToSave.IsNullOrEmpty())
                    {
                        result.Merge(MobileSyncDal.SaveBreedingEvents(domainId, breedingEventsToSave));
                    }

                    if (result.IsSuccess)
                    {
                        IEnumerable<MobileBreedingCovering> breedingCoveringsToSave = mobileData.BreedingCoverings.Where(item => breedingEventIdsToSave.Contains(item.BreedingEventId));
                        if (!breedingCoveringsToSave.IsNullOrEmpty())
                        {
                            result.Merge(MobileSyncDal.SaveBreedingCoverings(domainId, breedingCoveringsToSave));
                        }
                    }

                    if (result.IsSuccess)
                    {
                        IEnumerable<MobileBreedingCoveringBoar> breedingCoveringBoarsToSave = mobileData.BreedingCoveringBoars.Where(item => breedingEventIdsToSave.Contains(item.BreedingEventId));
                        if (!breedingCoveringBoarsToSave.IsNullOrEmpty())
                        {
                            result.Merge(MobileSyncDal.SaveBreedingCoveringBoars(domainId, breedingCoveringBoarsToSave));
                        }
                    }

                    if (result.IsSuccess)
                    {
                        // Farrowings of newly saved events are inserted here. They are separate
                        // from the farrowings in farrowingIdsToUpdate, which were updated at the
                        // top.
                        IEnumerable<MobileBreedingFarrowing> breedingFarrowingsToSave = mobileData.BreedingFarrowings.Where(item => breedingEventIdsToSave.Contains(item.BreedingEventId));
                        if (!breedingFarrowingsToSave.IsNullOrEmpty())
                        {
                            result.Merge(MobileSyncDal.SaveBreedingFarrowings(domainId, breedingFarrowingsToSave));
                        }
                    }

                    if (result.IsSuccess)
                    {
                        // Ultrasonographies have no detail list of their own. They are the subset
                        // of the events saved above whose EventKind equals the data value of
                        // BreedingEventKind.Ultrasonography.
                        IEnumerable<MobileBreedingEvent> breedingUltrasonographiesToSave = mobileData.BreedingEvents.Where(item => breedingEventIdsToSave.Contains(item.Id) && item.EventKind == EnumHelper.GetDataValue(BreedingEventKind.Ultrasonography));
                        if (!breedingUltrasonographiesToSave.IsNullOrEmpty())
                        {
                            result.Merge(MobileSyncDal.SaveBreedingUltrasonographies(domainId, breedingUltrasonographiesToSave));
                        }
                    }

                    if (result.IsSuccess)
                    {
                        IEnumerable<MobileBreedingWeaning> breedingWeaningsToSave = mobileData.BreedingWeanings.Where(item => breedingEventIdsToSave.Contains(item.BreedingEventId));
                        if (!breedingWeaningsToSave.IsNullOrEmpty())
                        {
                            result.Merge(MobileSyncDal.SaveBreedingWeanings(domainId, breedingWeaningsToSave));
                        }
                    }

                    if (result.IsSuccess)
                    {
                        IEnumerable<MobileBreedingAdoptiveWeaning> breedingAdoptiveWeaningsToSave = mobileData.BreedingAdoptiveWeanings.Where(item => breedingEventIdsToSave.Contains(item.BreedingEventId));
                        if (!breedingAdoptiveWeaningsToSave.IsNullOrEmpty())
                        {
                            result.Merge(MobileSyncDal.SaveBreedingAdoptiveWeanings(domainId, breedingAdoptiveWeaningsToSave));
                        }
                    }

                    if (result.IsSuccess)
                    {
                        IEnumerable<MobileBreedingAbortion> breedingAbortionsToSave = mobileData.BreedingAbortions.Where(item => breedingEventIdsToSave.Contains(item.BreedingEventId));
                        if (!breedingAbortionsToSave.IsNullOrEmpty())
                        {
                            result.Merge(MobileSyncDal.SaveBreedingAbortions(domainId, breedingAbortionsToSave));
                        }
                    }

                    if (result.IsSuccess)
                    {
                        IEnumerable<MobileBreedingOutput> breedingOutputsToSave = mobileData.BreedingOutputs.Where(item => breedingEventIdsToSave.Contains(item.BreedingEventId));
                        if (!breedingOutputsToSave.IsNullOrEmpty())
                        {
                            result.Merge(MobileSyncDal.SaveBreedingOutputs(domainId, breedingOutputsToSave));
                        }
                    }

                    if (result.IsSuccess)
                    {
                        // Supprimer les traitements des truies concernées par les événements enregistrés
                        Dictionary<Guid, DateTime> deliveryPregnancyDiagnosisDates = (from item in breedingEventsToSave
                                                                                      where item.EventKind.GetValueOfEnum<BreedingEventKind>() == BreedingEventKind.Farrowing
                                                                                      select item).ToDictionary(item => item.LivestockId, item => item.EventDate);
                        // The map holds one entry per sow with a saved farrowing event, keyed by
                        // LivestockId and valued with that event's date. It is passed to the DAL
                        // with CompareOperator.Different. ToDictionary throws if two saved
                        // farrowing events share a LivestockId.
                        if (!deliveryPregnancyDiagnosisDates.IsNullOrEmpty())
                        {
                            result.Merge(BreederHealthTreatmentDal.DeleteBreederHealthTreatments(domainId, productionUnitId, deliveryPregnancyDiagnosisDates, CompareOperator.Different));
                        }
                    }
                }

                #endregion

                // Remark values and piglet mortalities are taken from all of mobileData, not
                // filtered by breedingEventIdsToSave. They are saved after the events they refer
                // to.
                if (result.IsSuccess && !mobileData.BreedingEventRemarkValues.IsNullOrEmpty())
                {
                    result.Merge(MobileSyncDal.SaveBreedingEventRemarkValues(domainId, mobileData.BreedingEventRemarkValues));
                }

                // Mortalités porcelets saisies avec les événements reproduction
                if (result.IsSuccess && !mobileData.BreedingEventPigletMortalityValues.IsNullOrEmpty())
                {
                    result.Merge(MobileSyncDal.SaveBreedingEventPigletMortalityValues(domainId, mobileData.BreedingEventPigletMortalityValues));
                }

                if (result.IsSuccess && !batchSequences.IsNullOrEmpty())
                {
                    // Batch reallocation runs only after every event and detail row has been
                    // written.
                    result.Merge(BatchDal.ReallocateBatchSequences(domainId, productionUnitId, batchSequences));
                }

                #region Mise à jour reproducteurs

                // Mettre à jour l'indicateur de réforme des truies
                if (result.IsSuccess && !mobileData.Livestocks.IsNullOrEmpty())
                {
                    // Every livestock lands in exactly one of the two lists, so each sow sent from
                    // the mobile has its cull flag either set or reset. Example: three sows with
                    // one SowToReform send two ids to ResetToCull and one to SetToCull. Both lists
                    // are sized to the livestock count up front.
                    List<Guid> breederIdsToResetCull = new List<Guid>(mobileData.Livestocks.Count);
                    List<Guid> breederIdsToCull = new List<Guid>(mobileData.Livestocks.Count);
                    foreach (MobileLivestock livestock in mobileData.Livestocks)
                    {
                        if (livestock.SowToReform)
                        {
                            breederIdsToCull.Add(livestock.Id);
                        }
                        else
                        {
                            breederIdsToResetCull.Add(livestock.Id);
                        }
                    }

                    if (!breederIdsToResetCull.IsNullOrEmpty())
                    {
                        result.Merge(BreederDAL.ResetToCull(domainId, breederIdsToResetCull));
                    }

                    if (result.IsSuccess && !breederIdsToCull.IsNullOrEmpty())
                    {
                        result.Merge(BreederDAL.SetToCull(domainId, breederIdsToCull, true));
                    }
                }

                // Vider les localisations de truies
                if (result.IsSuccess && !localizationsToEmpty.IsNullOrEmpty())
                {
                    // Emptying localizations runs before relocating sows. For a localization named
                    // in both collections, the relocation is therefore the later write.
                    result.Merge(BreederDAL.SetFreeSowsLocalizations(domainId, localizationsToEmpty));
                }

                // Re-localiser des truies
                if (result.IsSuccess && !breederLocalizationsToSave.IsNullOrEmpty())
                {
                    result.Merge(BreederDAL.UpdateSowsLocalization(domainId, productionUnitId, breederLocalizationsToSave));
                }

                // Mise à jour des numéros boucles
                if (result.IsSuccess && mobileData.Livestocks != null && VersionHelper.CompareTo(new Version(mobileData.Version), new Version(1, 60), 2) >= 0)
                {
                    // Like the cull step, this line and the teat count update below are skipped
                    // when mobileData.Livestocks is null. The dictionary may be empty, and
                    // it throws on duplicate sow ids.
                    result.Merge(BreederDAL.UpdateSowsEarTagNo(domainId, productionUnitId, mobileData.Livestocks.Where(item => item.BreederEarTagNoUpdate).ToDictionary(item => item.Id, item => item.EarTagNo)));
                }

                // Mise à jour du nombre de tétines
                if (result.IsSuccess && mobileData.Livestocks != null)
                {
                    // Unlike the ear-tag update, this step has no condition on mobileData.Version.
                    // Only sows flagged BreederTeatsUpdate are sent, each mapped to its
                    // TeatsNumber.
                    result.Merge(BreederDAL.UpdateSowsTeatsNumber(domainId, mobileData.Livestocks.Where(item => item.BreederTeatsUpdate).ToDictionary(item => item.Id, item => item.TeatsNumber)));
                }

                #endregion

                if (result.IsSuccess)
                {
                    // This is reached only when every step above succeeded. On any failure, the
                    // using block disposes the session without Complete having been called.
                    session.Complete();
                }
            }

            // The result carries the merged messages of every step that ran. Because a failure
            // stops all later steps, the last messages come from the first failing call.
            return result;
        }

        #endregion
    }
}
