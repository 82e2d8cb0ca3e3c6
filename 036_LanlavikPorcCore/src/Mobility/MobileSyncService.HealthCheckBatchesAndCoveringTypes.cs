/*
 * Checks health treatments received from a mobile device, loads batches for the mobile and copies
 * covering types to each unit, all as private static helpers on the mobile sync service.
 * CheckHealth loads the reference data the treatments point to, splits them into breeder and
 * piglet treatments, and loads presences, already stored treatment ids, lactation periods and
 * litter mortality values. It then checks each treatment, removes rejected ones from the incoming
 * data and appends a message for each rejection to the report comment. LoadMobileBatches turns a
 * weaned-by-timeframe batch schedule into mobile batches. LoadCoveringTypes loads covering types
 * per production unit and hands each caller key its own sorted copies. Each helper gathers results
 * with Merge, and every step after a load first tests IsSuccess.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO.Compression;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.Security.Authentication;
using System.Security.Cryptography;
using System.Text;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Breeding.PigletMortalityValues;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Health.Inputs.BreederHealthTreatments;
using Lanlavik.Porc.Core.Health.Inputs.PigletHealthTreatments;
using Lanlavik.Porc.Core.Mobility.Breeding;
using Lanlavik.Porc.Core.Mobility.Health;
using Lanlavik.Porc.Core.Mobility.ReceiveFromMobile;
using Lanlavik.Porc.Core.Mobility.ReceiveFromMobile.Breeding;
using Lanlavik.Porc.Core.Mobility.ReceiveFromMobile.Health;
using Lanlavik.Porc.Core.Mobility.SendToMobile;
using Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding;
using Lanlavik.Porc.Core.Mobility.SendToMobile.Health;
using Lanlavik.Progiciel.Data.Treatment;
using MobileProductionUnitData = Lanlavik.Porc.Core.Mobility.ReceiveFromMobile.MobileProductionUnitData;
using MobileLivestock = Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding.MobileLivestock;
using MobileBreedingHealthTreatment = Lanlavik.Porc.Core.Mobility.ReceiveFromMobile.Health.MobileBreedingHealthTreatment;

namespace Lanlavik.Porc.Core.Mobility
{
    /// <summary>
    ///  Used by mobile module.
    /// </summary>
    public partial class MobileSyncService : Lanlavik.ServiceModel.ServiceBase,
        IExternalMobileSyncServiceV1
    {
        /// <summary>
        /// Vérification des données des soins physiques ou naturels.
        /// </summary>
        /// <param name="smProductionUnitData">Données des soins.</param>
        /// <param name="healthRule">Paramètres pour le module SM.</param>
        /// <param name="livestocks">Animaux pour les soins animaux.</param>
        /// <param name="pigletsAgeMax">Age maximal pour un avorton.</param>
        /// <param name="report">Rapport de synchro</param>
        /// <param name="today">Date du jour forcé..</param>
        /// <returns>Résultat métier.</returns>
        private static BusinessResult CheckHealth(int domainId, Guid farmId, Guid productionUnitId,
            MobileProductionUnitData smProductionUnitData, SendToMobile.Health.MobileHealthRule healthRule,
            List<MobileLivestock> livestocks, int pigletsAgeMax, TreatmentReport report, DateTime today)
        {
            // Every data load and rule result is merged into ret, and each later block tests
            // ret.IsSuccess, so once one merge makes it unsuccessful the remaining loads and
            // checks are skipped.
            BusinessResult ret = new BusinessResult();
            var mobileTreatmentErrors = new StringBuilder();
            // The report's existing comment is kept as a prefix; rejection messages are appended
            // below it and the whole text is written back at the end.
            mobileTreatmentErrors.Append(report.Comment);

            // These lists are separate from smProductionUnitData.BreedingHealthTreatments, so
            // rejected items can be removed from that list while the checking loops still walk
            // these copies.
            List<MobileBreedingHealthTreatment> breederTreatments = new List<MobileBreedingHealthTreatment>();
            List<MobileBreedingHealthTreatment> pigletsTreatments = new List<MobileBreedingHealthTreatment>();

            List<Guid> breederTreatmentIds = new List<Guid>();
            List<Guid> pigletTreatmentIds = new List<Guid>();

            // Sets keep one entry per animal even when several treatments target the same
            // livestock, so each animal is queried once.
            HashSet<Guid> livestockIdsForBreeder = new HashSet<Guid>();
            HashSet<Guid> livestockIdsForPiglets = new HashSet<Guid>();

            // Filled with the ids already stored; they stay empty when no treatment of that kind
            // was received, so Contains returns false.
            HashSet<Guid> existingBreederTreatments = new HashSet<Guid>();
            HashSet<Guid> existingPigletTreatments = new HashSet<Guid>();

            // With no treatments nothing is loaded or checked, and only the report comment is
            // rewritten.
            if (!smProductionUnitData.BreedingHealthTreatments.IsNullOrEmpty())
            {
                // Dictionnaire des présences et gestations des animaux. pour la vérification d'eligibilité.
                Dictionary<Guid, List<BreederRangePresence>> breedersPresences = null;
                // Stays null unless piglet treatments exist and their lactation load succeeds; the
                // piglet loop then has no items or is skipped because ret is unsuccessful.
                Dictionary<Guid, List<LactationPeriod>> breedersLactationPeriods = null;
                // Starts empty rather than null so the piglet rule always receives a dictionary,
                // even when no lactation period yields an event id.
                Dictionary<Guid, List<PigletMortalityValue>> lactationPigletMortalities = new Dictionary<Guid, List<PigletMortalityValue>>();
                List<MobileVeterinaryThird> mobileVeterinaryThirds = new List<MobileVeterinaryThird>();
                List<MobileVeterinaryProduct> mobileVeterinaryProducts = new List<MobileVeterinaryProduct>();
                List<MobileHealthReason> mobileHealthReasons = new List<MobileHealthReason>();

                // Load veterinary thirds.
                var thirdIds = smProductionUnitData.BreedingHealthTreatments.Where(item => !item.PrescriberThirdId.IsNullOrEmpty()).Select(item => item.PrescriberThirdId.Value).Distinct().ToList();
                // The load is limited to this farm with a one-element list; the result is keyed by
                // farm, and if the farm key is absent the empty default list is kept.
                var btVeterinaryThirds = MobileSyncDal.LoadMobileVeterinaryThird(domainId, new List<Guid>() { farmId }, thirdIds);
                ret.Merge(btVeterinaryThirds);
                if (ret.IsSuccess)
                {
                    if (btVeterinaryThirds.Value.ContainsKey(farmId))
                        mobileVeterinaryThirds = btVeterinaryThirds.Value[farmId];

                    // No null filter here, since VeterinaryProductId is read directly from each
                    // treatment.
                    var productIds = smProductionUnitData.BreedingHealthTreatments.Select(item => item.VeterinaryProductId).Distinct().ToList();
                    var btVeterinaryProducts = MobileSyncDal.LoadMobileVeterinaryProducts(domainId, new List<Guid>() { farmId }, productIds);
                    ret.Merge(btVeterinaryProducts);
                    if (ret.IsSuccess)
                    {
                        if (btVeterinaryProducts.Value.ContainsKey(farmId))
                            mobileVeterinaryProducts = btVeterinaryProducts.Value[farmId];
                    }
                }
                if (ret.IsSuccess)
                {
                    // Health reasons are optional on a treatment, so only the ones present are
                    // loaded.
                    var healthReasons = smProductionUnitData.BreedingHealthTreatments.Where(item => !item.HealthReasonId.IsNullOrEmpty()).Select(item => item.HealthReasonId.Value).Distinct().ToList();
                    var btHealthReasons = MobileSyncDal.LoadMobileHealthReasons(domainId, new List<Guid>() { farmId }, healthReasons);
                    ret.Merge(btHealthReasons);
                    if (ret.IsSuccess)
                    {
                        if (btHealthReasons.Value.ContainsKey(farmId))
                            mobileHealthReasons = btHealthReasons.Value[farmId];
                    }
                }

                if (ret.IsSuccess)
                {
                    // Séparation des tables de soins adultes/porcelet
                    foreach (MobileBreedingHealthTreatment item in smProductionUnitData.BreedingHealthTreatments)
                    {
                        // A nature equal to the piglet constant marks a piglet treatment; any
                        // other value is handled as a breeder treatment.
                        if (item.TreatmentNature == Health.MobileHealthRule.MobilePigletTreatmentNature)
                        {
                            pigletsTreatments.Add(item);
                            pigletTreatmentIds.Add(item.Id);
                            if (!livestockIdsForPiglets.Contains(item.LivestockId))
                                livestockIdsForPiglets.Add(item.LivestockId);
                        }
                        else
                        {
                            breederTreatments.Add(item);
                            breederTreatmentIds.Add(item.Id);
                            if (!livestockIdsForBreeder.Contains(item.LivestockId))
                                livestockIdsForBreeder.Add(item.LivestockId);
                        }
                    }

                    // Chargement des présences des animaux.
                    BusinessResult<Dictionary<Guid, List<BreederRangePresence>>> brbrp =
                        BreederDAL.LoadBreedersPresences(domainId, livestockIdsForBreeder.ToList());
                    // The id list may be empty when every treatment is a piglet one; a successful
                    // result is still needed before the checks run.
                    ret.Merge(brbrp);
                    if (ret.IsSuccess)
                        breedersPresences = brbrp.Value;
                }

                // A treatment whose Id already exists in storage is rejected later as a duplicate.
                if (ret.IsSuccess && !breederTreatmentIds.IsNullOrEmpty())
                {
                    // Chargement des traitements déjà existants pour les animaux (contrainte d'unicité).
                    var existingBTResult = BreederHealthTreatmentDal.ExistBreederHealthTreatments(domainId, breederTreatmentIds);
                    ret.Merge(existingBTResult);
                    if (ret.IsSuccess)
                        existingBreederTreatments = existingBTResult.Value;
                }

                if (ret.IsSuccess && !pigletTreatmentIds.IsNullOrEmpty())
                {
                    // Chargement des traitements déjà existants pour les porcelets (contrainte d'unicité).
                    var existingPTResult = PigletHealthTreatmentDal.ExistPigletHealthTreatments(domainId, pigletTreatmentIds);
                    ret.Merge(existingPTResult);
                    if (ret.IsSuccess)
                        existingPigletTreatments = existingPTResult.Value;
                }

                if (ret.IsSuccess && !livestockIdsForPiglets.IsNullOrEmpty())
                {
                    // Chargement des périodes de lactation des truies
                    var periodResult = BreederDAL.LoadLactationPeriods(domainId, productionUnitId, livestockIdsForPiglets.ToList());
                    ret.Merge(periodResult);

                    if (ret.IsSuccess)
                    {
                        breedersLactationPeriods = periodResult.Value;
                        List<Guid> lactationTreatmentIds = new List<Guid>();

                        foreach (Guid pu in breedersLactationPeriods.Keys)
                        {
                            foreach (LactationPeriod period in breedersLactationPeriods[pu])
                            {
                                // Each period gives one event id for the mortality lookup: the
                                // start event when the period begins with a breeder entry,
                                // otherwise the end event if there is one. For example, a period
                                // started by entry event A gives A, a period ending with event E
                                // gives E, and an open period without an end gives nothing.
                                if (period.StartEventKind == BreedingEventKind.BreederEntry)
                                    lactationTreatmentIds.Add(period.StartEventId);
                                else if (period.EndEventId.HasValue)
                                    lactationTreatmentIds.Add(period.EndEventId.Value);
                            }
                        }

                        // Chargement des indicateurs de mortalité de laportée pour chaque période de lactation.
                        if (!lactationTreatmentIds.IsNullOrEmpty())
                        {
                            // Mortality values are keyed by the event ids collected above and
                            // passed whole to the piglet rule.
                            BusinessResult<Dictionary<Guid, List<PigletMortalityValue>>> btPigletMortalities =
                                PigletMortalityDal.LoadPigletMortalityValues(domainId, lactationTreatmentIds);
                            ret.Merge(btPigletMortalities);
                            if (ret.IsSuccess)
                                lactationPigletMortalities = btPigletMortalities.Value;
                        }

                    }
                }

                if (ret.IsSuccess)
                {
                    // Vérification pour les soins adultes
                    foreach (MobileBreedingHealthTreatment healthTreatment in breederTreatments)
                    {
                        // Each check sets useTreatment to false on failure, and the later checks
                        // are guarded by it so they stop at the first rejection.
                        bool useTreatment = true;

                        // opérations de vérifications sur la truie ou verrat (existance, doublon, eligibilité)
                        MobileLivestock livestock = livestocks.FirstOrDefault(item => item.ProductionUnitId.IsEqual(healthTreatment.ProductionUnitId) && item.Id.IsEqual(healthTreatment.LivestockId));
                        if (livestock == null)
                        {
                            mobileTreatmentErrors.AppendLine(ApplicationResources.Instance.GetString("Core.Mobility.Errors.HealthTreatmentBreederNotPresent", healthTreatment.TreatmentDate));
                            useTreatment = false;
                        }

                        // The useTreatment guard also keeps livestock.RegisterNo from being read
                        // when livestock is null.
                        if (useTreatment && existingBreederTreatments.Contains(healthTreatment.Id))
                        {
                            mobileTreatmentErrors.AppendLine(ApplicationResources.Instance.GetString("Core.Mobility.Errors.ExistHealthTreatmentBreederError", livestock.RegisterNo, healthTreatment.TreatmentDate));
                            useTreatment = false;
                        }

                        if (useTreatment)
                        {
                            List<BreederRangePresence> breedersPresence;
                            // The animal must have a presence record, and one for the treatment's
                            // production unit; missing either gives the same not-present message.
                            if (breedersPresences.TryGetValue(healthTreatment.LivestockId, out breedersPresence))
                            {
                                BreederRangePresence currentPresence = breedersPresence.FirstOrDefault(item => item.ProductionUnitId.IsEqual(healthTreatment.ProductionUnitId));
                                if (currentPresence != null)
                                {
                                    // The rule checks the treatment against the presence entry and
                                    // output dates and the loaded reference lists, and it appends
                                    // its own messages to mobileTreatmentErrors.
                                    BusinessResult<bool> btUseTreatment =
                                        Health.MobileHealthRule.CheckBreederHealthTreatment(healthTreatment, healthRule, livestock.RegisterNo, currentPresence.EntryDate,
                                        currentPresence.OutputDate, mobileVeterinaryThirds, mobileVeterinaryProducts, mobileHealthReasons, mobileTreatmentErrors, today);
                                    // If the rule result is unsuccessful, useTreatment keeps its
                                    // previous value and the failure is carried in ret.
                                    ret.Merge(btUseTreatment);
                                    if (ret.IsSuccess)
                                        useTreatment = btUseTreatment.Value;
                                }
                                else
                                {
                                    mobileTreatmentErrors.AppendLine(ApplicationResources.Instance.GetString("Core.Mobility.Errors.HealthTreatmentBreederNotPresent", healthTreatment.TreatmentDate));
                                    useTreatment = false;
                                }
                            }
                            else
                            {
                                mobileTreatmentErrors.AppendLine(ApplicationResources.Instance.GetString("Core.Mobility.Errors.HealthTreatmentBreederNotPresent", healthTreatment.TreatmentDate));
                                useTreatment = false;
                            }
                        }

                        // Rejected treatments are removed from smProductionUnitData, so only
                        // accepted ones remain in it after the checks.
                        if (!useTreatment)
                            smProductionUnitData.BreedingHealthTreatments.Remove(healthTreatment);
                    }

                    // Vérification pour les soins porcelets
                    foreach (MobileBreedingHealthTreatment healthTreatment in pigletsTreatments)
                    {
                        bool useTreatment = true;

                        // opérations de vérifications sur la truie ou verrat (existance, doublon, eligibilité)
                        MobileLivestock livestock = livestocks.FirstOrDefault(item => item.ProductionUnitId.IsEqual(healthTreatment.ProductionUnitId) && item.Id.IsEqual(healthTreatment.LivestockId));
                        if (livestock == null)
                        {
                            // Piglet treatments are keyed by the mother's livestock id, so a
                            // missing animal gives the same breeder-not-present message.
                            mobileTreatmentErrors.AppendLine(ApplicationResources.Instance.GetString("Core.Mobility.Errors.HealthTreatmentBreederNotPresent", healthTreatment.TreatmentDate));
                            useTreatment = false;
                        }

                        // The useTreatment guard keeps livestock.RegisterNo from being read when
                        // livestock is null.
                        if (useTreatment && existingPigletTreatments.Contains(healthTreatment.Id))
                        {
                            mobileTreatmentErrors.AppendLine(ApplicationResources.Instance.GetString("Core.Mobility.Errors.ExistHealthTreatmentPigletError", livestock.RegisterNo, healthTreatment.TreatmentDate));
                            useTreatment = false;
                        }

                        if (useTreatment)
                        {
                            List<LactationPeriod> lactationPeriods;
                            // An animal with no lactation periods gets an empty list, so the rule
                            // always receives a non-null list.
                            breedersLactationPeriods.TryGetValue(healthTreatment.LivestockId, out lactationPeriods);
                            if (lactationPeriods == null)
                                lactationPeriods = new List<LactationPeriod>();

                            // Unlike the breeder rule, this one uses lactation periods, litter
                            // mortalities and pigletsAgeMax instead of presence dates.
                            BusinessResult<bool> btUseTreatment =
                                Health.MobileHealthRule.CheckPigletHealthTreatment(healthTreatment, healthRule, livestock.RegisterNo, lactationPeriods,
                                lactationPigletMortalities, mobileVeterinaryThirds, mobileVeterinaryProducts, mobileHealthReasons, pigletsAgeMax,
                                mobileTreatmentErrors, today);
                            ret.Merge(btUseTreatment);
                            if (ret.IsSuccess)
                                useTreatment = btUseTreatment.Value;
                        }

                        if (!useTreatment)
                            smProductionUnitData.BreedingHealthTreatments.Remove(healthTreatment);
                    }
                }
            }

            // Written back even when ret failed, so messages gathered before the failure are kept.
            report.Comment = mobileTreatmentErrors.ToString().ToCharArray();

            return ret;
        }

        /// <summary>
        /// Charge les bandes des mères non sevrées d'une exploitation.
        /// </summary>
        /// <param name="specificationId">Id de la spécification de l'exploitation.</param>
        /// <param name="productionUnitId">Id de l'unité de production.</param>
        /// <param name="batchesManagementMode">Mode de gestion des bandes.</param>
        /// <param name="prefAverageValue">Préférence valeur moyenne pour le poids des truies/porcelets.</param>
        /// <returns>Résultat contenant les bandes.</returns>
        private static BusinessResult<List<MobileBatch>> LoadMobileBatches(int specificationId, Guid productionUnitId, BatchesManagementMode batchesManagementMode, PreferenceAverageValue prefAverageValue)
        {
            // Value starts as an empty list, so the result holds no batches when the schedule load
            // fails or has none.
            BusinessResult<List<MobileBatch>> ret = new BusinessResult<List<MobileBatch>>() { Value = new List<MobileBatch>() };

            // Only the weaned-by-timeframe part of the schedule is requested.
            var batchSchedule = new BatchService().LoadBatchSchedule(specificationId, productionUnitId, BatchPart.WeanedByTimeframe);
            ret.Merge(batchSchedule);

            // Conversion runs only when the schedule loaded and contains batches.
            if (ret.IsSuccess && !batchSchedule.Value.Batches.IsNullOrEmpty())
            {
                ret.Value.AddRange(MobileBatchRule.CalculateWeanedMobileBatches(productionUnitId, batchesManagementMode, batchSchedule.Value, prefAverageValue));
            }

            return ret;
        }

        /// <summary>
        /// Charge les types de couverture des mises bas déclarées en partagé.
        /// </summary>
        private static BusinessResult<List<MobileCoveringType>> LoadCoveringTypes(int domainId, System.Collections.Generic.Dictionary<Guid, Guid> productionUnitIds,
            Dictionary<Guid, List<Guid>> usedCoveringTypesIds)
        {
            // productionUnitIds maps each caller key to a production unit id, and several keys may
            // share one unit.
            BusinessResult<List<MobileCoveringType>> ret = new BusinessResult<List<MobileCoveringType>>();
            ret.Value = new List<MobileCoveringType>();
            // Distinct unit ids are queried once, even when several keys point to the same unit.
            var listIds = productionUnitIds.Values.Distinct().ToList();
            List<Guid> ids = new List<Guid>();

            // Used covering type ids from every entry are flattened into one list, and Distinct
            // removes repeats.
            foreach (var listId in usedCoveringTypesIds.Values)
            {
                ids.AddRange(listId);
            }
            ids = ids.Distinct().ToList();

            BusinessResult<Dictionary<Guid, List<MobileCoveringType>>> btMobileCoveringTypes = MobileSyncDal.LoadMobileCoveringTypes(domainId, listIds, ids, true);
            ret.Merge(btMobileCoveringTypes);

            if (ret.IsSuccess)
            {
                foreach (Guid key in productionUnitIds.Keys)
                {
                    Guid puId = productionUnitIds[key];
                    // Units with no entry or an empty list add nothing for their key.
                    if (btMobileCoveringTypes.Value.ContainsKey(puId) && !btMobileCoveringTypes.Value[puId].IsNullOrEmpty())
                    {
                        var curMobileCoveringTypes = btMobileCoveringTypes.Value[puId];
                        // Left padding to width 10 right-aligns the codes, so shorter codes sort
                        // first. For example, "2" becomes nine spaces then 2 and "10" becomes
                        // eight spaces then 10, so "2" comes before "10". Codes of ten or more
                        // characters are left as they are.
                        curMobileCoveringTypes = curMobileCoveringTypes.OrderBy(item => item.Code.PadLeft(10)).ToList();
                        for (int i = 0; i < curMobileCoveringTypes.Count; i++)
                        {
                            // Each key gets its own copy, so setting ProductionUnitId and Sort
                            // does not change the loaded item shared by keys of the same unit.
                            MobileCoveringType curMobileCoveringType = curMobileCoveringTypes[i].DeepCopy();
                            curMobileCoveringType.ProductionUnitId = key;
                            // Sort is the position after ordering and starts at 0 again for each
                            // key.
                            curMobileCoveringType.Sort = i;
                            ret.Value.Add(curMobileCoveringType);
                        }
                    }
                }
            }

            return ret;
        }
    }
}
