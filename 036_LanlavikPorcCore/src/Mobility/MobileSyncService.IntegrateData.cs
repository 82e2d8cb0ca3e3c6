/*
 * Validates one production unit's upload from a mobile device and stores what passes, all inside a
 * single data-access session. It loads the farm, the preferences, the production unit, the event
 * combinations and per-kind rules, the sows' stored state and events, and the reference lists the
 * uploaded events name. The sorted uploaded events are then replayed sow by sow against a running
 * in-memory state, collecting accepted Ids, update flags, batch reallocations and lactation
 * periods for SaveBreeding. Health and genetic data follow. Rejection messages go into a treatment
 * report sent after the session closes, and most steps are skipped once br has failed.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Common.Preferences;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Health.Preferences;
using Lanlavik.Porc.Core.Mobility.Breeding;
using Lanlavik.Porc.Core.Mobility.Genetic;
using Lanlavik.Porc.Core.Mobility.ReceiveFromMobile;
using Lanlavik.Porc.Core.Mobility.ReceiveFromMobile.Genetic;
using Lanlavik.Porc.Core.Mobility.ReceiveFromMobile.Health;
using Lanlavik.Porc.Core.Mobility.SendToMobile;
using Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding;
using Lanlavik.Porc.Core.Mobility.SendToMobile.Health;
using Lanlavik.Progiciel.Data.Treatment;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Progiciel.Treatment;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Streaming;
using ReceiveFromMobileSm = Lanlavik.Porc.Core.Mobility.ReceiveFromMobile.Breeding;
using SendToMobileSm = Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding;
using MobileProductionUnitData = Lanlavik.Porc.Core.Mobility.ReceiveFromMobile.MobileProductionUnitData;
using MobileProductionUnit = Lanlavik.Porc.Core.Mobility.SendToMobile.MobileProductionUnit;

#endregion

namespace Lanlavik.Porc.Core.Mobility
{
    /// <summary>
    /// Mobile synchronization service
    /// </summary>
    public partial class MobileSyncService : ServiceBase, IExternalMobileSyncServiceV1
    {
        #region Private methods

        /// <summary>
        /// Integrate data production unit from mobile
        /// </summary>
        /// <param name="specificationId">Specification Id</param>
        /// <param name="domainId">Domain Id</param>
        /// <param name="productionUnitId">Production unit Id</param>
        /// <param name="smProductionUnitData">Polymorphic SM production unit</param>
        /// <param name="treatmentReportId">Treatment report Id</param>
        /// <returns>
        /// Business result
        /// </returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Cadre de saisie : Données", "IN1101:BR is not merged.", Justification = "<Pending>", MessageId = "brBreeds")]
        internal static BusinessResult IntegrateData(
            int specificationId,
            int domainId,
            Guid productionUnitId,
            MobileProductionUnitData smProductionUnitData,
            Guid treatmentReportId)
        {
            // br is the one result object for the whole integration. Every load, check and save
            // merges into it, most blocks below run only while br.IsSuccess is still true, and it
            // is what the method returns. A single rejected event is reported through the comment
            // builder, through a warning on br, or through a local check result. This lets one bad
            // event be dropped while the rest of the upload goes on.
            BusinessResult br = new BusinessResult();
            // The device's own synchronization timestamp is taken as "today", so the allowance for
            // future dates is measured from the moment the device synchronized, not from the
            // server clock. The same value is also given to CheckHealth as its reference date.
            DateTime longToday = smProductionUnitData.SynchronizationDateTime;

            // A minimum date means the mobile sent no synchronization date. Today's date is then
            // the base for the future-date check and for boar loading.
            if (br.IsSuccess && DateHelper.IsEqualTo(longToday, DateTime.MinValue))
            {
                longToday = DateTime.Today; // Pas de date, on prend la date du jour
            }

            // The report is built before the session opens and is kept outside it, so it can still
            // be sent at the end whatever happened inside. Its Id comes from the caller. Its
            // domain is read from the ambient ServiceContext, not from the domainId parameter that
            // every load and save below receives.
            TreatmentReport treatmentReport = new TreatmentReport();
            treatmentReport.Id = treatmentReportId;
            treatmentReport.DomainId = ServiceContext.Current.DomainId;
            treatmentReport.TreatmentType = new Lanlavik.Progiciel.Data.Treatment.TreatmentType();
            // The treatment type is the mobility member of POTreatmentType. It is converted to its
            // numeric value and narrowed to short for the Id field.
            treatmentReport.TreatmentType.Id = (short)EnumHelper.GetNumericValue<Common.TreatmentReports.POTreatmentType>(Common.TreatmentReports.POTreatmentType.TTMOBILITY);
            // Collects one text line per entry that was rejected or corrected: unknown sows,
            // events already stored or out of order, missing combinations, unknown localizations
            // and invalid teat counts. Appending here never touches br, so these entries cannot
            // make the integration fail. The text becomes the report comment once the breeding
            // part is done.
            StringBuilder comment = new StringBuilder();

            // The session is created with br and wraps every load and save below. If the end of
            // the using block is reached without Complete, because br has failed by then, the
            // session is disposed uncompleted.
            using (PODataAccessSession session = new PODataAccessSession(br))
            {
                // Stays Guid.Empty when the lookup fails. The farm-keyed loads below never run
                // with that value, because the error then on br makes them skip.
                Guid farmId = Guid.Empty;

                #region Load preferences

                // The farm Id is required by every farm-level load below. A missing production
                // unit stops all later steps through br.
                if (br.IsSuccess)
                {
                    // Rechercher l'Id de l'exploitation de l'unité de production
                    BusinessResult<Dictionary<Guid, Guid>> brFarmIds = ProductionUnitDal.GetFarmIds(domainId, new List<Guid>() { productionUnitId });
                    br.Merge(brFarmIds);
                    // The Id is read from the dictionary only after ContainsKey confirms it is
                    // there, so a missing key never throws.
                    if (br.IsSuccess && brFarmIds.Value.ContainsKey(productionUnitId))
                    {
                        farmId = brFarmIds.Value[productionUnitId];
                    }
                    else
                    {
                        // Reached both when GetFarmIds failed and when it succeeded without this
                        // production unit among its keys. After a failed lookup, br therefore
                        // carries the lookup's own merged errors plus this one.
                        br.AddError(BusinessErrorKindsCore.ErrorMobility.ProductionUnitIdInvalid, "MissingProductionUnit");
                    }
                }

                // One PreferenceService serves all six loads. Each load runs only if every earlier
                // step succeeded, so after a failure the later preference variables stay null.
                // Every later block that dereferences one of them checks br first.
                PreferenceService preference = new PreferenceService();

                PreferenceSpecification specificationPreference = null;
                PreferenceInputProductionUnit inputProductionUnitPreference = null;
                PreferenceInputFarm inputFarmPreference = null;
                PreferenceAverageValue averageValuePreference = null;
                PreferenceBatchesManagement batchesManagementPreference = null;
                PreferenceLimit breedingLimitPreference = null;

                if (br.IsSuccess)
                {
                    // Chargement des préférence de spécification
                    BusinessResult<PreferenceSpecification> brSpecificationPreference = preference.LoadPreferenceSpecification(specificationId);
                    br.Merge(brSpecificationPreference);
                    if (br.IsSuccess)
                    {
                        specificationPreference = brSpecificationPreference.Value;
                    }
                }

                if (br.IsSuccess)
                {
                    // Chargement des préférences d'exploitation
                    BusinessResult<PreferenceInputProductionUnit> brInputProductionUnitPreference = preference.LoadPreferenceInputProductionUnit(specificationId, farmId, productionUnitId);
                    br.Merge(brInputProductionUnitPreference);
                    if (br.IsSuccess)
                    {
                        inputProductionUnitPreference = brInputProductionUnitPreference.Value;
                    }
                }

                if (br.IsSuccess)
                {
                    // Chargement des préférences globales de ferme
                    BusinessResult<PreferenceInputFarm> brInputFarmPreference = preference.LoadPreferenceInputFarm(specificationId, farmId);
                    br.Merge(brInputFarmPreference);
                    if (br.IsSuccess)
                    {
                        inputFarmPreference = brInputFarmPreference.Value;
                    }
                }

                if (br.IsSuccess)
                {
                    // Chargement des préférences de moyennes
                    BusinessResult<PreferenceAverageValue> brAverageValuePreference = preference.LoadPreferenceAverageValue(specificationId, productionUnitId);
                    br.Merge(brAverageValuePreference);
                    if (br.IsSuccess)
                    {
                        averageValuePreference = brAverageValuePreference.Value;
                    }
                }

                if (br.IsSuccess)
                {
                    // Chargement des préférences de gestion des bandes
                    BusinessResult<PreferenceBatchesManagement> brBatchesManagementPreference = preference.LoadPreferenceBatchesManagement(specificationId, productionUnitId);
                    br.Merge(brBatchesManagementPreference);
                    if (br.IsSuccess)
                    {
                        batchesManagementPreference = brBatchesManagementPreference.Value;
                    }
                }

                if (br.IsSuccess)
                {
                    // Chargement des préférences de limites d'élevage
                    BusinessResult<PreferenceLimit> brPreferenceLimit = preference.LoadPreferenceBreedingLimit(specificationId);
                    br.Merge(brPreferenceLimit);
                    if (br.IsSuccess)
                    {
                        breedingLimitPreference = brPreferenceLimit.Value;
                    }
                }
                
                #endregion Load preferences

                #region Load production unit

                // The production unit preference errors are refreshed from the loaded preferences
                // and used by the weaning rules and batch checks.
                MobileProductionUnit productionUnit = new MobileProductionUnit();

                // The unit starts as an empty instance. The FirstOrDefault below replaces it with
                // the loaded unit, or with null when the list has no entry with this Id. With
                // null, the preference-error refresh is skipped, and null is what the weaning
                // rules, CheckBatch and CheckGenetic receive.
                if (br.IsSuccess)
                {
                    BusinessResult<List<MobileProductionUnit>> brProductionUnit = MobileSyncDal.LoadMobileProductionUnits(domainId, new List<Guid>() { productionUnitId });
                    br.Merge(brProductionUnit);
                    if (br.IsSuccess)
                    {
                        // Only the entry whose Id equals productionUnitId is kept, even though the
                        // load returns a list.
                        productionUnit = brProductionUnit.Value.FirstOrDefault((item) =>
                        {
                            return GuidHelper.IsEqual(item.Id, productionUnitId);
                        });

                        if (productionUnit != null)
                        {
                            // The refresh receives all five unit- and farm-level preference sets
                            // loaded above. The unit object it works on is the same one later
                            // passed to the weaning rule generators, to CheckBatch, to the
                            // adoptive weaning check and to CheckGenetic.
                            UpdateProductionUnitPreferencesError(productionUnit, batchesManagementPreference, breedingLimitPreference, averageValuePreference, inputProductionUnitPreference, inputFarmPreference);
                        }
                    }
                }

                #endregion Load production unit
                
                #region Load mobile breeding event rules and breeding rules

                // Charger les règles des événements d'élevage
                List<MobileBreedingEventRule> mobileBreedingEventRules = new List<MobileBreedingEventRule>();
                List<IMobileBreedingRule> mobileBreedingRules = new List<IMobileBreedingRule>();

                if (br.IsSuccess)
                {
                    // Charger la table de combinaison des événements d'élevage
                    BusinessResult<List<MobileBreedingEventRule>> brMobileBreedingEventRule = MobileSyncDal.LoadMobileBreedingEventRules();
                    // The table is loaded without any domain or unit argument. The raw list is
                    // kept only until the filter below replaces it.
                    br.Merge(brMobileBreedingEventRule);
                    if (br.IsSuccess)
                    {
                        mobileBreedingEventRules = brMobileBreedingEventRule.Value;
                    }
                }

                // The combination table is narrowed to this production unit using the cycle limit
                // and batch mode.
                if (br.IsSuccess)
                {
                    // Filtrer par unité de production
                    BusinessResult<List<MobileBreedingEventRule>> brMobileBreedingEventRule = GenerateMobileEventRulesUP(productionUnitId, mobileBreedingEventRules, specificationPreference, breedingLimitPreference.CyclesMaxNumber, batchesManagementPreference.BatchesManagementMode);
                    br.Merge(brMobileBreedingEventRule);
                    if (br.IsSuccess)
                    {
                        mobileBreedingEventRules = brMobileBreedingEventRule.Value;
                    }
                }

                // One business rule is built per event kind. The lookup later picks the one
                // matching the unit, kind and nature.
                if (br.IsSuccess)
                {
                    // Générer les données MobileBreedingRule
                    mobileBreedingRules.Add(GenerateMobileAbortionRule(mobileBreedingEventRules, breedingLimitPreference, inputProductionUnitPreference));
                    // The generators take different inputs. The output rule is built from the
                    // combination table alone, and the heat rule adds only the breeding limits.
                    // The covering and standard weaning rules also use the average values, and the
                    // two weaning rules are the only ones given the production unit. All eight
                    // rules are built even when the upload holds no event of that kind.
                    mobileBreedingRules.Add(GenerateMobileAdoptiveWeaningRule(mobileBreedingEventRules, breedingLimitPreference, inputProductionUnitPreference, productionUnit));
                    mobileBreedingRules.Add(GenerateMobileCoveringRule(mobileBreedingEventRules, breedingLimitPreference, averageValuePreference, inputProductionUnitPreference));
                    mobileBreedingRules.Add(GenerateMobileFarrowingRule(mobileBreedingEventRules, breedingLimitPreference, inputProductionUnitPreference));
                    mobileBreedingRules.Add(GenerateMobileHeatRule(mobileBreedingEventRules, breedingLimitPreference));
                    mobileBreedingRules.Add(GenerateMobileOutputRule(mobileBreedingEventRules));
                    mobileBreedingRules.Add(GenerateMobileStandardWeaningRule(mobileBreedingEventRules, breedingLimitPreference, inputProductionUnitPreference, averageValuePreference, productionUnit));
                    mobileBreedingRules.Add(GenerateMobileUltrasonographyRule(mobileBreedingEventRules, breedingLimitPreference, inputProductionUnitPreference));
                }
                #endregion

                #region Load breeding events

                // Charger les événements d'élevage et les reproducteurs concernés
                List<Guid> smNotSynchronizedBreedingEventIds = smProductionUnitData.BreedingEvents.Select((item) =>
                {
                    // The Ids are taken before the events are sorted and before the
                    // forced-farrowing branch may swap an event Id for the stored one, so this
                    // list keeps the Ids exactly as the device sent them. It is the filter used
                    // later for boars, culling causes, covering types, remarks and piglet
                    // mortalities.
                    return item.Id;
                }).ToList();

                // Ids already stored are loaded once. The loop uses them to reject events that
                // were already saved.
                HashSet<Guid> existingBreedingEventIds = new HashSet<Guid>();
                if (br.IsSuccess)
                {
                    // The returned set is tested with Contains once for each event in the loop. If
                    // this call is skipped, the set stays empty and no event is rejected as
                    // already stored.
                    BusinessResult<HashSet<Guid>> brBreedingEvents = BreedingEventDal.ExistBreedingEvents(domainId, smNotSynchronizedBreedingEventIds);
                    br.Merge(brBreedingEvents);
                    if (br.IsSuccess)
                    {
                        existingBreedingEventIds = brBreedingEvents.Value;
                    }
                }

                // Sows referenced by health treatments are loaded too, so the health check can
                // resolve them.
                List<Guid> livestockIds = smProductionUnitData.Livestocks.Select((item) =>
                {
                    return item.Id;
                }).Union(
                    smProductionUnitData.BreedingHealthTreatments.Select((item) =>
                    {
                        return item.LivestockId;
                    })).Distinct().ToList();

                List<MobileLivestock> livestocks = new List<MobileLivestock>();
                List<MobileBreedingEvent> breedingEvents = new List<MobileBreedingEvent>();
                List<MobileBreedingFarrowing> breedingFarrowings = new List<MobileBreedingFarrowing>();
                Dictionary<Guid, int> breedingEventPigletMortalities = new Dictionary<Guid, int>();
                List<MobileBreedingWeaning> breedingWeanings = new List<MobileBreedingWeaning>();

                // Only sows named in the upload's livestock list or in its health treatments are
                // requested. An event whose sow is in neither list finds no state in the loop and
                // is reported as an unknown breeder.
                BusinessResult<List<MobileLivestock>> brMobileLivestock = MobileSyncDal.LoadMobileLivestocksPresentSows(domainId, livestockIds);
                br.Merge(brMobileLivestock);

                if (br.IsSuccess)
                {
                    // The loaded sows are used three times: as the starting state of each sow in
                    // the event loop, for the localization and teat checks after the loop, and by
                    // CheckHealth.
                    livestocks = brMobileLivestock.Value;

                    // Each sow is paired with the production unit stored for it in the database,
                    // which may differ from productionUnitId. Stored events are therefore fetched
                    // for each sow in its own unit.
                    List<KeyValuePair<Guid, Guid>> productionUnitIdLivestockIdsAll = livestocks.Select((livestock) =>
                    {
                        return new KeyValuePair<Guid, Guid>(livestock.ProductionUnitId, livestock.Id);
                    }).ToList();

                    // These stored events are reused several times: for the statistics below, for
                    // selecting the current-parity farrowings and partial weanings, and inside the
                    // loop to find a known farrowing or a stored partial weaning of the same
                    // parity.
                    BusinessResult<List<MobileBreedingEvent>> brMobileBreedingEvent = MobileSyncDal.LoadMobileBreedingEvents(domainId, productionUnitIdLivestockIdsAll);
                    br.Merge(brMobileBreedingEvent);
                    if (br.IsSuccess)
                    {
                        breedingEvents = brMobileBreedingEvent.Value;
                        // Statistics are computed from stored events only. The covering and boar
                        // lists are empty, so no covering details are used.
                        br.Merge(CalculateBreedingEventsStatistics(livestocks, breedingEvents, mobileBreedingEventRules, breedingLimitPreference, new List<MobileBreedingCovering>(), new List<MobileBreedingCoveringBoar>(), new List<MobileBoar>()));
                    }

                    if (br.IsSuccess)
                    {
                        // The update step runs only when the statistics calculation merged no
                        // error into br.
                        UpdateBreedingEventsStatistics(breedingEvents);
                    }
                }

                if (br.IsSuccess)
                {
                    // Only sows that are farrowed, or partly weaned, in this unit need their
                    // current-parity farrowing details for the forced-farrowing branch.
                    List<MobileLivestock> livestockFarrowings = livestocks.Where((item) =>
                    {
                        return GuidHelper.IsEqual(item.ProductionUnitId, productionUnitId)
                            && (item.LastEventKind == EnumHelper.GetDataValue<BreedingEventKind>(BreedingEventKind.FARROWING)
                                || (item.LastEventKind == EnumHelper.GetDataValue<BreedingEventKind>(BreedingEventKind.WEANING)
                                    && item.LastEventNature == EnumHelper.GetDataValue<BreedingEventNature>(BreedingEventNature.PARTIAL)));
                    }).ToList();

                    // From the stored events, only the farrowings of those sows at each sow's last
                    // parity are kept. Example: a farrowed sow whose last parity is 3 contributes
                    // her parity-3 farrowing, not the farrowings of parities 1 and 2.
                    List<Guid> breedingEventIds = breedingEvents.Where((breedingEvent) =>
                    {
                        return breedingEvent.EventKind == EnumHelper.GetDataValue<BreedingEventKind>(BreedingEventKind.FARROWING)
                            && livestockFarrowings.Any((livestock) =>
                            {
                                return GuidHelper.IsEqual(livestock.ProductionUnitId, breedingEvent.ProductionUnitId)
                                    && GuidHelper.IsEqual(livestock.Id, breedingEvent.LivestockId)
                                    && livestock.LastEventParity == breedingEvent.EventParity;
                            });
                    }).Select((item) =>
                    {
                        return item.Id;
                    }).ToList();

                    // Called even when no farrowing Id was selected. The mortality load below is
                    // skipped in that case.
                    BusinessResult<List<MobileBreedingFarrowing>> brFarrowings = MobileSyncDal.LoadMobileBreedingFarrowings(domainId, breedingEventIds);
                    br.Merge(brFarrowings);
                    if (br.IsSuccess)
                    {
                        // Details are stamped with this production unit, so the lookups by unit
                        // and event Id match.
                        for (int i = 0; i < brFarrowings.Value.Count; i++)
                        {
                            brFarrowings.Value[i].ProductionUnitId = productionUnitId;
                        }
                        // The stamped details are the ones searched in the forced-farrowing branch
                        // for the stored litter counts and the adopted number.
                        breedingFarrowings = brFarrowings.Value;
                    }

                    if (br.IsSuccess && !breedingEventIds.IsNullOrEmpty())
                    {
                        // The mortality rows cover the same farrowing Ids. Their totals per event
                        // are used only in the forced-farrowing branch, to raise the dead count
                        // sent by the device.
                        BusinessResult<List<MobileBreedingEventPigletMortalityValue>> brBreedingEventPigletMortalities = MobileSyncDal.LoadMobileBreedingEventPigletMortalities(domainId, breedingEventIds);
                        br.Merge(brBreedingEventPigletMortalities);
                        if (br.IsSuccess)
                        {
                            // Mortalities are summed per event, and a missing count counts as 0.
                            // Example: rows of 1 and 2 give 3.
                            foreach (MobileBreedingEventPigletMortalityValue smBreedingEventPigletMortality in brBreedingEventPigletMortalities.Value)
                            {
                                if (!breedingEventPigletMortalities.ContainsKey(smBreedingEventPigletMortality.BreedingEventId))
                                {
                                    breedingEventPigletMortalities.Add(smBreedingEventPigletMortality.BreedingEventId, 0);
                                }

                                breedingEventPigletMortalities[smBreedingEventPigletMortality.BreedingEventId] = breedingEventPigletMortalities[smBreedingEventPigletMortality.BreedingEventId] + (int)(smBreedingEventPigletMortality.Number ?? 0);
                            }
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    // These are the sows in this unit whose last stored event is a partial
                    // weaning.
                    List<MobileLivestock> livestockPartialWeanings = livestocks.Where((item) =>
                    {
                        return GuidHelper.IsEqual(item.ProductionUnitId, productionUnitId)
                            && item.LastEventKind == EnumHelper.GetDataValue<BreedingEventKind>(BreedingEventKind.WEANING)
                            && item.LastEventNature == EnumHelper.GetDataValue<BreedingEventNature>(BreedingEventNature.PARTIAL);
                    }).ToList();

                    // Only partial weanings of the current parity are loaded. They feed the
                    // lactation period and staggered weaning checks.
                    List<Guid> breedingEventIds = breedingEvents.Where((breedingEvent) =>
                    {
                        return breedingEvent.EventKind == EnumHelper.GetDataValue<BreedingEventKind>(BreedingEventKind.WEANING)
                            && breedingEvent.EventNature == EnumHelper.GetDataValue<BreedingEventNature>(BreedingEventNature.PARTIAL)
                            && livestockPartialWeanings.Any((livestock) =>
                                {
                                    return GuidHelper.IsEqual(livestock.ProductionUnitId, breedingEvent.ProductionUnitId)
                                        && GuidHelper.IsEqual(livestock.Id, breedingEvent.LivestockId)
                                        && livestock.LastEventParity == breedingEvent.EventParity;
                                });
                    }).Select((item) =>
                    {
                        return item.Id;
                    }).ToList();

                    BusinessResult<List<MobileBreedingWeaning>> brWeanings = MobileSyncDal.LoadMobileBreedingWeanings(domainId, breedingEventIds);
                    br.Merge(brWeanings);
                    if (br.IsSuccess)
                    {
                        // Like the farrowing details, every weaning detail is stamped with this
                        // production unit. This lets the lookups by unit and event Id inside the
                        // loop match, both when a lactation period is opened and for a staggered
                        // weaning.
                        for (int i = 0; i < brWeanings.Value.Count; i++)
                        {
                            brWeanings.Value[i].ProductionUnitId = productionUnitId;
                        }
                        breedingWeanings = brWeanings.Value;
                    }
                }

                #endregion Load breeding events

                #region Load batches

                List<MobileBatch> mobileBatches = new List<MobileBatch>();

                if (br.IsSuccess)
                {
                    // The batch list depends on the batch management mode and on the average
                    // values. CheckBatch validates events against it, and after a batch violation
                    // the batch is searched again in the expected date windows of these same
                    // batches.
                    BusinessResult<List<MobileBatch>> brBatch = LoadMobileBatches(specificationId, productionUnitId, batchesManagementPreference.BatchesManagementMode, averageValuePreference);
                    br.Merge(brBatch);
                    if (br.IsSuccess)
                    {
                        mobileBatches = brBatch.Value;
                    }
                }

                #endregion Load batches

                #region Load boar order

                // All three lists stay empty when no uploaded covering names a boar. CheckCovering
                // then receives empty boar and range lists.
                List<MobileBoar> allboars = new List<MobileBoar>();
                List<MobileBoarProductionRange> allboarProductionRanges = new List<MobileBoarProductionRange>();
                List<MobileBoarFull> productionUnitBoarFulls = new List<MobileBoarFull>();

                if (br.IsSuccess)
                {
                    // Only boars named on events in this upload are loaded. With none, the lists
                    // stay empty.
                    List<Guid> coveringBoarIds = smProductionUnitData.BreedingCoveringBoars.Where((item) =>
                    {
                        // Boar rows attached to an event that is not part of this upload are
                        // ignored. Each boar Id is kept once.
                        return smNotSynchronizedBreedingEventIds.Contains(item.BreedingEventId);
                    }).Select((item) =>
                    {
                        return item.BoarId;
                    }).Distinct().ToList();

                    if (!coveringBoarIds.IsNullOrEmpty())
                    {
                        // Farm boars are keyed by production unit and AI center boars by farm.
                        // Both are merged into one list.
                        BusinessResult<Dictionary<Guid, List<MobileBoarFull>>> brFarmBoarFulls = MobileSyncDal.LoadMobileFarmBoars(domainId, new List<Guid>() { productionUnitId }, coveringBoarIds, breedingLimitPreference.BoarFirstCoveringAgeMin ?? 0, true);
                        // A missing minimum first covering age is passed as 0. When the result has
                        // no entry for this unit, no farm boar is added, and the AI center load
                        // below still runs.
                        br.Merge(brFarmBoarFulls);
                        if (br.IsSuccess && brFarmBoarFulls.Value.ContainsKey(productionUnitId))
                        {
                            productionUnitBoarFulls.AddRange(brFarmBoarFulls.Value[productionUnitId]);
                        }

                        if (br.IsSuccess)
                        {
                            // AI center boars are requested for the farm with the same boar Ids
                            // and the same age bound. longToday is passed as an extra date
                            // argument, so the device's synchronization date reaches this load.
                            BusinessResult<Dictionary<Guid, List<MobileBoarFull>>> brCenterAIBoarFulls = MobileSyncDal.LoadMobileCenterAIBoars(domainId, new List<Guid>() { farmId }, coveringBoarIds, breedingLimitPreference.BoarFirstCoveringAgeMin ?? 0, true, longToday);
                            br.Merge(brCenterAIBoarFulls);
                            if (br.IsSuccess && brCenterAIBoarFulls.Value.ContainsKey(farmId))
                            {
                                productionUnitBoarFulls.AddRange(brCenterAIBoarFulls.Value[farmId]);
                            }
                        }

                        if (br.IsSuccess)
                        {
                            // A boar can appear once per production range, so boars are
                            // de-duplicated while every range is kept.
                            allboars = productionUnitBoarFulls.Select((item) =>
                            {
                                // MobileBoarComparer decides which Boar objects count as the same
                                // boar. Distinct keeps the first occurrence of each, in load
                                // order.
                                return item.Boar;
                            }).Distinct(new MobileBoarComparer()).ToList();

                            allboarProductionRanges = productionUnitBoarFulls.Select((item) =>
                            {
                                // Ranges are not de-duplicated. There is one per loaded entry, in
                                // the same order as productionUnitBoarFulls.
                                return item.ProductionRange;
                            }).ToList();
                        }
                    }
                }
                #endregion Load boar order

                #region Load culling cause

                List<MobileCullingCause> mobileCullingCauses = new List<MobileCullingCause>();

                if (br.IsSuccess)
                {
                    // Culling causes are requested only for the outputs of events in this upload,
                    // with each cause Id listed once.
                    List<Guid> cullingCauseIds = smProductionUnitData.BreedingOutputs.Where((item) =>
                    {
                        return smNotSynchronizedBreedingEventIds.Contains(item.BreedingEventId);
                    }).Select((item) =>
                    {
                        return item.CullingCauseId;
                    }).Distinct().ToList();

                    if (!cullingCauseIds.IsNullOrEmpty())
                    {
                        // Keyed by farm. If the farm has no entry, the list stays empty and
                        // CheckOutput receives no culling causes.
                        BusinessResult<Dictionary<Guid, List<MobileCullingCause>>> brMobileCullingCauses = MobileSyncDal.LoadMobileCullingCauses(domainId, new List<Guid>() { farmId }, cullingCauseIds, false);
                        br.Merge(brMobileCullingCauses);
                        if (br.IsSuccess && brMobileCullingCauses.Value.ContainsKey(farmId))
                        {
                            mobileCullingCauses = brMobileCullingCauses.Value[farmId];
                        }
                    }
                }

                #endregion Load culling cause

                #region Load covering type

                List<MobileCoveringType> mobileCoveringTypes = new List<MobileCoveringType>();

                if (br.IsSuccess)
                {
                    // Coverings without a type are skipped, so the cast to Guid is always done on
                    // a value.
                    List<Guid> coveringTypeIds = smProductionUnitData.BreedingCoverings.Where((item) =>
                    {
                        return item.CoveringTypeId != null && smNotSynchronizedBreedingEventIds.Contains(item.BreedingEventId);
                    }).Select((item) =>
                    {
                        return (Guid)item.CoveringTypeId;
                    }).Distinct().ToList();

                    if (!coveringTypeIds.IsNullOrEmpty())
                    {
                        BusinessResult<Dictionary<Guid, List<MobileCoveringType>>> brMobileCoveringTypes = MobileSyncDal.LoadMobileCoveringTypes(domainId, new List<Guid>() { farmId }, coveringTypeIds, false);
                        br.Merge(brMobileCoveringTypes);
                        if (br.IsSuccess && brMobileCoveringTypes.Value.ContainsKey(farmId))
                        {
                            // Only the farm's own entry is used. When it is missing, CheckCovering
                            // receives an empty list of covering types.
                            mobileCoveringTypes = brMobileCoveringTypes.Value[farmId];
                        }
                    }
                }

                #endregion Load covering type

                #region Load breeds

                List<MobileBreed> mobileBreeds = new List<MobileBreed>();

                if (br.IsSuccess)
                {
                    // Unlike the other reference lists, breeds are loaded for the whole farm
                    // whatever the upload contains. They go only to CheckCovering.
                    BusinessResult<Dictionary<Guid, List<MobileBreed>>> brMobileBreed = MobileSyncDal.LoadMobileBreeds(domainId, new List<Guid>() { farmId });
                    br.Merge(brMobileBreed);
                    if (br.IsSuccess && brMobileBreed.Value.ContainsKey(farmId))
                    {
                        mobileBreeds = brMobileBreed.Value[farmId];
                    }
                }

                #endregion Load breeds

                #region Load remark

                List<MobileRemark> mobileRemarks = new List<MobileRemark>();

                if (br.IsSuccess)
                {
                    // Remarks are requested only for remark values attached to events in this
                    // upload, with each remark Id listed once.
                    List<Guid> remarkIds = smProductionUnitData.BreedingEventRemarkValues.Where((item) =>
                    {
                        return smNotSynchronizedBreedingEventIds.Contains(item.BreedingEventId);
                    }).Select((item) =>
                    {
                        return item.RemarkId;
                    }).Distinct().ToList();

                    if (!remarkIds.IsNullOrEmpty())
                    {
                        BusinessResult<Dictionary<Guid, List<MobileRemark>>> brMobileRemark = MobileSyncDal.LoadMobileRemarks(domainId, new List<Guid>() { farmId }, remarkIds, false);
                        br.Merge(brMobileRemark);
                        if (br.IsSuccess && brMobileRemark.Value.ContainsKey(farmId))
                        {
                            mobileRemarks = brMobileRemark.Value[farmId];
                        }
                    }
                }

                #endregion Load remark

                #region Load remark list value

                List<MobileRemarkListValue> mobileRemarkListValues = new List<MobileRemarkListValue>();

                if (br.IsSuccess)
                {
                    // The Ids come from the remarks actually found, not from those requested. A
                    // remark Id unknown to the farm therefore gets no list values.
                    List<Guid> remarkIds = mobileRemarks.Select((item) =>
                    {
                        return item.Id;
                    }).Distinct().ToList();

                    if (!remarkIds.IsNullOrEmpty())
                    {
                        BusinessResult<Dictionary<Guid, List<MobileRemarkListValue>>> brMobileRemarkListValue = MobileSyncDal.LoadMobileRemarkListValues(domainId, remarkIds);
                        br.Merge(brMobileRemarkListValue);
                        if (br.IsSuccess && brMobileRemarkListValue.Value.ContainsKey(farmId))
                        {
                            mobileRemarkListValues = brMobileRemarkListValue.Value[farmId];
                        }
                    }
                }

                #endregion Load remark list value

                #region Load piglet mortality

                List<MobilePigletMortality> mobilePigletMortalities = new List<MobilePigletMortality>();

                if (br.IsSuccess)
                {
                    // As for covering types, rows without a mortality Id are left out before the
                    // cast to Guid, and each Id is kept once.
                    List<Guid> pigletMortalityIds = smProductionUnitData.BreedingEventPigletMortalityValues.Where((item) =>
                    {
                        return item.PigletMortalityId != null && smNotSynchronizedBreedingEventIds.Contains(item.BreedingEventId);
                    }).Select((item) =>
                    {
                        return (Guid)item.PigletMortalityId;
                    }).Distinct().ToList();

                    if (!pigletMortalityIds.IsNullOrEmpty())
                    {
                        BusinessResult<Dictionary<Guid, List<MobilePigletMortality>>> brMobilePigletMortality = MobileSyncDal.LoadMobilePigletMortalities(domainId, new List<Guid>() { farmId }, pigletMortalityIds, false);
                        br.Merge(brMobilePigletMortality);
                        if (br.IsSuccess && brMobilePigletMortality.Value.ContainsKey(farmId))
                        {
                            mobilePigletMortalities = brMobilePigletMortality.Value[farmId];
                        }
                    }
                }

                #endregion Load piglet mortality

                #region Load breeder localization

                List<MobileBreederLocalization> mobileBreederLocalizations = new List<MobileBreederLocalization>();

                if (br.IsSuccess)
                {
                    // Localizations of this unit are used twice: to vet the localization sent on
                    // each accepted event, which must also have stage type Type1, and to vet each
                    // sow's localization update after the loop.
                    BusinessResult<List<MobileBreederLocalization>> brMobileBreederLocalization = LoadBreederLocalizations(domainId, new List<Guid>() { productionUnitId });
                    br.Merge(brMobileBreederLocalization);
                    if (br.IsSuccess)
                    {
                        mobileBreederLocalizations = brMobileBreederLocalization.Value;
                    }
                }

                #endregion Load breeder localization

                // Sorting by production unit, then sow, then date, then kind groups each sow's
                // events together in time order. The loop below depends on this: it resets its
                // per-sow state only when the sow Id changes, and it checks each event against the
                // sow's state as updated by the previous accepted event. If the sort were removed,
                // one sow's events would be split into several runs, and the earlier runs' state
                // would be lost.
                smProductionUnitData.BreedingEvents = smProductionUnitData.BreedingEvents.OrderBy((item) =>
                {
                    return item.ProductionUnitId;
                }).ThenBy((item) =>
                {
                    return item.LivestockId;
                }).ThenBy((item) =>
                {
                    return item.EventDate;
                }).ThenBy((item) =>
                {
                    // Event kind is the tie-breaker for events on the same date. The chronology
                    // check further down compares kinds with an ordinal, case-insensitive string
                    // comparison, so two events on one day are accepted only in this ascending
                    // kind order.
                    return item.EventKind;
                }).ToList();

                // smUpdatedBreedingEventIds collects the Id of every event that passed all checks,
                // in processing order. features collects batch reallocations, keeping at most one
                // per sow and last covering date.
                List<Guid> smUpdatedBreedingEventIds = new List<Guid>();
                List<ReallocateBatchSequence> features = new List<ReallocateBatchSequence>();

                // breedingInsertedIds holds the stored Ids of farrowings handled by the
                // forced-farrowing branch. The three sets record which of those farrowings the
                // device flagged as having edited mortalities, piglet remarks or event remarks.
                List<Guid> breedingInsertedIds = new List<Guid>();
                HashSet<Guid> breedingPigletMortalityUpdatedIds = new HashSet<Guid>();
                HashSet<Guid> breedingPigletRemarkUpdatedIds = new HashSet<Guid>();
                HashSet<Guid> breedingPigletEventRemarkUpdatedIds = new HashSet<Guid>();

                if (br.IsSuccess)
                {
                    #region Vérification des données mobiles

                    // Holds the state of the sow whose events are being processed. It is advanced
                    // in memory after each accepted event, and the variable is reused after the
                    // loop for the localization and teat checks.
                    MobileLivestock pcLivestock = null;

                    // Variable de suivi des périodes de lactation en cours
                    LactationPeriod lactationPeriod = null;
                    // Periods are opened only in the forced-farrowing branch and are added to this
                    // list as soon as they are opened. The same object stays referenced by
                    // lactationPeriod, so closing it at a later weaning updates the entry already
                    // in the list.
                    List<LactationPeriod> lactationPeriods = new List<LactationPeriod>();

                    // Example: after accepted events of parity 3 and then 4, an output whose rule
                    // gives parity 3 is saved with parity 4. The value starts at 0 for each sow,
                    // so the first accepted event always raises it.
                    int wasSownAnestrusLastParity = 0;

                    // Exit events are excluded from this checking loop. The list is copied, so the
                    // Id changes made inside the loop do not disturb the enumeration.
                    foreach (ReceiveFromMobileSm.MobileBreedingEvent smBreedingEvent in smProductionUnitData.BreedingEvents.Where((item) =>
                    {
                        // Exit events stay in the upload's event list. That list later goes to the
                        // remark and mortality checks and to SaveBreeding, but exit events are
                        // never checked here and never enter the list of accepted Ids.
                        return EnumHelper.GetValueOfEnum<BreedingEventKind>(item.EventKind) != BreedingEventKind.EXIT;
                    }).ToList())
                    {
                        // A new sow starts here. The highest-parity tracker and the open lactation
                        // period belong to one sow only, so both are cleared before the sow's
                        // current state is looked up.
                        if (pcLivestock == null || !GuidHelper.IsEqual(pcLivestock.Id, smBreedingEvent.LivestockId))
                        {
                            wasSownAnestrusLastParity = 0;
                            lactationPeriod = null;

                            // Récupérer l'état d'un reproducteur
                            pcLivestock = livestocks.FirstOrDefault((item) =>
                            {
                                // The sow is matched on both production unit and Id. The event's
                                // unit must therefore be the unit where the sow is stored, or the
                                // sow is treated as unknown.
                                return GuidHelper.IsEqual(item.ProductionUnitId, smBreedingEvent.ProductionUnitId)
                                    && GuidHelper.IsEqual(item.Id, smBreedingEvent.LivestockId);
                            });

                            #region Reproducteur inconnu

                            // An unknown sow is reported and skipped. Its later events also hit
                            // this branch, because the state stays null and the lookup is
                            // repeated.
                            if (pcLivestock == null)
                            {
                                // The message shows the sow Id and the event date, since there is
                                // no register number for a sow that was not found.
                                comment.AppendLine(ApplicationResources.Instance.GetString("Core.Mobility.Errors.BreederUnknown", smBreedingEvent.LivestockId, smBreedingEvent.EventDate));

                                // Aucun reproducteur trouvé avec cet Id
                                continue;
                            }
                            #endregion Reproducteur inconnu

                            // Mise bas déjà connue pour la parité en cours
                            if (smBreedingEvent.EventKind == EnumHelper.GetDataValue<BreedingEventKind>(BreedingEventKind.FARROWING) && pcLivestock.LastEventParity == smBreedingEvent.EventParity)
                            {
                                // This branch is reached only on a sow's first event in the
                                // upload, because it sits inside the new-sow block. It applies
                                // when the farrowing's parity equals the stored last parity and
                                // the sow is farrowed or partly weaned. In every other case the
                                // event goes on to the normal checks.
                                if (pcLivestock.LastEventKind == EnumHelper.GetDataValue<BreedingEventKind>(BreedingEventKind.FARROWING)
                                || (pcLivestock.LastEventKind == EnumHelper.GetDataValue<BreedingEventKind>(BreedingEventKind.WEANING) && pcLivestock.LastEventNature == EnumHelper.GetDataValue<BreedingEventNature>(BreedingEventNature.PARTIAL)))
                                {
                                    #region Forcer les données envoyées

                                    // La truie a déjà une mise bas pour le numéro de parité fourni
                                    MobileBreedingEvent mobileBreedingEventFarrowing = breedingEvents.FirstOrDefault((item) =>
                                    {
                                        // The stored farrowing is found by sow, kind and parity
                                        // only, not by production unit. The first match is taken.
                                        return GuidHelper.IsEqual(item.LivestockId, smBreedingEvent.LivestockId)
                                            && item.EventKind == smBreedingEvent.EventKind
                                            && item.EventParity == smBreedingEvent.EventParity;
                                    });

                                    if (mobileBreedingEventFarrowing != null)
                                    {
                                        // Lier les données de mise bas connues pour cette truie
                                        MobileBreedingFarrowing pcBreedingFarrowing = breedingFarrowings.FirstOrDefault((item) =>
                                        {
                                            // The stored detail is matched on the stored event's
                                            // unit and Id. This works because the details were
                                            // stamped with this unit when they were loaded.
                                            return GuidHelper.IsEqual(item.ProductionUnitId, mobileBreedingEventFarrowing.ProductionUnitId)
                                                && GuidHelper.IsEqual(item.BreedingEventId, mobileBreedingEventFarrowing.Id);
                                        });

                                        Lanlavik.Porc.Core.Mobility.ReceiveFromMobile.Breeding.MobileBreedingFarrowing smBreedingFarrowing = smProductionUnitData.BreedingFarrowings.FirstOrDefault((item) =>
                                        {
                                            // The device's detail is matched on the device's event
                                            // Id, before any Id change below.
                                            return GuidHelper.IsEqual(item.ProductionUnitId, smBreedingEvent.ProductionUnitId)
                                                && GuidHelper.IsEqual(item.BreedingEventId, smBreedingEvent.Id);
                                        });

                                        // The stored date, batch and litter counts override what
                                        // the mobile sent. Without this, a second device could
                                        // change an already recorded litter.
                                        if (smBreedingFarrowing != null && pcBreedingFarrowing != null)
                                        {
                                            #region Forcer quelques données

                                            // Forcer la date d'événement et de lot pour les valeurs connues
                                            smBreedingEvent.EventDate = mobileBreedingEventFarrowing.EventDate;
                                            // The forced date and batch stay on the uploaded
                                            // event. That event is what the standard weaning check
                                            // later finds by sow and parity, so a following
                                            // weaning is checked against the stored farrowing
                                            // values.
                                            smBreedingEvent.BatchId = mobileBreedingEventFarrowing.BatchId;

                                            // Forcer les nés vifs, morts et momifiés
                                            smBreedingFarrowing.Liveborn = pcBreedingFarrowing.Liveborn;
                                            smBreedingFarrowing.Mummified = pcBreedingFarrowing.Mummified;
                                            smBreedingFarrowing.Stillborn = pcBreedingFarrowing.Stillborn;

                                            // Reprendre le nombre de morts connu s'il est supérieur
                                            if (!smBreedingEvent.PigletMortalityUpdate && breedingEventPigletMortalities.ContainsKey(mobileBreedingEventFarrowing.Id) && smBreedingFarrowing.Dead < breedingEventPigletMortalities[mobileBreedingEventFarrowing.Id])
                                            {
                                                // Example: the device sends Dead 1 and the stored
                                                // mortality rows add up to 3. Without the device's
                                                // mortality update flag, Dead becomes 3. With the
                                                // flag set, or when the device value is already 3 or
                                                // more, the device value is kept.
                                                smBreedingFarrowing.Dead = breedingEventPigletMortalities[mobileBreedingEventFarrowing.Id];
                                            }

                                            #endregion Forcer quelques données

                                            #region Gestion d'un déplacement de l'Id de l'événement

                                            // L'Id de l'événement diffère de celui connu en base
                                            if (!GuidHelper.IsEqual(mobileBreedingEventFarrowing.Id, smBreedingEvent.Id))
                                            {
                                                // On force les Ids de remarque et de mortalités envoyées
                                                smProductionUnitData.BreedingEventRemarkValues.Where((item) =>
                                                {
                                                    return GuidHelper.IsEqual(item.BreedingEventId, smBreedingEvent.Id);
                                                }).ToList().ForEach((item) =>
                                                {
                                                    item.BreedingEventId = mobileBreedingEventFarrowing.Id;
                                                });
                                                smProductionUnitData.BreedingEventPigletMortalityValues.Where((item) =>
                                                {
                                                    return GuidHelper.IsEqual(item.BreedingEventId, smBreedingEvent.Id);
                                                }).ToList().ForEach((item) =>
                                                {
                                                    item.BreedingEventId = mobileBreedingEventFarrowing.Id;
                                                });
                                                // The event Id is replaced last. The two filters
                                                // above compare against the old Id, so changing it
                                                // first would leave the remark and mortality values
                                                // pointing at an Id no longer present in the upload.
                                                // The farrowing detail is re-pointed in the same
                                                // step, so the later lookups by event Id still find
                                                // it.
                                                smBreedingEvent.Id = mobileBreedingEventFarrowing.Id;
                                                smBreedingFarrowing.BreedingEventId = mobileBreedingEventFarrowing.Id;
                                            }

                                            #endregion Gestion d'un déplacement de l'Id de l'événement

                                            // Ouvrir la période de lactation de la mise bas connue
                                            lactationPeriod = new LactationPeriod() { StartEventId = mobileBreedingEventFarrowing.Id, StartEventKind = BreedingEventKind.FARROWING, StartDate = mobileBreedingEventFarrowing.EventDate, AdoptedNumber = pcBreedingFarrowing.Adopted, LivebornNumber = pcBreedingFarrowing.Liveborn };

                                            // When the sow was already partly weaned, the stored
                                            // partial weaning's date and weaned count are copied
                                            // onto the new period.
                                            if (pcLivestock.LastEventKind == EnumHelper.GetDataValue<BreedingEventKind>(BreedingEventKind.WEANING) && pcLivestock.LastEventNature == EnumHelper.GetDataValue<BreedingEventNature>(BreedingEventNature.PARTIAL))
                                            {
                                                MobileBreedingEvent pcBreedingEventPartialWeaning = breedingEvents.FirstOrDefault((item) =>
                                                {
                                                    return GuidHelper.IsEqual(item.LivestockId, pcLivestock.Id)
                                                        && item.EventKind == EnumHelper.GetDataValue<BreedingEventKind>(BreedingEventKind.WEANING)
                                                        && item.EventNature == EnumHelper.GetDataValue<BreedingEventNature>(BreedingEventNature.PARTIAL)
                                                        && item.EventParity == pcLivestock.LastEventParity;
                                                });

                                                // This uses the first partial weaning found for the
                                                // last parity. Its detail comes from weanings loaded
                                                // for this production unit only.
                                                MobileBreedingWeaning pcBreedingPartialWeaning = breedingWeanings.FirstOrDefault((item) =>
                                                {
                                                    return GuidHelper.IsEqual(item.ProductionUnitId, pcBreedingEventPartialWeaning.ProductionUnitId)
                                                        && GuidHelper.IsEqual(item.BreedingEventId, pcBreedingEventPartialWeaning.Id);
                                                });

                                                lactationPeriod.PartialWeaningDate = pcBreedingEventPartialWeaning.EventDate;
                                                lactationPeriod.PartialWeanedByNumber = pcBreedingPartialWeaning.WeanedBy;
                                            }

                                            // A period is added only when both the stored and the
                                            // uploaded farrowing details were found.
                                            lactationPeriods.Add(lactationPeriod);
                                        }
                                    }

                                    // The stored Id is registered even if no detail pairing was
                                    // done. It lets remark and mortality values that point at this
                                    // farrowing be accepted later.
                                    breedingInsertedIds.Add(mobileBreedingEventFarrowing.Id);

                                    // The update flags mark which kinds of child data the save
                                    // step should treat as edited for this existing farrowing.
                                    if (smBreedingEvent.PigletMortalityUpdate)
                                    {
                                        // Mortalités déjà traitées
                                        breedingPigletMortalityUpdatedIds.Add(mobileBreedingEventFarrowing.Id);
                                    }

                                    // Each flag is checked on its own, so one farrowing can appear
                                    // in any of the three sets.
                                    if (smBreedingEvent.EventRemarkUpdate)
                                    {
                                        // Remarques déjà traitées
                                        breedingPigletEventRemarkUpdatedIds.Add(mobileBreedingEventFarrowing.Id);
                                    }

                                    if (smBreedingEvent.PigletRemarkUpdate)
                                    {
                                        // Remarques déjà traitées
                                        breedingPigletRemarkUpdatedIds.Add(mobileBreedingEventFarrowing.Id);
                                    }

                                    // The known farrowing skips all business checks. Its sow state
                                    // is not advanced here.
                                    continue;
                                    #endregion Forcer les données envoyées
                                }
                            }
                        }

                        #region Vérification des données métier

                        // An Id already stored in the database is reported and not processed
                        // again. The forced-farrowing branch above runs first and ends with
                        // continue, so a known farrowing Id never reaches this message.
                        if (existingBreedingEventIds.Contains(smBreedingEvent.Id))
                        {
                            // Événement déjà présent en base
                            comment.AppendLine(ApplicationResources.Instance.GetString("Core.Mobility.Errors.ExistEventError", pcLivestock.RegisterNo, smBreedingEvent.EventDate));
                        }
                        else if (DateHelper.IsGreaterThan(pcLivestock.LastEventDate, smBreedingEvent.EventDate)
                            || (DateHelper.IsEqualTo(pcLivestock.LastEventDate, smBreedingEvent.EventDate)
                                && String.Compare(pcLivestock.LastEventKind, smBreedingEvent.EventKind, StringComparison.OrdinalIgnoreCase) >= 0))
                        {
                            // Example: an event dated the day before the sow's last event, or on
                            // the same day with the same kind, is reported here and skipped. It is
                            // neither accepted nor does it change the sow's state.
                            comment.AppendLine(ApplicationResources.Instance.GetString("Core.Mobility.Errors.BeforeLastEventError", pcLivestock.RegisterNo, smBreedingEvent.EventDate, pcLivestock.LastEventDate));
                        }
                        else
                        {
                            // Faire correspondre l'événement d'élevage fourni avec un code de combinaison interne
                            string eventNature = smBreedingEvent.EventNature;

                            // Séparation des natures d'événements d'élevages
                            BreedingEventKind breedingEventKind = EnumHelper.GetValueOfEnum<BreedingEventKind>(smBreedingEvent.EventKind);
                            // The substituted nature is used only to find the combination, and the
                            // event's own EventNature is not changed here. Abortions are matched
                            // as DEFAULT and ultrasonographies as FARROWING_TO_WEANING, whatever
                            // the device sent. Every other kind uses the nature as sent.
                            switch (breedingEventKind)
                            {
                                case BreedingEventKind.ABORTION:
                                    eventNature = EnumHelper.GetDataValue<BreedingEventNature>(BreedingEventNature.DEFAULT);
                                    break;

                                case BreedingEventKind.ULTRASONOGRAPHY:
                                    eventNature = EnumHelper.GetDataValue<BreedingEventNature>(BreedingEventNature.FARROWING_TO_WEANING);
                                    break;
                            }
                            
                            // Pour l'événement d'élevage fourni, faire correspondre le dernier événement effectué avec la connaissance d'une combinaison valide
                            MobileBreedingEventRule mobileBreedingEventRule = mobileBreedingEventRules.FirstOrDefault((item) =>
                            {
                                // The combination is keyed by the sow's unit, physiological stage,
                                // last kind and last nature, plus the new kind and the matched
                                // nature. The first matching row wins.
                                return GuidHelper.IsEqual(item.ProductionUnitId, pcLivestock.ProductionUnitId)
                                    && item.PhysiologicalStage == pcLivestock.PhysiologicalStage
                                    && item.EventKind == pcLivestock.LastEventKind
                                    && item.EventNature == pcLivestock.LastEventNature
                                    && item.NextEventKind == smBreedingEvent.EventKind
                                    && item.NextEventNature == eventNature;
                            });

                            if (mobileBreedingEventRule == null)
                            {
                                // The message shows the register number and the resource names of
                                // the new kind and of the sow's last kind.
                                comment.AppendLine(ApplicationResources.Instance.GetString("Core.Mobility.Errors.CombinatorialNotFound", pcLivestock.RegisterNo, EnumHelper.GetResourceString(EnumHelper.GetValueOfEnum<BreedingEventKind>(smBreedingEvent.EventKind)), EnumHelper.GetResourceString(EnumHelper.GetValueOfEnum<BreedingEventKind>(pcLivestock.LastEventKind))));
                            }
                            else
                            {
                                // Nature calculée selon le délai depuis l'événement de référence
                                BreedingEventKind mobileEventNature = BreedingEventKind.COMMON;
                                // For this nature the real nature depends on the delay since a
                                // reference event. Fields after the first one are read by
                                // position, so the expression needs at least six fields. If it has
                                // fewer, indexing throws.
                                if (mobileBreedingEventRule.NextEventNature == EnumHelper.GetDataValue<BreedingEventNature>(BreedingEventNature.FARROWING_TO_WEANING))
                                {
                                    // Expression : référence;délai max 1;nature 1;délai max 2;nature 2;nature par défaut
                                    string[] expression = mobileBreedingEventRule.NextEventNatureExpression.Split(';');

                                    // The first field names the reference kind. Covering and
                                    // farrowing use the matching last date. Any other kind uses
                                    // the last pregnancy end date. The cast requires that date to
                                    // be set.
                                    mobileEventNature = EnumHelper.GetValueOfEnum<BreedingEventKind>(expression[0]);
                                    // This starting value is always overwritten by the switch,
                                    // whose default branch covers every kind other than covering
                                    // and farrowing.
                                    DateTime controlDate = pcLivestock.LastEventDate;
                                    switch (mobileEventNature)
                                    {
                                        case BreedingEventKind.COVERING:
                                            controlDate = (DateTime)pcLivestock.LastCoveringDate;
                                            break;
                                        case BreedingEventKind.FARROWING:
                                            controlDate = (DateTime)pcLivestock.LastFarrowingDate;
                                            break;
                                        default:
                                            controlDate = (DateTime)pcLivestock.LastPregnancyEndDate;
                                            break;
                                    }

                                    // The threshold is parsed with the invariant culture. A field
                                    // that is not an integer makes Int32.Parse throw a
                                    // FormatException.
                                    int nextEventParityMax = Int32.Parse(expression[1], System.Globalization.CultureInfo.InvariantCulture);
                                    // Whole days between the event and the reference date are
                                    // tested in order. Example: with thresholds 30 and 60, a gap
                                    // of 25 days gives the second field's nature, 45 days gives
                                    // the fourth field's nature, and 90 days gives the last field.
                                    // Only the last field is trimmed.
                                    if (((TimeSpan)(smBreedingEvent.EventDate - controlDate)).Days <= nextEventParityMax)
                                    {
                                        // The computed nature is written onto the event itself.
                                        // The business rule lookup, the checks and the save then
                                        // see it in place of the nature the device sent.
                                        smBreedingEvent.EventNature = expression[2];
                                    }
                                    else
                                    {
                                        nextEventParityMax = Int32.Parse(expression[3], System.Globalization.CultureInfo.InvariantCulture);
                                        if (((TimeSpan)(smBreedingEvent.EventDate - controlDate)).Days <= nextEventParityMax)
                                        {
                                            smBreedingEvent.EventNature = expression[4];
                                        }
                                        else
                                        {
                                            smBreedingEvent.EventNature = expression[5].Trim();
                                        }
                                    }
                                }

                                // Gérer le numéro de parité
                                mobileEventNature = EnumHelper.GetValueOfEnum<BreedingEventKind>(mobileBreedingEventRule.EventKindParity);
                                // Parity is counted from the reference kind named by the rule.
                                // Example: covering as reference and NextEventParity 1 with a last
                                // covering parity of 2 give parity 3, and a sow with no covering
                                // parity yet gets 1. The default branch adds the step to the sow's
                                // last event parity.
                                switch (mobileEventNature)
                                {
                                    case BreedingEventKind.FARROWING:
                                        smBreedingEvent.EventParity = (pcLivestock.LastFarrowingParity ?? 0) + mobileBreedingEventRule.NextEventParity;
                                        break;
                                    case BreedingEventKind.COVERING:
                                        smBreedingEvent.EventParity = (pcLivestock.LastCoveringParity ?? 0) + mobileBreedingEventRule.NextEventParity;
                                        break;
                                    default:
                                        smBreedingEvent.EventParity = pcLivestock.LastEventParity + mobileBreedingEventRule.NextEventParity;
                                        break;
                                }

                                // The parity cap applies only when the rule starts a new parity
                                // and the cap is not 0. If the cap is exceeded, the whole else
                                // branch is skipped. The event is then neither checked further nor
                                // added to the accepted Ids, and the warning is raised only when
                                // an error message is configured.
                                if (mobileBreedingEventRule.NextEventParity == 1 && mobileBreedingEventRule.EventParityMax != 0 && smBreedingEvent.EventParity > mobileBreedingEventRule.EventParityMax)
                                {
                                    if (mobileBreedingEventRule.EventParityErrorId != MobileMessage.NONE)
                                    {
                                        // The warning is attached to the EventParity property and
                                        // carries the rule's configured message and the maximum.
                                        br.AddWarning(() => smBreedingEvent.EventParity, BusinessErrorKindsCore.ErrorMobility.ParityMax, EnumHelper.GetResourceString(mobileBreedingEventRule.EventParityErrorId), mobileBreedingEventRule.EventParityMax);
                                    }
                                }
                                else
                                {
                                    // A rule without an event number kind always numbers the event
                                    // 1. Otherwise the number continues from the last covering or
                                    // last event. Example: a last covering number of 2 gives 3.
                                    if (String.IsNullOrWhiteSpace(mobileBreedingEventRule.EventKindNumber))
                                    {
                                        smBreedingEvent.EventNumber = 1;
                                    }
                                    else
                                    {
                                        // Numéro d'événement attendu
                                        mobileEventNature = EnumHelper.GetValueOfEnum<BreedingEventKind>(mobileBreedingEventRule.EventKindNumber);
                                        switch (mobileEventNature)
                                        {
                                            case BreedingEventKind.COMMON:
                                                smBreedingEvent.EventNumber = 1;
                                                break;
                                            case BreedingEventKind.COVERING:
                                                // A sow with no covering number yet gets 1, the same
                                                // as with COMMON.
                                                smBreedingEvent.EventNumber = (pcLivestock.LastCoveringNumber ?? 0) + 1;
                                                break;
                                            default:
                                                smBreedingEvent.EventNumber = pcLivestock.LastEventNumber + 1;
                                                break;
                                        }

                                        // Exceeding the maximum event number drops the event,
                                        // whether or not a warning is configured.
                                        if (smBreedingEvent.EventNumber > mobileBreedingEventRule.EventNumberMax)
                                        {
                                            if (mobileBreedingEventRule.EventNumberErrorId != MobileMessage.NONE)
                                            {
                                                br.AddWarning(() => smBreedingEvent.EventNumber, BusinessErrorKindsCore.ErrorMobility.EventNumberMax, EnumHelper.GetResourceString(mobileBreedingEventRule.EventNumberErrorId), mobileBreedingEventRule.EventNumberMax);
                                            }

                                            continue;
                                        }
                                    }

                                    // DDayControl is an allowance in days after the
                                    // synchronization date. Example: with a value of 2, an event
                                    // dated 3 days after that date fails. A failing date gets a
                                    // warning only if a message is set, and the event is never
                                    // processed further.
                                    if (DateHelper.IsGreaterThan(smBreedingEvent.EventDate, longToday.AddDays(mobileBreedingEventRule.DDayControl)))
                                    {
                                        if (mobileBreedingEventRule.DDayControlErrorId != MobileMessage.NONE)
                                        {
                                            br.AddWarning(() => smBreedingEvent.EventDate, BusinessErrorKindsCore.ErrorMobility.DateInvalid, EnumHelper.GetResourceString(mobileBreedingEventRule.DDayControlErrorId), longToday.AddDays(mobileBreedingEventRule.DDayControl));
                                        }
                                    }
                                    else
                                    {
                                        // The minimum gap from the last event is enforced only
                                        // when an error message is configured. With no message, a
                                        // too-early event goes on to the next checks.
                                        if (mobileBreedingEventRule.IntervalLastEventMinErrorId != MobileMessage.NONE && DateHelper.IsLessThan(smBreedingEvent.EventDate, pcLivestock.LastEventDate.AddDays(mobileBreedingEventRule.IntervalLastEventMin)))
                                        {
                                            // No continue is needed here, since everything that
                                            // follows lies in the else branch. Example: with a
                                            // minimum of 21 days and the last event on day 0, an
                                            // event on day 20 is warned about and dropped.
                                            br.AddWarning(() => smBreedingEvent.EventDate, BusinessErrorKindsCore.ErrorMobility.DateInvalid, EnumHelper.GetResourceString(mobileBreedingEventRule.IntervalLastEventMinErrorId));
                                        }
                                        else
                                        {
                                            // Récupérer la règle métier de l'événement fourni
                                            IMobileBreedingRule mobileBreedingRuleEvent = MobileBreedingRule.GetMobileBreedingEventRule(smBreedingEvent.ProductionUnitId, breedingEventKind, EnumHelper.GetValueOfEnum<BreedingEventNature>(smBreedingEvent.EventNature), mobileBreedingRules);
                                            // If no business rule exists for this production unit,
                                            // kind and nature, the event is silently neither
                                            // checked nor accepted.
                                            if (mobileBreedingRuleEvent != null)
                                            {
                                                // A maximum of 0 means there is no upper limit on
                                                // the gap since the last event. Example: a maximum
                                                // of 40 with a last event on day 0 rejects an event
                                                // on day 41.
                                                if (mobileBreedingRuleEvent.IntervalLastEventMaxErrorId != MobileMessage.NONE && mobileBreedingRuleEvent.IntervalLastEventMax > 0 && DateHelper.IsGreaterThan(smBreedingEvent.EventDate, pcLivestock.LastEventDate.AddDays(mobileBreedingRuleEvent.IntervalLastEventMax)))
                                                {
                                                    br.AddWarning(() => smBreedingEvent.EventDate, BusinessErrorKindsCore.ErrorMobility.DateInvalid, EnumHelper.GetResourceString(mobileBreedingRuleEvent.IntervalLastEventMaxErrorId), mobileBreedingRuleEvent.IntervalLastEventMax);
                                                    continue;
                                                }

                                                // Reference-interval checks run only when the
                                                // combination names a reference kind and the
                                                // business rule has a message for them. The
                                                // reference date comes from the same covering,
                                                // farrowing or pregnancy-end fields as the nature
                                                // expression.
                                                if (!String.IsNullOrWhiteSpace(mobileBreedingEventRule.ReferenceKindControl) && mobileBreedingRuleEvent.IntervalReferenceErrorId != MobileMessage.NONE)
                                                {
                                                    // Les interdates sont activées
                                                    // Convertir l'élément référence sur lequel faire le test d'interdate
                                                    BreedingEventKind expectedDateKind = EnumHelper.GetValueOfEnum<BreedingEventKind>(mobileBreedingEventRule.ReferenceKindControl);

                                                    // This starting value is always replaced by the
                                                    // switch below.
                                                    DateTime expectedDate = DateTime.MinValue;
                                                    switch (expectedDateKind)
                                                    {
                                                        case BreedingEventKind.FARROWING:
                                                            expectedDate = (DateTime)pcLivestock.LastFarrowingDate;
                                                            break;

                                                        case BreedingEventKind.COVERING:
                                                            expectedDate = (DateTime)pcLivestock.LastCoveringDate;
                                                            break;

                                                        default:
                                                            expectedDate = (DateTime)pcLivestock.LastPregnancyEndDate;
                                                            break;
                                                    }

                                                    // The minimum bound always applies. The maximum
                                                    // applies only when it is above 0. Example: with a
                                                    // minimum of 110, a maximum of 120 and a covering on
                                                    // day 0, a farrowing on day 109 or day 121 is
                                                    // rejected.
                                                    if (DateHelper.IsLessThan(smBreedingEvent.EventDate, expectedDate.AddDays(mobileBreedingRuleEvent.IntervalReferenceMin)) ||
                                                        (mobileBreedingRuleEvent.IntervalReferenceMax > 0 && DateHelper.IsGreaterThan(smBreedingEvent.EventDate, expectedDate.AddDays(mobileBreedingRuleEvent.IntervalReferenceMax))))
                                                    {
                                                        // The warning carries both bounds. The maximum may
                                                        // be 0, which here means there is no upper bound.
                                                        br.AddWarning(() => smBreedingEvent.EventDate, BusinessErrorKindsCore.ErrorMobility.DateInvalid, EnumHelper.GetResourceString(mobileBreedingRuleEvent.IntervalReferenceErrorId), mobileBreedingRuleEvent.IntervalReferenceMin, mobileBreedingRuleEvent.IntervalReferenceMax);
                                                        continue;
                                                    }
                                                }

                                                // The age check applies only to the first event of
                                                // the first parity, measured from the birth date. A
                                                // maximum of 0 again means there is no upper age
                                                // limit.
                                                if (mobileBreedingRuleEvent.AgeControlErrorId != MobileMessage.NONE && smBreedingEvent.EventParity == 1 && smBreedingEvent.EventNumber == 1
                                                    && (DateHelper.IsLessThan(smBreedingEvent.EventDate, pcLivestock.BirthDate.AddDays(mobileBreedingRuleEvent.AgeControlMin))
                                                        || (mobileBreedingRuleEvent.AgeControlMax > 0 && DateHelper.IsGreaterThan(smBreedingEvent.EventDate, pcLivestock.BirthDate.AddDays(mobileBreedingRuleEvent.AgeControlMax)))))
                                                {
                                                    // Example: with a minimum age of 180 days, a first
                                                    // covering 170 days after birth is rejected. Events
                                                    // of a later parity or with a later event number
                                                    // skip this check entirely.
                                                    br.AddWarning(() => smBreedingEvent.EventDate, BusinessErrorKindsCore.ErrorMobility.DateInvalid, EnumHelper.GetResourceString(mobileBreedingRuleEvent.AgeControlErrorId), mobileBreedingRuleEvent.AgeControlMin, mobileBreedingRuleEvent.AgeControlMax);
                                                    continue;
                                                }

                                                // A localization is kept only if it is known for the
                                                // production unit and has stage type Type1.
                                                // Otherwise it is cleared and reported, and the
                                                // event itself still goes on.
                                                if (smBreedingEvent.BreederLocalizationId != null && !mobileBreederLocalizations.Any((item) => GuidHelper.IsEqual(item.Id, (Guid)smBreedingEvent.BreederLocalizationId)
                                                                                                                                        && item.StageType == EnumHelper.GetDataValue<StageType>(StageType.Type1)))
                                                {
                                                    // Localisation inconnue ou non autorisée : elle est retirée
                                                    smBreedingEvent.BreederLocalizationId = null;

                                                    // The event is not rejected. It goes on without a
                                                    // localization.
                                                    comment.AppendLine(ApplicationResources.Instance.GetString("Core.Mobility.Errors.BreedingEventLocalizationUnknown", pcLivestock.RegisterNo, smBreedingEvent.EventDate));
                                                }

                                                // Contrôler la validité du lot
                                                if (MobileBreedingRule.CheckBatch(smBreedingEvent, mobileBatches, mobileBreedingRuleEvent, productionUnit, pcLivestock.LastCoveringBatchId).HasViolations())
                                                {
                                                    // A batch violation does not reject the event. The
                                                    // batch is derived again from the expected date
                                                    // windows of the loaded batches. For covering,
                                                    // abortion, farrowing and weaning, the sent batch is
                                                    // left as it is when no window matches. The event
                                                    // then continues to the detailed checks with
                                                    // whichever batch it now has.
                                                    BreedingEventKind breedingEventKindFinal = EnumHelper.GetValueOfEnum<BreedingEventKind>(smBreedingEvent.EventKind);
                                                    switch (breedingEventKindFinal)
                                                    {
                                                        #region Saillie

                                                        case BreedingEventKind.COVERING:
                                                            // The first batch whose expected covering window
                                                            // contains the event date wins. Both ends of the
                                                            // window are inclusive.
                                                            MobileBatch coveringMobileBatch = mobileBatches.FirstOrDefault((item) =>
                                                            {
                                                                return DateHelper.IsLessThanOrEqualTo(item.CoveringExpectedDateMin, smBreedingEvent.EventDate)
                                                                    && DateHelper.IsGreaterThanOrEqualTo(item.CoveringExpectedDateMax, smBreedingEvent.EventDate);
                                                            });

                                                            if (coveringMobileBatch != null)
                                                            {
                                                                smBreedingEvent.BatchId = coveringMobileBatch.Id;
                                                            }

                                                            break;
                                                        #endregion Saillie

                                                        #region Avortement

                                                        case BreedingEventKind.ABORTION:
                                                            MobileBatch abortionMobileBatch = mobileBatches.FirstOrDefault((item) =>
                                                            {
                                                                // An abortion takes the batch whose covering window
                                                                // contains the sow's last covering date, not the
                                                                // abortion date.
                                                                return DateHelper.IsLessThanOrEqualTo(item.CoveringExpectedDateMin, pcLivestock.LastCoveringDate)
                                                                    && DateHelper.IsGreaterThanOrEqualTo(item.CoveringExpectedDateMax, pcLivestock.LastCoveringDate);
                                                            });

                                                            if (abortionMobileBatch != null)
                                                            {
                                                                smBreedingEvent.BatchId = abortionMobileBatch.Id;
                                                            }

                                                            break;
                                                        #endregion Avortement

                                                        #region Mise bas

                                                        case BreedingEventKind.FARROWING:
                                                            // A farrowing takes the first batch whose expected
                                                            // farrowing window contains the event date, both
                                                            // ends inclusive.
                                                            MobileBatch farrowingMobileBatch = mobileBatches.FirstOrDefault((item) =>
                                                            {
                                                                return DateHelper.IsLessThanOrEqualTo(item.FarrowingExpectedDateMin, smBreedingEvent.EventDate)
                                                                    && DateHelper.IsGreaterThanOrEqualTo(item.FarrowingExpectedDateMax, smBreedingEvent.EventDate);
                                                            });

                                                            if (farrowingMobileBatch != null)
                                                            {
                                                                smBreedingEvent.BatchId = farrowingMobileBatch.Id;
                                                            }

                                                            break;
                                                        #endregion Mise bas

                                                        #region Sevrage

                                                        case BreedingEventKind.WEANING:
                                                            // A weaning takes the first batch whose expected
                                                            // weaning window contains the event date, both ends
                                                            // inclusive.
                                                            MobileBatch weaningMobileBatch = mobileBatches.FirstOrDefault((item) =>
                                                            {
                                                                return DateHelper.IsLessThanOrEqualTo(item.WeaningExpectedDateMin, smBreedingEvent.EventDate)
                                                                    && DateHelper.IsGreaterThanOrEqualTo(item.WeaningExpectedDateMax, smBreedingEvent.EventDate);
                                                            });

                                                            if (weaningMobileBatch != null)
                                                            {
                                                                smBreedingEvent.BatchId = weaningMobileBatch.Id;
                                                            }

                                                            break;
                                                        #endregion Sevrage

                                                        #region Autres événements

                                                        case BreedingEventKind.ULTRASONOGRAPHY:
                                                        case BreedingEventKind.PREGNANCYDIAGNOSIS:
                                                        default:
                                                            // Lot invalide : il est retiré
                                                            smBreedingEvent.BatchId = null;
                                                            break;
                                                        #endregion Autres événements
                                                    }
                                                }

                                                // Time to check
                                                BusinessResult checkResult = new BusinessResult();
                                                // The detailed check depends on the kind. Each check
                                                // receives the detail record from the upload that
                                                // has this event's Id. For weaning, the adoptive
                                                // nature selects a different check from standard
                                                // weaning. Kinds not listed here fail with an
                                                // invalid-kind error.
                                                switch (breedingEventKind)
                                                {
                                                    #region Mise bas

                                                    case BreedingEventKind.FARROWING:
                                                        // The detail is the uploaded farrowing carrying this
                                                        // event's Id, or null if the upload has none.
                                                        // CheckFarrowing also gets the stored sow and the
                                                        // farrowing rule.
                                                        checkResult = MobileBreedingRule.CheckFarrowing(smBreedingEvent, smProductionUnitData.BreedingFarrowings.FirstOrDefault((item) =>
                                                            {
                                                                return GuidHelper.IsEqual(item.BreedingEventId, smBreedingEvent.Id);
                                                            }),
                                                            pcLivestock, mobileBreedingRuleEvent as MobileFarrowingRule);
                                                        break;
                                                    #endregion Mise bas

                                                    #region Sevrage
                                                    case BreedingEventKind.WEANING:
                                                        // Adoptif ou sevrage standard
                                                        if (smBreedingEvent.EventNature == EnumHelper.GetDataValue<BreedingEventNature>(BreedingEventNature.ADOPTIVE))
                                                        {
                                                            // Besides its own detail, the sow and the adoptive
                                                            // weaning rule, this check receives the whole upload
                                                            // and the production unit.
                                                            checkResult = MobileBreedingRule.CheckAdoptiveWeaning(smBreedingEvent, smProductionUnitData.BreedingAdoptiveWeanings.FirstOrDefault((item) =>
                                                                                                                                        {
                                                                                                                                            return GuidHelper.IsEqual(item.BreedingEventId, smBreedingEvent.Id);
                                                                                                                                        }),
                                                                                                                    pcLivestock, smProductionUnitData, mobileBreedingRuleEvent as MobileAdoptiveWeaningRule, productionUnit);
                                                        }
                                                        else
                                                        {
                                                            // A standard weaning needs the farrowing of the same
                                                            // parity in the same upload. The forced-farrowing
                                                            // branch keeps known farrowings in this list with
                                                            // their stored Id and counts, which is what lets a
                                                            // weaning of an already stored litter pass.
                                                            ReceiveFromMobileSm.MobileBreedingEvent mobileBreedingEventFarrowing = smProductionUnitData.BreedingEvents.FirstOrDefault((item) =>
                                                            {
                                                                return GuidHelper.IsEqual(item.ProductionUnitId, smBreedingEvent.ProductionUnitId)
                                                                    && GuidHelper.IsEqual(item.LivestockId, smBreedingEvent.LivestockId)
                                                                    && item.EventParity == smBreedingEvent.EventParity
                                                                    && item.EventKind == EnumHelper.GetDataValue<BreedingEventKind>(BreedingEventKind.FARROWING);
                                                            });

                                                            if (mobileBreedingEventFarrowing == null)
                                                            {
                                                                // This error goes to checkResult, not to br, so it
                                                                // only drops this weaning. The same holds for every
                                                                // detailed check, whose result is never merged into
                                                                // br. A dropped event leaves no line in the comment
                                                                // either.
                                                                checkResult.AddError(BusinessErrorKindsCore.ErrorMobility.EventNotFound, "Core.Mobility.Errors.FarrowingEventNotFound");
                                                            }
                                                            else
                                                            {
                                                                Lanlavik.Porc.Core.Mobility.ReceiveFromMobile.Breeding.MobileBreedingFarrowing smBreedingFarrowing = smProductionUnitData.BreedingFarrowings.FirstOrDefault((item) =>
                                                                {
                                                                    return GuidHelper.IsEqual(item.ProductionUnitId, mobileBreedingEventFarrowing.ProductionUnitId)
                                                                        && GuidHelper.IsEqual(item.BreedingEventId, mobileBreedingEventFarrowing.Id);
                                                                });

                                                                if (smBreedingFarrowing == null)
                                                                {
                                                                    checkResult.AddError(BusinessErrorKindsCore.ErrorMobility.EventNotFound, "Core.Mobility.Errors.FarrowingEventNotFound");
                                                                }
                                                                else
                                                                {
                                                                    // Gérer les sevrages échelonnés
                                                                    MobileBreedingEvent mobileBreedingEventPartialWeaning = breedingEvents.FirstOrDefault((item) =>
                                                                    {
                                                                        return GuidHelper.IsEqual(item.ProductionUnitId, smBreedingEvent.ProductionUnitId)
                                                                            && GuidHelper.IsEqual(item.LivestockId, smBreedingEvent.LivestockId)
                                                                            && item.EventKind == EnumHelper.GetDataValue<BreedingEventKind>(BreedingEventKind.WEANING)
                                                                            && item.EventNature == EnumHelper.GetDataValue<BreedingEventNature>(BreedingEventNature.PARTIAL)
                                                                            && item.EventParity == smBreedingEvent.EventParity;
                                                                    });

                                                                    DateTime? startWeaningDateChapter = null;
                                                                    int? startWeaningByNumberChapter = null;

                                                                    // Both start values stay null unless the stored
                                                                    // partial weaning and its detail are both found.
                                                                    // CheckWeaning then gets no starting point for a
                                                                    // staggered weaning.
                                                                    if (mobileBreedingEventPartialWeaning != null)
                                                                    {
                                                                        MobileBreedingWeaning mobileBreedingPartialWeaning = breedingWeanings.FirstOrDefault((item) =>
                                                                        {
                                                                            return GuidHelper.IsEqual(item.ProductionUnitId, mobileBreedingEventPartialWeaning.ProductionUnitId)
                                                                                && GuidHelper.IsEqual(item.BreedingEventId, mobileBreedingEventPartialWeaning.Id);
                                                                        });

                                                                        if (mobileBreedingPartialWeaning != null)
                                                                        {
                                                                            startWeaningDateChapter = mobileBreedingEventPartialWeaning.EventDate;
                                                                            startWeaningByNumberChapter = mobileBreedingPartialWeaning.WeanedBy;
                                                                        }
                                                                    }

                                                                    // CheckWeaning gets this weaning's detail, the whole
                                                                    // upload, the matching farrowing event and detail,
                                                                    // and the partial weaning start values.
                                                                    checkResult.Merge(MobileBreedingRule.CheckWeaning(smBreedingEvent, smProductionUnitData.BreedingWeanings.FirstOrDefault((item) =>
                                                                                                                                            {
                                                                                                                                                return GuidHelper.IsEqual(item.BreedingEventId, smBreedingEvent.Id);
                                                                                                                                            }),
                                                                                                                      smProductionUnitData, mobileBreedingEventFarrowing, smBreedingFarrowing, startWeaningDateChapter, startWeaningByNumberChapter, mobileBreedingRuleEvent as MobileWeaningRule));
                                                                }
                                                            }
                                                        }
                                                        break;
                                                    #endregion Sevrage

                                                    #region Saillie
                                                    case BreedingEventKind.COVERING:
                                                        // All covering boar rows of the upload are passed,
                                                        // not only this event's. The loaded boars, ranges,
                                                        // covering types, breeds and the covering rule go
                                                        // with them.
                                                        checkResult = MobileBreedingRule.CheckCovering(smBreedingEvent, smProductionUnitData.BreedingCoverings.FirstOrDefault((item) =>
                                                                                                                            {
                                                                                                                                return GuidHelper.IsEqual(item.BreedingEventId, smBreedingEvent.Id);
                                                                                                                            }),
                                                                                                    smProductionUnitData.BreedingCoveringBoars, allboars, allboarProductionRanges, mobileCoveringTypes, mobileBreeds, mobileBreedingRuleEvent as MobileCoveringRule);
                                                        break;
                                                    #endregion Saillie

                                                    #region Déclassement
                                                    case BreedingEventKind.OUTPUT:
                                                        // The output check gets its detail, the stored sow,
                                                        // the loaded culling causes and the output rule.
                                                        checkResult = MobileBreedingRule.CheckOutput(smBreedingEvent, smProductionUnitData.BreedingOutputs.FirstOrDefault((item) =>
                                                                                                                        {
                                                                                                                            return GuidHelper.IsEqual(item.BreedingEventId, smBreedingEvent.Id);
                                                                                                                        }),
                                                                                                    pcLivestock, mobileCullingCauses, mobileBreedingRuleEvent as MobileOutputRule);
                                                        break;
                                                    #endregion Déclassement

                                                    #region Avortement, Echographie et Chaleur
                                                    // These kinds keep the empty result, so they are
                                                    // accepted once the earlier checks have passed.
                                                    case BreedingEventKind.ABORTION:
                                                    case BreedingEventKind.ULTRASONOGRAPHY:
                                                    case BreedingEventKind.HEAT:
                                                        // Aucun contrôle spécifique
                                                        break;
                                                    #endregion Avortement, Echographie et Chaleur

                                                    default:
                                                        // Any other kind that reaches this point, such as
                                                        // PREGNANCYDIAGNOSIS, gets this error and is
                                                        // dropped.
                                                        checkResult.AddError(BusinessErrorKindsCore.ErrorMobility.EventKindInvalid, "Core.Mobility.Errors.EventKindInvalid", EnumHelper.GetResourceString(breedingEventKind));
                                                        break;
                                                }

                                                // Sauvegarder les valeurs validées
                                                if (checkResult.IsSuccess)
                                                {
                                                    // Le lot de saillie a changé : réaffecter la séquence de lot
                                                    if (mobileBreedingEventRule.CoveringUpdate == EnumHelper.GetDataValue<MobileEventUpdateKind>(MobileEventUpdateKind.BATCHUPDATE)
                                                        && mobileBreedingRuleEvent.ReferenceBatchKind == EnumHelper.GetDataValue<BreedingEventKind>(BreedingEventKind.COVERING)
                                                        && !GuidHelper.IsEqual(smBreedingEvent.BatchId, pcLivestock.LastCoveringBatchId))
                                                    {
                                                        // If no batch was sent, the last covering batch is
                                                        // used. The casts require the sow to have a last
                                                        // covering batch, date and parity.
                                                        ReallocateBatchSequence batchSequence = new ReallocateBatchSequence() { BatchId = smBreedingEvent.BatchId == null ? (Guid)pcLivestock.LastCoveringBatchId : (Guid)smBreedingEvent.BatchId, BreederId = smBreedingEvent.LivestockId, StartDate = (DateTime)pcLivestock.LastCoveringDate, Parity = (int)pcLivestock.LastCoveringParity };
                                                        // The earlier entry for the same sow and last
                                                        // covering date is removed before adding, so only
                                                        // the newest reallocation remains. Example: two
                                                        // accepted events of one sow that both change the
                                                        // covering batch leave only the second batch in
                                                        // features.
                                                        features.RemoveAll((item) =>
                                                        {
                                                            return GuidHelper.IsEqual(item.BreederId, batchSequence.BreederId)
                                                            && DateHelper.IsEqualTo(item.StartDate, batchSequence.StartDate);
                                                        });

                                                        features.Add(batchSequence);
                                                    }

                                                    // Conserver le rang de parité le plus élevé
                                                    if (smBreedingEvent.EventParity > wasSownAnestrusLastParity)
                                                    {
                                                        wasSownAnestrusLastParity = smBreedingEvent.EventParity;
                                                    }

                                                    // La sortie prend le rang de parité le plus élevé
                                                    if (smBreedingEvent.EventKind == EnumHelper.GetDataValue<BreedingEventKind>(BreedingEventKind.OUTPUT))
                                                    {
                                                        // Runs after the tracker update above, so the
                                                        // output's own parity is included in the maximum.
                                                        smBreedingEvent.EventParity = wasSownAnestrusLastParity;
                                                    }

                                                    // Clôturer la période de lactation en cours au sevrage
                                                    if (lactationPeriod != null && smBreedingEvent.EventKind == EnumHelper.GetDataValue<BreedingEventKind>(BreedingEventKind.WEANING) && smBreedingEvent.EventNature == EnumHelper.GetDataValue<BreedingEventNature>(BreedingEventNature.NSO_WEANING))
                                                    {
                                                        // Only an NSO_WEANING nature closes the open period,
                                                        // and other weanings leave it open. The reference is
                                                        // then cleared, so a later weaning of the same sow
                                                        // cannot close the period again.
                                                        lactationPeriod.EndEventKind = BreedingEventKind.WEANING;
                                                        lactationPeriod.EndEventId = smBreedingEvent.Id;
                                                        lactationPeriod.EndDate = smBreedingEvent.EventDate;
                                                        lactationPeriod = null;
                                                    }

                                                    // The in-memory sow state is advanced after every
                                                    // accepted event. The next event of the same sow is
                                                    // then compared with this one, not with the database
                                                    // state.
                                                    UpdateLivestockStatistics(pcLivestock, smBreedingEvent, mobileBreedingEventRule);

                                                    // Enregistrer l'Id du dernier événement valide traité
                                                    smUpdatedBreedingEventIds.Add(smBreedingEvent.Id);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        #endregion

                    }

                    // Vérifier les remarques et remarques listes
                    BusinessResult<List<ReceiveFromMobileSm.MobileBreedingEventRemarkValue>> brBreedingEventRemarkValues = MobileBreedingRule.CheckBreedingEventRemarkValues(smProductionUnitData.BreedingEventRemarkValues, mobileRemarks, mobileRemarkListValues, smProductionUnitData.BreedingEvents, smUpdatedBreedingEventIds, breedingInsertedIds);
                    // Remark and mortality values are filtered against the accepted and known
                    // event Ids. Their lists are replaced by the validated results before saving.
                    br.Merge(brBreedingEventRemarkValues);
                    smProductionUnitData.BreedingEventRemarkValues = brBreedingEventRemarkValues.Value;

                    // Vérifier les mortalités
                    BusinessResult<List<ReceiveFromMobileSm.MobileBreedingEventPigletMortalityValue>> brBreedingEventPigletMortalityValues = MobileBreedingRule.CheckPigletMortalities(smProductionUnitData.BreedingEventPigletMortalityValues, mobilePigletMortalities, smProductionUnitData.BreedingEvents, smUpdatedBreedingEventIds, breedingInsertedIds);
                    br.Merge(brBreedingEventPigletMortalityValues);
                    smProductionUnitData.BreedingEventPigletMortalityValues = brBreedingEventPigletMortalityValues.Value;

                    // Vérifier la validité des localisations des livestocks
                    Dictionary<Guid, Guid?> livestockBreederLocalizationIds = new Dictionary<Guid, Guid?>();
                    // Holds the localization Ids of place number 1 among the accepted sow
                    // localizations. They go to SaveBreeding together with the map of
                    // localizations per sow.
                    List<Guid> futureLocatedBreederLocalizationIds = new List<Guid>();
                    if (br.IsSuccess)
                    {
                        // These checks read the upload's livestock records, whether or not any of
                        // the sow's events were accepted.
                        foreach (ReceiveFromMobileSm.MobileLivestock livestock in smProductionUnitData.Livestocks)
                        {
                            // On ne prend en compte que les localisations qui ont été modifiées par le parcours mobile
                            if (livestock.BreederLocalizationUpdate)
                            {
                                pcLivestock = livestocks.FirstOrDefault((item) =>
                                {
                                    return GuidHelper.IsEqual(item.ProductionUnitId, livestock.ProductionUnitId) && GuidHelper.IsEqual(item.Id, livestock.Id);
                                });

                                if (pcLivestock == null)
                                {
                                    // A sow that was not loaded is skipped entirely, including the
                                    // teat check further down.
                                    continue;
                                }

                                // The map is filled with Dictionary.Add, so each sow Id can appear
                                // only once among the updated livestock records. A repeated Id
                                // makes Add throw an ArgumentException.
                                if (livestock.BreederLocalizationId != null)
                                {
                                    // Vérifier que l'identifiant de la localisation est valide
                                    MobileBreederLocalization mobileBreederLocalization = mobileBreederLocalizations.FirstOrDefault((item) =>
                                    {
                                        return GuidHelper.IsEqual(item.Id, (Guid)livestock.BreederLocalizationId);
                                    });

                                    // An unknown localization is reported and the update flag is
                                    // cleared, so the save step leaves the sow's localization as
                                    // it is.
                                    if (mobileBreederLocalization == null)
                                    {
                                        comment.AppendLine(ApplicationResources.Instance.GetString("Core.Mobility.Errors.BreederLocalizationUnknown", pcLivestock.RegisterNo));

                                        // Gérer le reproducteur sans localisation
                                        livestock.BreederLocalizationId = null;
                                        livestock.BreederLocalizationUpdate = false;
                                    }
                                    else
                                    {
                                        // Identifier les localisations de la place 1
                                        if (mobileBreederLocalization.PlaceNumber == 1)
                                        {
                                            // Place-1 localizations are listed separately and are
                                            // also put in the map below.
                                            futureLocatedBreederLocalizationIds.Add(mobileBreederLocalization.Id);
                                        }

                                        // Création ou remplacement d'une localisation
                                        livestockBreederLocalizationIds.Add(livestock.Id, livestock.BreederLocalizationId);
                                    }
                                }
                                else
                                {
                                    // On alimente le dico avec la valeur de la localisation même si la valeur est null
                                    livestockBreederLocalizationIds.Add(livestock.Id, livestock.BreederLocalizationId);
                                }
                            }

                            // Vérifier la validité du nombre de tétines des livestocks (si renseigné depuis le mobile)
                            // On ne prend en compte que les renseignements de tétines qui ont été renseignés sur le mobile
                            if (livestock.BreederTeatsUpdate && livestock.TeatsNumber.HasValue)
                            {
                                // The range is inclusive. Example: with a minimum of 12 and a
                                // maximum of 16, counts of 11 and 17 are reported, while 12 and 16
                                // are kept.
                                if(livestock.TeatsNumber < breedingLimitPreference.TattooingTeatsNumberMin || livestock.TeatsNumber > breedingLimitPreference.TattooingTeatsNumberMax)
                                {
                                    pcLivestock = livestocks.FirstOrDefault((item) =>
                                    {
                                        return GuidHelper.IsEqual(item.ProductionUnitId, livestock.ProductionUnitId) && GuidHelper.IsEqual(item.Id, livestock.Id);
                                    });

                                    if (pcLivestock == null)
                                    {
                                        // A sow with an out-of-range count that was not loaded
                                        // gets no message.
                                        continue;
                                    }

                                    // Only the teat update is dropped and reported. The sow's
                                    // other uploaded data, including its localization update, are
                                    // kept.
                                    comment.AppendLine(ApplicationResources.Instance.GetString("Core.Mobility.Errors.BreederTeatsNumberInvalid", pcLivestock.RegisterNo, breedingLimitPreference.TattooingTeatsNumberMin, breedingLimitPreference.TattooingTeatsNumberMax));
                                    // Gérer le reproducteur sans renseignements de tétines
                                    livestock.BreederTeatsUpdate = false;
                                }
                            }
                        }
                    }

                    // Everything collected above goes to SaveBreeding in one call. It runs once
                    // the main checks were reached, even if the remark or mortality checks merged
                    // errors into br.
                    br.Merge(SaveBreeding(domainId, productionUnitId, smProductionUnitData, smUpdatedBreedingEventIds, breedingInsertedIds, breedingPigletMortalityUpdatedIds, breedingPigletRemarkUpdatedIds, breedingPigletEventRemarkUpdatedIds, features, livestockBreederLocalizationIds, futureLocatedBreederLocalizationIds, lactationPeriods));

                    #endregion Vérification des données mobiles
                }
                // The comment is captured here, before the health and genetic steps. Those steps
                // get the report itself and handle their own messages.
                treatmentReport.Comment = comment.ToString().ToCharArray();

                #region Health

                if (br.IsSuccess)
                {
                    // A new PreferenceService loads the health preferences of this unit. The
                    // health rule is then built from them and from the specification preferences.
                    BusinessResult<PreferenceHealthProductionUnit> preferenceHealthProductionUnitValue = new PreferenceService().LoadPreferenceHealthProductionUnit(specificationId, productionUnitId);
                    br.Merge(preferenceHealthProductionUnitValue);

                    if (br.IsSuccess)
                    {
                        // Générer les données MobileHealthRule
                        MobileHealthRule mobileHealthRule = GenerateMobileHealthRule(productionUnitId, preferenceHealthProductionUnitValue.Value, specificationPreference);

                        // CheckHealth receives the loaded sows, the maximum piglet weaning age,
                        // which is 0 when not set, the report and longToday.
                        br.Merge(CheckHealth(domainId, farmId, productionUnitId, smProductionUnitData, mobileHealthRule, livestocks, breedingLimitPreference.WeaningPigletsAgeMax.GetValueOrDefault(), treatmentReport, longToday));
                    }
                }

                if (!smProductionUnitData.BreedingHealthTreatments.IsNullOrEmpty())
                {
                    // The save runs whenever treatments were sent, even if br has already failed
                    // at this point.
                    br.Merge(SaveHealth(domainId, productionUnitId, smProductionUnitData));
                }

                #endregion Health

                #region Genetic

                if (br.IsSuccess)
                {
                    // CheckGenetic gets the production unit, the farm, the breeding limits, both
                    // input preference sets and the report.
                    br.Merge(CheckGenetic(domainId, smProductionUnitData, farmId, productionUnit, breedingLimitPreference, inputFarmPreference, inputProductionUnitPreference, treatmentReport));
                }

                if (!smProductionUnitData.Tattooings.IsNullOrEmpty())
                {
                    // Like the health save, this runs whenever tattooings were sent, whatever br
                    // says at this point.
                    br.Merge(SaveGenetic(domainId, smProductionUnitData));
                }
                #endregion Genetic

                // The session is completed only on success. Breeding, health and genetic saves
                // share it.
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            // The report is sent after the session is closed, whatever the outcome, so rejected
            // entries are still reported.
            TreatmentReportService treatmentReportService = new TreatmentReportService();
            TreatmentReportParameters treatmentReportParameters = new TreatmentReportParameters();
            treatmentReportParameters.TreatmentReports = new List<TreatmentReport>() { treatmentReport };
            // The response is disposed right after its result is read. Merging that result means a
            // failure to store the report is also returned on br.
            using (StreamResponse streamResponse = treatmentReportService.CompleteComments(treatmentReportParameters))
            {
                br.Merge(streamResponse.Br);
            }

            // The returned result holds everything merged above. Events that were rejected with
            // only a comment line do not show on it.
            return br;
        }
        #endregion Private methods
    }
}
