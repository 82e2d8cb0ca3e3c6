/*
 * Builds the batch, remark and remark-list-value lists sent to mobile devices for a set of
 * production units. LoadBatches loads each unit's batches and works out, from the livestock's last
 * events and the unit's breeding rules, the earliest upcoming covering, farrowing and weaning
 * dates. It keeps only batches whose allowed windows still reach those dates, then adds batches
 * that breeding events refer to, with their date windows cleared. LoadRemarks and
 * LoadRemarkListValues query MobileSyncDal once for all units and hand a copy of each returned row
 * to every local unit mapped to that row's external unit. Each method returns a BusinessResult
 * whose Value list is empty or partial when a load fails.
 */
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Mobility.SendToMobile;
using Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding;
using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik.Porc.Core.Mobility
{
    public partial class MobileSyncService : ServiceBase, IExternalMobileSyncServiceV1
    {
        #region Private Methods

        /// <summary>
        /// The two preference dictionaries must hold an entry for every production unit id in
        /// productionUnitData, because they are read with the indexer, which throws
        /// KeyNotFoundException on a missing key. DateTime.MaxValue stands for "no date found"
        /// throughout. A batch is kept when at least one of covering, farrowing or weaning has no
        /// limit or has an allowed maximum date that reaches the limit. A unit where no livestock
        /// matches a rule therefore keeps all its batches.
        /// </summary>
        private static BusinessResult<List<MobileBatch>> LoadBatches(int specificationId, MobileProductionUnitData productionUnitData, Dictionary<Guid, PreferenceBatchesManagement> preferenceBatchesManagements, Dictionary<Guid, PreferenceAverageValue> preferenceAverageValues, PreferenceLimit preferenceLimit, DateTime today)
        {
            BusinessResult<List<MobileBatch>> result = new BusinessResult<List<MobileBatch>>();
            // Value starts as an empty list, so callers get a list even when the first unit's load
            // fails.
            result.Value = new List<MobileBatch>();
            
            //On récupère le lot pour chaque événement
            List<Guid> batchIds = productionUnitData.BreedingEvents.Where(item => item.BatchId.HasValue).Select(item => item.BatchId.Value).Distinct().ToList();
            // batchIds is gathered once from every breeding event, whatever its unit, and is
            // checked at the end of each unit's pass.
            foreach (MobileProductionUnit productionUnit in productionUnitData.ProductionUnits)
            {
                Guid productionUnitId = productionUnit.Id;
                var batchesResult = LoadMobileBatches(specificationId, productionUnitId, preferenceBatchesManagements[productionUnitId].BatchesManagementMode, preferenceAverageValues[productionUnitId]);
                result.Merge(batchesResult);
                // After the merge, a failed load stops the loop. Batches already added for earlier
                // units stay in result.Value.
                if (!result.IsSuccess)
                    break;

                // Because && binds tighter than ||, this keeps the unit's rules whose next event
                // is a covering, a farrowing, or a weaning whose nature is WeaningPiglets or
                // WeaningLitter.
                List<MobileBreedingEventRule> breederRules = productionUnitData.BreedingEventRules.Where(item => item.ProductionUnitId.IsEqual(productionUnitId) 
                    && (item.NextEventKind == EnumHelper.GetDataValue(BreedingEventKind.Covering)
                    || item.NextEventKind == EnumHelper.GetDataValue(BreedingEventKind.Farrowing)
                    || item.NextEventKind == EnumHelper.GetDataValue(BreedingEventKind.Weaning) && (item.NextEventNature == EnumHelper.GetDataValue(BreedingEventNature.WeaningPiglets)
                                                                                                 || item.NextEventNature == EnumHelper.GetDataValue(BreedingEventNature.WeaningLitter)))).ToList();
                // The first covering, farrowing and weaning rule of the unit is taken. Their
                // IntervalReferenceMin values are the day offsets from the last covering or
                // farrowing used in the searches below.
                MobileCoveringRule coveringRule = productionUnitData.CoveringRules.FirstOrDefault(item => item.ProductionUnitId.IsEqual(productionUnitId));
                MobileFarrowingRule farrowingRule = productionUnitData.FarrowingRules.FirstOrDefault(item => item.ProductionUnitId.IsEqual(productionUnitId));
                MobileWeaningRule weaningRule = productionUnitData.WeaningRules.FirstOrDefault(item => item.ProductionUnitId.IsEqual(productionUnitId));

                //Définition des dates min pour la mise bas, et de ce fait de la saillie. Sinon la date max. Idem pour la mise bas
                DateTime coveringDateMin = DateTime.MaxValue;
                DateTime farrowingDateMin = DateTime.MaxValue;
                DateTime weaningDateMin = DateTime.MaxValue;
                // Each livestock can lower any of the three minimums. A rule matches only when its
                // event-based date, and any reference-based date it checks, falls on or before
                // today plus the rule's DDayControl, so the minimums cover events due within that
                // look-ahead.
                foreach (MobileLivestock livestock in productionUnitData.Livestocks)
                {
                    //Détermination du min entre les dates possibles de prochaine saillie
                    MobileBreedingEventRule breederRule = breederRules.FirstOrDefault(item => item.PhysiologicalStage == livestock.PhysiologicalStage
                        && item.EventKind == livestock.LastEventKind && item.EventNature == livestock.LastEventNature
                        && item.NextEventKind == EnumHelper.GetDataValue(BreedingEventKind.Covering)
                        && livestock.LastEventDate.AddDays(item.IntervalLastEventMin).IsLessThanOrEqualTo(today.AddDays(item.DDayControl))
                        && (string.IsNullOrWhiteSpace(item.ReferenceKindControl) || !livestock.LastCoveringDate.HasValue
                                || livestock.LastCoveringDate.Value.AddDays(coveringRule.IntervalReferenceMin).IsLessThanOrEqualTo(today.AddDays(item.DDayControl)))
                    );
                    if (breederRule != null)
                    {
                        // The candidate is the later of two dates. The first is the last event
                        // plus IntervalLastEventMin. The second is the last covering plus the
                        // covering rule's IntervalReferenceMin, used only when reference control
                        // is set and a last covering exists; otherwise MinValue drops that term.
                        // Example: a last event on day 0 with IntervalLastEventMin 5 gives day 5,
                        // and a last covering on day -10 with IntervalReferenceMin 18 gives day 8,
                        // so the candidate is day 8.
                        DateTime coveringDate1 = livestock.LastEventDate.AddDays(breederRule.IntervalLastEventMin);
                        DateTime coveringDate2 = string.IsNullOrWhiteSpace(breederRule.ReferenceKindControl) || !livestock.LastCoveringDate.HasValue ? DateTime.MinValue : livestock.LastCoveringDate.Value.AddDays(coveringRule.IntervalReferenceMin);
                        DateTime coveringDate = coveringDate1.IsGreaterThan(coveringDate2) ? coveringDate1 : coveringDate2;
                        if (coveringDate.IsLessThan(coveringDateMin))
                            coveringDateMin = coveringDate;
                    }

                    //Détermination du min entre les dates possibles de prochaine mise bas
                    breederRule = breederRules.FirstOrDefault(item => item.PhysiologicalStage == livestock.PhysiologicalStage
                        && item.EventKind == livestock.LastEventKind && item.EventNature == livestock.LastEventNature
                        && item.NextEventKind == EnumHelper.GetDataValue(BreedingEventKind.Farrowing)
                        && livestock.LastEventDate.AddDays(item.IntervalLastEventMin).IsLessThanOrEqualTo(today.AddDays(item.DDayControl))
                        && livestock.LastCoveringDate.HasValue && livestock.LastCoveringDate.Value.AddDays(farrowingRule.IntervalReferenceMin).IsLessThanOrEqualTo(today.AddDays(item.DDayControl))
                    );
                    if (breederRule != null)
                    {
                        // The predicate required LastCoveringDate.HasValue, so a matching rule
                        // means .Value is present here. The candidate is again the later of the
                        // event-based date and the covering-based date.
                        DateTime farrowingDate1 = livestock.LastEventDate.AddDays(breederRule.IntervalLastEventMin);
                        DateTime farrowingDate2 = livestock.LastCoveringDate.Value.AddDays(farrowingRule.IntervalReferenceMin);
                        DateTime farrowingDate = farrowingDate1.IsGreaterThan(farrowingDate2) ? farrowingDate1 : farrowingDate2;
                        if (farrowingDate.IsLessThan(farrowingDateMin))
                            farrowingDateMin = farrowingDate;
                    }

                    //Détermination du min entre les dates max de sevrage
                    breederRule = breederRules.FirstOrDefault(item => item.PhysiologicalStage == livestock.PhysiologicalStage
                        && item.EventKind == livestock.LastEventKind && item.EventNature == livestock.LastEventNature
                        && item.NextEventKind == EnumHelper.GetDataValue(BreedingEventKind.Weaning) && item.NextEventNature == EnumHelper.GetDataValue(BreedingEventNature.WeaningPiglets)
                        && livestock.LastEventDate.AddDays(item.IntervalLastEventMin).IsLessThanOrEqualTo(today.AddDays(item.DDayControl))
                        && livestock.LastFarrowingDate.HasValue && livestock.LastFarrowingDate.Value.AddDays(weaningRule.IntervalReferenceMin).IsLessThanOrEqualTo(today.AddDays(item.DDayControl))
                    );
                    if (breederRule != null)
                    {
                        // Works like the farrowing case, measured from the last farrowing with the
                        // weaning rule's offset. This case and the WeaningLitter case below both
                        // lower the same weaningDateMin.
                        DateTime weaningDate1 = livestock.LastEventDate.AddDays(breederRule.IntervalLastEventMin);
                        DateTime weaningDate2 = livestock.LastFarrowingDate.Value.AddDays(weaningRule.IntervalReferenceMin);
                        DateTime weaningDate = weaningDate1.IsGreaterThan(weaningDate2) ? weaningDate1 : weaningDate2;
                        if (weaningDate.IsLessThan(weaningDateMin))
                            weaningDateMin = weaningDate;
                    }

                    //Détermination du min entre les dates de retour vide max
                    breederRule = breederRules.FirstOrDefault(item => item.PhysiologicalStage == livestock.PhysiologicalStage
                        && item.EventKind == livestock.LastEventKind && item.EventNature == livestock.LastEventNature
                        && item.NextEventKind == EnumHelper.GetDataValue(BreedingEventKind.Weaning) && item.NextEventNature == EnumHelper.GetDataValue(BreedingEventNature.WeaningLitter)
                        && livestock.LastEventDate.AddDays(item.IntervalLastEventMin).IsLessThanOrEqualTo(today.AddDays(item.DDayControl))
                    );
                    if (breederRule != null)
                    {
                        // The WeaningLitter rule has no reference date, so the event-based date
                        // alone is the candidate.
                        DateTime weaningDate1 = livestock.LastEventDate.AddDays(breederRule.IntervalLastEventMin);
                        if (weaningDate1.IsLessThan(weaningDateMin))
                            weaningDateMin = weaningDate1;
                    }
                }

                //Si aucune date de saillie calculée, on compte sur le nb de jours de date max de mise bas pour retirer la durée inverse de gestation
                if (coveringDateMin.IsEqualTo(DateTime.MaxValue) && !(farrowingDateMin.IsEqualTo(DateTime.MaxValue) && weaningDateMin.IsEqualTo(DateTime.MaxValue)))
                {
                    //En l'absence de mise bas on prend l'inverse du nb de jours d'âge max des porcelets
                    DateTime coveringReferenceDate = farrowingDateMin.IsEqualTo(DateTime.MaxValue) ? weaningDateMin.AddDays(-(preferenceLimit.WeaningPigletsAgeMax ?? 0)) : farrowingDateMin;

                    // Reached when no covering candidate exists but a farrowing or weaning one
                    // does. The covering limit is worked back from farrowingDateMin, or, if there
                    // is only a weaning date, from weaningDateMin minus WeaningPigletsAgeMax, and
                    // then CoveringFarrowingIntervalMax is subtracted; a null preference counts as
                    // 0 days. Example: weaning on day 30, age max 28 and interval max 116 give
                    // reference day 2 and limit day -114. The farrowing and weaning fallbacks that
                    // follow run after this one and can build on the derived date. If all three
                    // dates stay at MaxValue, none of them changes.
                    coveringDateMin = coveringReferenceDate.AddDays(-(preferenceLimit.CoveringFarrowingIntervalMax ?? 0)); //Date Limite Saillies
                }

                //Si aucune date de mise bas calculée, on compte sur le nb de jours de date min de saillie pour ajouter la durée de gestation
                if (farrowingDateMin.IsEqualTo(DateTime.MaxValue) && !coveringDateMin.IsEqualTo(DateTime.MaxValue))
                    farrowingDateMin = coveringDateMin.AddDays(preferenceLimit.CoveringFarrowingIntervalMin ?? 0); //Date Limite Mise Bas

                //Si aucune date de sevrage calculée, on compte sur le nb d'âge min des porcelets pour ajouter cet âge à la dernière date de mise bas
                if (weaningDateMin.IsEqualTo(DateTime.MaxValue) && !farrowingDateMin.IsEqualTo(DateTime.MaxValue))
                    weaningDateMin = farrowingDateMin.AddDays(BreederRule.WeaningPigletsAgeMin); //Date Limite Sevrage

                //On ramène les dates limites pour toutes les sources, et si aucun truie on ramène tout
                result.Value.AddRange(batchesResult.Value.Where(item => coveringDateMin.IsEqualTo(DateTime.MaxValue) || item.CoveringAllowedDateMax.IsGreaterThanOrEqualTo(coveringDateMin) || farrowingDateMin.IsEqualTo(DateTime.MaxValue) || item.FarrowingAllowedDateMax.IsGreaterThanOrEqualTo(farrowingDateMin)
                    || weaningDateMin.IsEqualTo(DateTime.MaxValue) || item.WeaningAllowedDateMax.IsGreaterThanOrEqualTo(weaningDateMin)));

                //On force le cas des événements de la période en cours pour les lots inactifs
                if (!batchIds.IsNullOrEmpty())
                {
                    // Batches used by breeding events are sent even when the date filter dropped
                    // them. The Any check runs against result.Value, which already holds earlier
                    // units' batches, so an id already present is not added again. An id is added
                    // only when it is found among this unit's loaded batches.
                    foreach (Guid batchId in batchIds)
                    {
                        if (!result.Value.Any(item => item.Id.IsEqual(batchId)))
                        {
                            MobileBatch batch = batchesResult.Value.FirstOrDefault(item => item.Id.IsEqual(batchId));
                            if (batch != null)
                            {
                                // All twelve allowed and expected bounds are cleared on the batch
                                // object taken from batchesResult, and that object is then added.
                                batch.CoveringAllowedDateMin = null;
                                batch.CoveringAllowedDateMax = null;
                                batch.CoveringExpectedDateMin = null;
                                batch.CoveringExpectedDateMax = null;
                                batch.FarrowingAllowedDateMin = null;
                                batch.FarrowingAllowedDateMax = null;
                                batch.FarrowingExpectedDateMin = null;
                                batch.FarrowingExpectedDateMax = null;
                                batch.WeaningAllowedDateMin = null;
                                batch.WeaningAllowedDateMax = null;
                                batch.WeaningExpectedDateMin = null;
                                batch.WeaningExpectedDateMax = null;
                                result.Value.Add(batch);
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// productionUnitIds maps each local production unit id to an external one. Only the values
        /// of usedRemarkIds are read. They are flattened and de-duplicated so that one DAL call
        /// serves every unit.
        /// </summary>
        private static BusinessResult<List<MobileRemark>> LoadRemarks(int domainId, Dictionary<Guid, Guid> productionUnitIds, Dictionary<Guid, List<Guid>> usedRemarkIds)
        {
            BusinessResult<List<MobileRemark>> result = new BusinessResult<List<MobileRemark>>();
            result.Value = new List<MobileRemark>();

            // Several local units can map to the same external unit, hence Distinct.
            List<Guid> externalProductionUnitIds = productionUnitIds.Values.Distinct().ToList();
            List<Guid> remarkIds = new List<Guid>();
            foreach (List<Guid> usedRemarks in usedRemarkIds.Values)
            {
                remarkIds.AddRange(usedRemarks);
            }
            remarkIds = remarkIds.Distinct().ToList();
            // The DAL result is read below as a dictionary keyed by external unit id.
            var remarkResult = MobileSyncDal.LoadMobileRemarks(domainId, externalProductionUnitIds, remarkIds, true);
            result.Merge(remarkResult);
            // On failure the method returns an empty Value list.
            if (result.IsSuccess)
            {
                foreach (Guid localPuId in productionUnitIds.Keys)
                {
                    Guid externalPuId = productionUnitIds[localPuId];
                    // A local unit whose external id has no entry, or an empty list, gets no
                    // remarks.
                    if (remarkResult.Value.ContainsKey(externalPuId) && !remarkResult.Value[externalPuId].IsNullOrEmpty())
                    {
                        List<MobileRemark> remarks = remarkResult.Value[externalPuId];
                        // Each code is left-padded with spaces to 10 characters before comparison,
                        // so '9' is compared as '         9' against '        10'. Codes longer
                        // than 10 characters are compared as they are.
                        remarks = remarks.OrderBy(item => item.Code.PadLeft(10)).ToList();

                        for (int i = 0; i < remarks.Count; i++)
                        {
                            // The DeepCopy result, not the loaded row, receives the local unit id.
                            // Sort is the row's position in the ordered list, starting at 0 for
                            // each local unit.
                            MobileRemark remark = remarks[i].DeepCopy();
                            remark.ProductionUnitId = localPuId;
                            remark.Sort = i;
                            result.Value.Add(remark);
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Unlike LoadRemarks, remarkIds goes to the DAL as given, without de-duplication, and rows
        /// keep the DAL's order with no Sort set. The result is still keyed by external unit id and
        /// handed out to each mapped local unit.
        /// </summary>
        private static BusinessResult<List<MobileRemarkListValue>> LoadRemarkListValues(int domainId, Dictionary<Guid, Guid> productionUnitIds, List<Guid> remarkIds)
        {
            BusinessResult<List<MobileRemarkListValue>> result = new BusinessResult<List<MobileRemarkListValue>>();
            result.Value = new List<MobileRemarkListValue>();

            var remarkListValueResult = MobileSyncDal.LoadMobileRemarkListValues(domainId, remarkIds);
            result.Merge(remarkListValueResult);
            // On failure the method returns an empty Value list.
            if (result.IsSuccess)
            {
                foreach (Guid localPuId in productionUnitIds.Keys)
                {
                    Guid externalPuId = productionUnitIds[localPuId];
                    if (remarkListValueResult.Value.ContainsKey(externalPuId) && !remarkListValueResult.Value[externalPuId].IsNullOrEmpty())
                    {
                        List<MobileRemarkListValue> remarkListValues = remarkListValueResult.Value[externalPuId];
                        for (int i = 0; i < remarkListValues.Count; i++)
                        {
                            // The DeepCopy result gets the local unit id. This runs once per local
                            // unit mapped to the external unit, so one loaded row can produce
                            // several entries.
                            MobileRemarkListValue remarkListValue = remarkListValues[i].DeepCopy();
                            remarkListValue.ProductionUnitId = localPuId;
                            result.Value.Add(remarkListValue);
                        }
                    }
                }
            }
            return result;
        }
        #endregion

    }
}
