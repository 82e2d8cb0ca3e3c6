/*
 * Computes a return analysis of sow coverings in two stages, then turns the results into labels
 * and chart points. CalculationCoveringAnalysisDetails reads the breeding events in one pass. It
 * opens a CoveringAnalysisDetail for each covering that matches the filter, and it closes that
 * detail when a later event settles the outcome: another covering, a farrowing, an abortion, an
 * output, the next sow, or the end of the list. CalculationCoveringAnalysisResults counts those
 * details into integer tables with one column per parity class, then derives counts, percentages,
 * averages and ratios from them. The label and chart methods read those results back and name each
 * class from the same group bounds that GetIntervalId uses. CheckFilter collects the filter errors
 * that would leave the period or the production units undefined.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.AdvancedFilter;
using Lanlavik.Data.Expressions;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Results;
using Lanlavik.Porc.Core.Breeding.Results;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Breeding;

namespace Lanlavik.Porc.Core.Breeding.Results.ReturnAnalyses
{
    /// <summary>
    /// Règles pour l'analyse de retour
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1505:AvoidUnmaintainableCode", Justification = "Code générer automatiquement par PORC POWER v1.1")]
    public static class ReturnAnalysisRule
    {
#region Méthodes Publiques  

        #region Règles métier

        /// <summary>
        /// Obtention du détail de l'analyse de retour
        /// </summary>
        /// <param name="events">Liste des evenements à traiter</param>
        /// <param name="filter">Filtre de l'analyse</param>
        /// <param name="isAllEventsCovering">Tous les événements sont des chaleurs</param>
        /// <param name="preferenceLimit">Préférences</param>
        /// <param name="coveringRemarkValues">Valeurs des remarques de chaleurs</param>
        /// <param name="today">Date du jour</param>
        /// <param name="remarks">Remarkss utilisées dans le filtre</param>
        /// <returns>Liste des detail remontant de l'analyse de retour</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1505:AvoidUnmaintainableCode", Justification = "Code déjà existant a ne pas impacter")]
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1809:AvoidExcessiveLocals", Justification = "Code généré automatiquement par PORC POWER (note 85/100)")]
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Code généré automatiquement par PORC POWER (note 85/100)")]
        public static BusinessResult<List<CoveringAnalysisDetail>> CalculationCoveringAnalysisDetails(DateTime today, List<SowCareerResultBreedingEvent> events, FilterReturnAnalysis filter, bool isAllEventsCovering, PreferenceLimit preferenceLimit, Dictionary<Guid, RemarkValues> coveringRemarkValues, List<Remark> remarks = null)
        {
            // The three arguments are dereferenced without further checks below, so they are
            // rejected up front. The optional remarks list is not checked here, but it is read
            // whenever filter.Remarks is not empty.
            if (filter == null)
            {
                throw new ArgumentNullException("filter");
            }

            if (preferenceLimit == null)
            {
                throw new ArgumentNullException("preferenceLimit");
            }

            if (events == null)
            {
                throw new ArgumentNullException("events");
            }


            // Value starts as an empty list, so a run in which no covering qualifies returns an
            // empty list rather than null.
            BusinessResult<List<CoveringAnalysisDetail>> result = new BusinessResult<List<CoveringAnalysisDetail>>();
            result.Value = new List<CoveringAnalysisDetail>();

            // Every remark test in this method reuses this one RemarkValues instance. It holds one
            // entry per remark, all with a null Value. Before each predicate call the code copies
            // one covering's remark values into it, and afterwards it resets them to null. The
            // next covering therefore never sees leftover values from the previous one.
            RemarkValues filterRemarkValues = new RemarkValues()
            {
                ConceptKind = RemarkConceptKind.Covering,
                SubConceptKind = RemarkSubConceptKind.Covering
            };

            // The predicate stays null when the filter has no remark criteria. Each use below is
            // guarded by filter.Remarks.IsNullOrEmpty() first, so it is only called once it has
            // been built.
            Predicate<RemarkValues> remarkValuesFilter = null;

            if (!filter.Remarks.IsNullOrEmpty())
            {
                // The remark criteria are first passed to RemarkValueRule.UpdateRemarkFilters
                // together with the remark definitions. The predicate is then compiled from them
                // over fields taken from the same remarks, grouped under a localized chapter name.
                // The predicate is compiled once here and evaluated many times in the loop.
                RemarkValueRule.UpdateRemarkFilters(filter.Remarks, remarks);

                remarkValuesFilter = ExpressionManager.GetPredicate<RemarkValues>(ExpressionHelper.BuildExpression(filter.Remarks, RemarkValueRule.GetFilterFields(remarks, ApplicationResources.Instance.GetString("Core.Breeding.Results.Controls.SowFilterResultControl.FilterRemarkChapterName"))));

                // There is one slot per remark definition, keyed by RemarkId. The copy loops below
                // find each slot with First(...). That call throws if a covering carries a
                // RemarkId that is not among these remarks.
                filterRemarkValues.Values = remarks.Select(item => new RemarkValue() { RemarkId = item.Id, ValueKind = item.Kind, Value = null }).ToList();
            }

            // A missing preference becomes 0. With 0 as the pregnancy minimum, any covering on or
            // before the reference date passes the days test. With 0 as the covering–farrowing
            // maximum, an output more than 0 days after the covering counts as overdue.
            int coveringFarrowingIntervalMax = preferenceLimit.CoveringFarrowingIntervalMax.GetValueOrDefault();
            int numberOfDaysToSowConsideredPregnantMin = preferenceLimit.NumberOfDaysToSowConsideredPregnantMin.GetValueOrDefault();

            // These locals only carry the values about to be copied onto detailCovering. Each
            // closing branch assigns them and then writes them to the detail, so they hold nothing
            // between events that a later step depends on.
            int qualifiedCovering = 0;
            int? fertilizingCovering = 0;
            // These are used only by the Output case. That case first gathers its chosen next
            // event here and then writes all three to the detail in one place.
            BreedingEventKind? nextEventKind = null;
            BreedingEventNature? nextEventNature = null;
            DateTime? nextEventDate = null;

            // This is per-sow history. breederSave is the BreederId of the last processed event.
            // The savePreviouse fields hold the last non-entry, non-output event, and the
            // beforePreviouse fields hold the one before it. The last weaning and farrowing dates
            // feed the weaning-to-first-covering interval. All of these are cleared only when the
            // sow changes.
            Guid? breederSave = null;
            BreedingEventKind? savePreviouseEventKind = null;
            BreedingEventNature? savePreviouseEventNature = null;
            DateTime? savePreviouseEventDate = null;
            int? savePreviouseEventParity = null;
            DateTime? lastWeaningOrFarrowingDate = null;
            BreedingEventKind? beforePreviouseEventKind = null;
            BreedingEventNature? beforePreviouseEventNature = null;
            DateTime? beforePreviouseEventDate = null;
            DateTime? lastWeaningDate = null;
            DateTime? lastFarrowingDateBeforeCovering = null;
            DateTime? lastFarrowingDate = null;
            int? lastFarrowingParity = null;

            // isLastCoveringQualified means the most recent covering produced a detail whose
            // outcome is still open. Every closing event tests this flag, and only while it is
            // true do they write onto detailCovering.
            bool isLastCoveringQualified = false;
            bool isCoveringOnCovering = false;
            bool isCoveringInPeriod = false;

            // This is per-chain state for the run of consecutive coverings within one parity. coNo
            // is the rank of the covering in the chain, firstDateCovering is the date of its first
            // covering, and dateInterval lists the day gaps between consecutive coverings.
            int coNo = 0;
            DateTime? firstDateCovering = null;
            string dateInterval = "";

            // This is a snapshot of the covering before the current one. It is taken at the end of
            // the Covering case, so while a new covering is processed it still describes the
            // previous covering. It is used both for the covering-on-covering test and for the
            // Previous fields of the new detail.
            DateTime? previousCoveringDate = null;
            Guid? previousCoveringId = null;
            int? previousCoveringNo = null;
            Guid? previousCoveringProductionUnitId = null;
            BreedingEventNature? previousCoveringNature = null;
            Guid? previousCoveringBatchId = null;
            Guid? previousCoveringTypeId = null;
            DayMoment? previousCoveringMoment = null;
            Guid? previousCoveringOperatorThirdId = null;
            Guid? previousCoveringLocalizationId = null;
            Guid? previousCoveringBoarId1 = null;
            Guid? previousCoveringBoarId2 = null;
            Guid? previousCoveringBoarId3 = null;
            Guid? previousCoveringBoarId4 = null;
            RemarkValues previousCoveringRemarkValues = null;

            // Enregistres des détails de chaleurs calculés
            CoveringAnalysisDetail detailCovering = null;

            // Pour chaque événements traités
            for (var i = 0; i < events.Count; i++)
            {
                // Events of one sow are handled as one consecutive run. Each change of BreederId
                // closes the open detail and wipes the history, so the list is read as grouped by
                // sow, with each sow's events in order.
                SowCareerResultBreedingEvent evt = events[i];

                // Transfer outputs and transfer entries are skipped before any state is touched.
                // They neither close a covering nor update breederSave, nor do they enter the
                // event history.
                if (evt.Kind == BreedingEventKind.Output && evt.Nature == BreedingEventNature.OutputTransfer)
                {
                    continue;
                }

                if (evt.Kind == BreedingEventKind.Entry && evt.Nature == BreedingEventNature.EntryTransfer)
                {
                    continue;
                }

                // A reset happens on a new sow, or on a parity above the last recorded one for the
                // same sow. When savePreviouseEventParity is null, the lifted less-than comparison
                // is false, so only a sow change triggers the reset. A parity increase alone
                // clears the covering chain but keeps the weaning and farrowing history.
                if (!GuidHelper.IsEqual(breederSave, evt.BreederId) || savePreviouseEventParity < evt.Parity)
                {
                    // changement de truie
                    if (!GuidHelper.IsEqual(breederSave, evt.BreederId))
                    {
                        // This settles the last open detail of the previous sow from its final
                        // recorded event, before the history is cleared. The same rules appear
                        // again after the loop for the last sow in the list.
                        if (isLastCoveringQualified)
                        {
                            // A terminal disease as the last event makes the covering qualified
                            // but not fertilizing. The reported next event is the negative
                            // diagnosis just before the disease, when there is one; otherwise it
                            // is the disease itself.
                            if (savePreviouseEventKind == BreedingEventKind.TerminalDisease)
                            {
                                qualifiedCovering = 1;
                                fertilizingCovering = 0;
                                detailCovering.QualifiedCovering = qualifiedCovering;
                                detailCovering.FertilizingCovering = fertilizingCovering;

                                if (beforePreviouseEventKind == BreedingEventKind.PregnancyDiagnosis && beforePreviouseEventNature == BreedingEventNature.NegativeDiagnosis)
                                {
                                    detailCovering.NextEventKind = beforePreviouseEventKind;
                                    detailCovering.NextEventNature = beforePreviouseEventNature;
                                    detailCovering.NextEventDate = beforePreviouseEventDate;
                                }
                                else
                                {
                                    detailCovering.NextEventKind = savePreviouseEventKind;
                                    detailCovering.NextEventNature = savePreviouseEventNature;
                                    detailCovering.NextEventDate = savePreviouseEventDate;
                                }
                            }

                            // A negative pregnancy diagnosis as the last event gives qualified 1,
                            // fertilizing 0, and that diagnosis becomes the next event.
                            if (savePreviouseEventKind == BreedingEventKind.PregnancyDiagnosis && savePreviouseEventNature == BreedingEventNature.NegativeDiagnosis)
                            {
                                qualifiedCovering = 1;
                                fertilizingCovering = 0;
                                detailCovering.QualifiedCovering = qualifiedCovering;
                                detailCovering.FertilizingCovering = fertilizingCovering;
                                detailCovering.NextEventKind = savePreviouseEventKind;
                                detailCovering.NextEventNature = savePreviouseEventNature;
                                detailCovering.NextEventDate = savePreviouseEventDate;
                            }

                            // A positive diagnosis as the last event gives qualified 1,
                            // fertilizing 1, with that diagnosis as the next event.
                            if (savePreviouseEventKind == BreedingEventKind.PregnancyDiagnosis && savePreviouseEventNature == BreedingEventNature.PositiveDiagnosis)
                            {
                                qualifiedCovering = 1;
                                fertilizingCovering = 1;
                                detailCovering.QualifiedCovering = qualifiedCovering;
                                detailCovering.FertilizingCovering = fertilizingCovering;
                                detailCovering.NextEventKind = savePreviouseEventKind;
                                detailCovering.NextEventNature = savePreviouseEventNature;
                                detailCovering.NextEventDate = savePreviouseEventDate;
                            }

                            // The covering was followed by nothing conclusive, either no later
                            // event or only a doubtful diagnosis. The covering's age at today
                            // decides the outcome. For example, with a minimum of 35 days, a
                            // covering 40 days before today becomes qualified and fertilizing,
                            // while one 20 days before stays unqualified. No next event is set in
                            // either case.
                            if (savePreviouseEventKind == BreedingEventKind.Covering ||
                                (savePreviouseEventKind == BreedingEventKind.PregnancyDiagnosis && savePreviouseEventNature == BreedingEventNature.DoubtfulDiagnosis))
                            {
                                if (today.Subtract(previousCoveringDate.Value).Days >= numberOfDaysToSowConsideredPregnantMin)
                                {
                                    qualifiedCovering = 1;
                                    fertilizingCovering = 1;
                                    detailCovering.QualifiedCovering = qualifiedCovering;
                                    detailCovering.FertilizingCovering = fertilizingCovering;
                                }
                                else
                                {
                                    // Only QualifiedCovering is written here. The detail's
                                    // FertilizingCovering keeps its current value, which is null
                                    // from creation on this path.
                                    qualifiedCovering = 0;
                                    fertilizingCovering = 0;
                                    detailCovering.QualifiedCovering = qualifiedCovering;
                                }
                            }
                        }

                        // These are the only places where the per-sow history is cleared. A new
                        // parity of the same sow keeps it, so a farrowing or weaning from the
                        // previous parity can still date the next covering chain.
                        savePreviouseEventKind = null;
                        savePreviouseEventNature = null;
                        savePreviouseEventDate = null;
                        savePreviouseEventParity = null;
                        lastWeaningOrFarrowingDate = null;
                        beforePreviouseEventKind = null;
                        beforePreviouseEventNature = null;
                        beforePreviouseEventDate = null;
                        lastWeaningDate = null;
                        lastFarrowingDateBeforeCovering = null;
                        lastFarrowingDate = null;
                        lastFarrowingParity = null;
                    }

                    // Dropping the open flag here means a detail that is still pending at a parity
                    // change keeps whatever outcome fields it already had. The chain counters
                    // restart, so the next covering has rank 1 and starts a new interval list.
                    isLastCoveringQualified = false;
                    isCoveringOnCovering = false;
                    isCoveringInPeriod = false;

                    coNo = 0;
                    firstDateCovering = null;
                    dateInterval = "";
                    previousCoveringDate = null;
                    previousCoveringId = null;
                    previousCoveringNo = null;
                    previousCoveringProductionUnitId = null;
                    previousCoveringNature = null;
                    previousCoveringBatchId = null;
                    previousCoveringTypeId = null;
                    previousCoveringMoment = null;
                    previousCoveringOperatorThirdId = null;
                    previousCoveringLocalizationId = null;
                    previousCoveringBoarId1 = null;
                    previousCoveringBoarId2 = null;
                    previousCoveringBoarId3 = null;
                    previousCoveringBoarId4 = null;
                    previousCoveringRemarkValues = null;
                    qualifiedCovering = 0;
                    fertilizingCovering = null;
                }

                // Only Covering, Farrowing, Abortion, Weaning and Output change any state. Other
                // kinds, such as pregnancy diagnoses and terminal disease, reach only the history
                // shift after the switch. That shift is what later outcome rules read.
                switch (evt.Kind)
                {
                    case BreedingEventKind.Covering:

                        // The as-cast gives null for an event that is not a
                        // SowCareerResultBreedingCovering. The covering-specific fields below are
                        // read from it, so covering events must be of that type.
                        SowCareerResultBreedingCovering covering = evt as SowCareerResultBreedingCovering;

                        // The last farrowing counts for this covering only if it belongs to a
                        // lower parity, that is, it ended the previous cycle. Otherwise the
                        // earlier value is kept. The weaning-or-farrowing reference is
                        // PODateHelper.Max of the last weaning date and that farrowing date.
                        lastFarrowingDateBeforeCovering = lastFarrowingDate.HasValue && lastFarrowingParity < evt.Parity ? lastFarrowingDate : lastFarrowingDateBeforeCovering;
                        lastWeaningOrFarrowingDate = PODateHelper.Max(lastWeaningDate, lastFarrowingDateBeforeCovering);

                        // The rank is bumped before it is used, so the first covering of a chain
                        // gets 1 and fixes firstDateCovering. Later coverings keep that first
                        // date.
                        coNo++;
                        firstDateCovering = coNo == 1 ? (DateTime?)evt.EventDate : firstDateCovering;
                        // The gap to the previous covering is appended in days, with a semicolon
                        // after the first entry. For example, coverings on day 0, day 21 and day
                        // 63 give "" after the first, then "21", then "21;42". The covering of
                        // rank n finds its own gap at index n − 2.
                        dateInterval = dateInterval + (previousCoveringDate.HasValue
                                                        ? (string.IsNullOrEmpty(dateInterval) ? "" : ";") + evt.EventDate.Subtract(previousCoveringDate.Value).Days.ToString(System.Globalization.CultureInfo.CurrentCulture)
                                                        : "");

                        // A new covering while the previous one is still open means the sow came
                        // back: the previous covering is closed as qualified but not fertilizing.
                        // The new covering's date is recorded as NextCoveringDate on the old
                        // detail.
                        if (isLastCoveringQualified)
                        {
                            qualifiedCovering = 1;
                            fertilizingCovering = 0;

                            // When a terminal disease lies between the two coverings, the disease
                            // rather than the new covering is reported as the next event. The new
                            // covering's date is still stored as NextCoveringDate.
                            if (savePreviouseEventKind == BreedingEventKind.TerminalDisease)
                            {
                                detailCovering.QualifiedCovering = qualifiedCovering;
                                detailCovering.FertilizingCovering = fertilizingCovering;
                                detailCovering.NextEventKind = savePreviouseEventKind;
                                detailCovering.NextEventNature = savePreviouseEventNature;
                                detailCovering.NextEventDate = savePreviouseEventDate;
                                detailCovering.NextCoveringDate = evt.EventDate;
                            }
                            else
                            {
                                detailCovering.QualifiedCovering = qualifiedCovering;
                                detailCovering.FertilizingCovering = fertilizingCovering;
                                detailCovering.NextEventKind = evt.Kind;
                                detailCovering.NextEventNature = evt.Nature;
                                detailCovering.NextEventDate = evt.EventDate;
                                detailCovering.NextCoveringDate = evt.EventDate;
                            }

                            isLastCoveringQualified = false;
                            isCoveringOnCovering = false;
                            isCoveringInPeriod = false;
                        }

                        // The previous covering's remark values are loaded into the shared slots,
                        // so the remark predicate judges the previous covering for the
                        // covering-on-covering test.
                        if (!filter.Remarks.IsNullOrEmpty() && previousCoveringRemarkValues != null && !previousCoveringRemarkValues.Values.IsNullOrEmpty())
                        {
                            foreach (RemarkValue remarkValue in previousCoveringRemarkValues.Values)
                            {
                                filterRemarkValues.Values.First(item => GuidHelper.IsEqual(item.RemarkId, remarkValue.RemarkId)).Value = remarkValue.Value;
                            }
                        }

                        // In the by-date mode, a return is counted against the previous covering.
                        // That covering must lie within DateFrom–DateTo, be of nature Covering,
                        // belong to a filtered production unit, and match the operator, type,
                        // boar, location and remark criteria. An empty criterion list accepts
                        // anything, and the boar criterion matches any of the four boar slots.
                        // coNo > 1 requires that an earlier covering exists in the chain.
                        if (filter.PeriodKind == ReturnAnalysisPeriodKind.ByElevageByDate)
                        {
                            isCoveringOnCovering = coNo > 1 &&
                                                   PODateHelper.Between(previousCoveringDate.Value, filter.DateFrom.Value, filter.DateTo.Value) &&
                                                   previousCoveringNature == BreedingEventNature.Covering &&
                                                   filter.ProductionUnitIds.Contains(previousCoveringProductionUnitId.Value) &&
                                                   (filter.OperatorThirdIds.IsEmpty() || previousCoveringOperatorThirdId.HasValue && filter.OperatorThirdIds.Contains(previousCoveringOperatorThirdId.Value)) &&
                                                   (filter.CoveringTypeIds.IsEmpty() || previousCoveringTypeId.HasValue && filter.CoveringTypeIds.Contains(previousCoveringTypeId.Value)) &&
                                                   (!filter.CoveringBoarId.HasValue ||
                                                    (previousCoveringBoarId1.HasValue && GuidHelper.IsEqual(filter.CoveringBoarId.Value, previousCoveringBoarId1.Value)) ||
                                                    (previousCoveringBoarId2.HasValue && GuidHelper.IsEqual(filter.CoveringBoarId.Value, previousCoveringBoarId2.Value)) ||
                                                    (previousCoveringBoarId3.HasValue && GuidHelper.IsEqual(filter.CoveringBoarId.Value, previousCoveringBoarId3.Value)) ||
                                                    (previousCoveringBoarId4.HasValue && GuidHelper.IsEqual(filter.CoveringBoarId.Value, previousCoveringBoarId4.Value))) &&
                                                   (filter.LocalizationIds.IsEmpty() || previousCoveringLocalizationId.HasValue && filter.LocalizationIds.Contains(previousCoveringLocalizationId.Value)) &&
                                                   (filter.Remarks.IsNullOrEmpty() ||
                                                    (previousCoveringRemarkValues != null && !previousCoveringRemarkValues.Values.IsNullOrEmpty() && remarkValuesFilter(filterRemarkValues)));
                        }
                        else
                        {
                            // In the other mode, the date, nature and production unit come from
                            // the current covering, while the operator, type, boar, location and
                            // remark criteria are still taken from the previous covering. As
                            // above, an empty list or an absent boar filter accepts anything.
                            isCoveringOnCovering = coNo > 1 &&
                                                   PODateHelper.Between(evt.EventDate, filter.DateFrom.Value, filter.DateTo.Value) &&
                                                   evt.Nature == BreedingEventNature.Covering &&
                                                   filter.ProductionUnitIds.Contains(evt.ProductionUnitEventId) &&
                                                   (filter.OperatorThirdIds.IsEmpty() || previousCoveringOperatorThirdId.HasValue && filter.OperatorThirdIds.Contains(previousCoveringOperatorThirdId.Value)) &&
                                                   (filter.CoveringTypeIds.IsEmpty() || previousCoveringTypeId.HasValue && filter.CoveringTypeIds.Contains(previousCoveringTypeId.Value)) &&
                                                   (!filter.CoveringBoarId.HasValue ||
                                                    (previousCoveringBoarId1.HasValue && GuidHelper.IsEqual(filter.CoveringBoarId.Value, previousCoveringBoarId1.Value)) ||
                                                    (previousCoveringBoarId2.HasValue && GuidHelper.IsEqual(filter.CoveringBoarId.Value, previousCoveringBoarId2.Value)) ||
                                                    (previousCoveringBoarId3.HasValue && GuidHelper.IsEqual(filter.CoveringBoarId.Value, previousCoveringBoarId3.Value)) ||
                                                    (previousCoveringBoarId4.HasValue && GuidHelper.IsEqual(filter.CoveringBoarId.Value, previousCoveringBoarId4.Value))) &&
                                                   (filter.LocalizationIds.IsEmpty() || previousCoveringLocalizationId.HasValue && filter.LocalizationIds.Contains(previousCoveringLocalizationId.Value)) &&
                                                   (filter.Remarks.IsNullOrEmpty() ||
                                                    (previousCoveringRemarkValues != null && !previousCoveringRemarkValues.Values.IsNullOrEmpty() && remarkValuesFilter(filterRemarkValues)));
                        }

                        // The previous covering's remark values are cleared again, so the current
                        // covering's test starts from all-null slots.
                        if (!filter.Remarks.IsNullOrEmpty() && previousCoveringRemarkValues != null && !previousCoveringRemarkValues.Values.IsNullOrEmpty())
                        {
                            foreach (RemarkValue remarkValue in previousCoveringRemarkValues.Values)
                            {
                                filterRemarkValues.Values.First(item => GuidHelper.IsEqual(item.RemarkId, remarkValue.RemarkId)).Value = null;
                            }
                        }

                        // Now the current covering's own remark values are loaded, keyed by the
                        // covering Id, for the in-period test below.
                        if (!filter.Remarks.IsNullOrEmpty() && coveringRemarkValues.ContainsKey(covering.Id) && !coveringRemarkValues[covering.Id].Values.IsNullOrEmpty())
                        {
                            foreach (RemarkValue remarkValue in coveringRemarkValues[covering.Id].Values)
                            {
                                filterRemarkValues.Values.First(item => GuidHelper.IsEqual(item.RemarkId, remarkValue.RemarkId)).Value = remarkValue.Value;
                            }
                        }

                        // A covering is in the period only when isAllEventsCovering is set and the
                        // covering itself matches the dates, nature, production unit, operator,
                        // type, any of the four boars, location and remarks. If the filter has
                        // remarks, a covering without remark values fails this test.
                        isCoveringInPeriod = isAllEventsCovering &&
                                             PODateHelper.Between(evt.EventDate, filter.DateFrom.Value, filter.DateTo.Value) &&
                                             evt.Nature == BreedingEventNature.Covering &&
                                             filter.ProductionUnitIds.Contains(evt.ProductionUnitEventId) &&
                                             (filter.OperatorThirdIds.IsEmpty() || covering.OperatorThirdId.HasValue && filter.OperatorThirdIds.Contains(covering.OperatorThirdId.Value)) &&
                                             (filter.CoveringTypeIds.IsEmpty() || covering.CoveringTypeId.HasValue && filter.CoveringTypeIds.Contains(covering.CoveringTypeId.Value)) &&
                                             (!filter.CoveringBoarId.HasValue ||
                                              (covering.BoarId1.HasValue && GuidHelper.IsEqual(filter.CoveringBoarId.Value, covering.BoarId1.Value)) ||
                                              (covering.BoarId2.HasValue && GuidHelper.IsEqual(filter.CoveringBoarId.Value, covering.BoarId2.Value)) ||
                                              (covering.BoarId3.HasValue && GuidHelper.IsEqual(filter.CoveringBoarId.Value, covering.BoarId3.Value)) ||
                                              (covering.BoarId4.HasValue && GuidHelper.IsEqual(filter.CoveringBoarId.Value, covering.BoarId4.Value))) &&
                                             (filter.LocalizationIds.IsEmpty() || covering.LocalizationId.HasValue && filter.LocalizationIds.Contains(covering.LocalizationId.Value)) &&
                                             (filter.Remarks.IsNullOrEmpty() ||
                                              (coveringRemarkValues.ContainsKey(covering.Id) && !coveringRemarkValues[covering.Id].Values.IsNullOrEmpty() && remarkValuesFilter(filterRemarkValues)));

                        // A covering gets a detail if it is either a return matching the filter or
                        // a covering in the period. Both flags are stored on the detail, so the
                        // results stage can count them separately.
                        isLastCoveringQualified = isCoveringOnCovering | isCoveringInPeriod;

                        // The slots are reset to null after the in-period test, to keep the shared
                        // RemarkValues empty between coverings.
                        if (!filter.Remarks.IsNullOrEmpty() && coveringRemarkValues.ContainsKey(covering.Id) && !coveringRemarkValues[covering.Id].Values.IsNullOrEmpty())
                        {
                            foreach (RemarkValue remarkValue in coveringRemarkValues[covering.Id].Values)
                            {
                                filterRemarkValues.Values.First(item => GuidHelper.IsEqual(item.RemarkId, remarkValue.RemarkId)).Value = null;
                            }
                        }

                        if (isLastCoveringQualified)
                        {
                            // The detail starts with QualifiedCovering 0 and no outcome; a later
                            // event fills those in. IntervalWeaningFirstCovering counts days from
                            // the weaning-or-farrowing reference to the chain's first covering.
                            // For example, weaning on 1 March and a first covering on 6 March give
                            // 5. It is null when neither date was recorded.
                            detailCovering = new CoveringAnalysisDetail()
                            {
                                BreederId = evt.BreederId,
                                CoveringId = evt.Id,
                                ProductionUnitId = evt.ProductionUnitEventId,
                                RegisterNo = evt.RegisterNo,
                                AdditionalNo = evt.AdditionalNo,
                                BreedId = evt.BreedId,
                                IsCoveringOnCovering = isCoveringOnCovering,
                                IsCoveringInPeriod = isCoveringInPeriod,
                                CoveringParity = evt.Parity,
                                CoveringNo = coNo,
                                CoveringDate = evt.EventDate,
                                CoveringBatchId = evt.BatchId,
                                CoveringTypeId = covering.CoveringTypeId,
                                CoveringOperatorThirdId = covering.OperatorThirdId,
                                CoveringBoarId1 = covering.BoarId1,
                                CoveringBoarId2 = covering.BoarId2,
                                CoveringBoarId3 = covering.BoarId3,
                                CoveringBoarId4 = covering.BoarId4,
                                DayMoment = covering.DayMoment,
                                QualifiedCovering = 0,
                                FertilizingCovering = null,
                                NextEventKind = null,
                                NextEventNature = null,
                                NextEventDate = null,
                                NextCoveringDate = null,
                                IntervalWeaningFirstCovering = lastWeaningOrFarrowingDate.HasValue ? (int?)firstDateCovering.Value.Subtract(lastWeaningOrFarrowingDate.Value).Days : null,
                                FirstCoveringDate = firstDateCovering,
                                PreviousCoveringIntervalList = dateInterval,
                                PreviousCoveringId = previousCoveringId,
                                PreviousCoveringDate = previousCoveringDate,
                                PreviousCoveringNo = previousCoveringNo,
                                PreviousCoveringBatchId = previousCoveringBatchId,
                                PreviousCoveringTypeId = previousCoveringTypeId,
                                PreviousCoveringMoment = previousCoveringMoment,
                                PreviousCoveringOperatorThirdId = previousCoveringOperatorThirdId,
                                PreviousCoveringLocalizationId = previousCoveringLocalizationId,
                                PreviousCoveringBoarId1 = previousCoveringBoarId1,
                                PreviousCoveringBoarId2 = previousCoveringBoarId2,
                                PreviousCoveringBoarId3 = previousCoveringBoarId3,
                                PreviousCoveringBoarId4 = previousCoveringBoarId4,
                                RemarkValues = previousCoveringRemarkValues
                            };

                            // The same instance stays in detailCovering, so the closing branches
                            // that run later update the object already held in the result list.
                            result.Value.Add(detailCovering);
                        }

                        // This snapshot is taken after the detail is built, so the new detail's
                        // Previous fields describe the earlier covering. The next covering will
                        // see this one as its previous. Remark values are looked up by event Id
                        // and are null when the dictionary has no entry.
                        previousCoveringId = evt.Id;
                        previousCoveringDate = evt.EventDate;
                        previousCoveringNo = coNo;
                        previousCoveringProductionUnitId = evt.ProductionUnitEventId;
                        previousCoveringNature = evt.Nature;
                        previousCoveringBatchId = evt.BatchId;
                        previousCoveringTypeId = covering.CoveringTypeId;
                        previousCoveringMoment = covering.DayMoment;
                        previousCoveringOperatorThirdId = covering.OperatorThirdId;
                        previousCoveringLocalizationId = evt.LocalizationId;
                        previousCoveringBoarId1 = covering.BoarId1;
                        previousCoveringBoarId2 = covering.BoarId2;
                        previousCoveringBoarId3 = covering.BoarId3;
                        previousCoveringBoarId4 = covering.BoarId4;
                        previousCoveringRemarkValues = coveringRemarkValues.ContainsKey(evt.Id) ? coveringRemarkValues[evt.Id] : null;
                        break;

                    // A farrowing while a covering is open shows that the covering was fertile:
                    // qualified 1, fertilizing 1, with the farrowing as the next event.
                    case BreedingEventKind.Farrowing:

                        if (isLastCoveringQualified)
                        {
                            qualifiedCovering = 1;
                            fertilizingCovering = 1;
                            detailCovering.QualifiedCovering = qualifiedCovering;
                            detailCovering.FertilizingCovering = fertilizingCovering;
                            detailCovering.NextEventKind = evt.Kind;
                            detailCovering.NextEventNature = evt.Nature;
                            detailCovering.NextEventDate = evt.EventDate;
                            isLastCoveringQualified = false;
                        }

                        // The farrowing date and parity are kept for the next covering chain. The
                        // Covering case uses them only once the parity has moved past this
                        // farrowing's parity.
                        lastFarrowingDate = evt.EventDate;
                        lastFarrowingParity = evt.Parity;
                        break;

                    // An abortion closes the open covering the same way a farrowing does, as
                    // qualified and fertilizing. It does not touch the farrowing or weaning dates.
                    case BreedingEventKind.Abortion:

                        if (isLastCoveringQualified)
                        {
                            qualifiedCovering = 1;
                            fertilizingCovering = 1;
                            detailCovering.QualifiedCovering = qualifiedCovering;
                            detailCovering.FertilizingCovering = fertilizingCovering;
                            detailCovering.NextEventKind = evt.Kind;
                            detailCovering.NextEventNature = evt.Nature;
                            detailCovering.NextEventDate = evt.EventDate;
                            isLastCoveringQualified = false;
                        }
                        break;

                    // A weaning of nature WeaningAbortion is ignored as a reference date. Any
                    // other weaning becomes the candidate start of the weaning-to-first-covering
                    // interval.
                    case BreedingEventKind.Weaning:

                        if (evt.Nature != BreedingEventNature.WeaningAbortion)
                        {
                            lastWeaningDate = evt.EventDate;
                        }

                        break;

                    case BreedingEventKind.Output:

                        // The as-cast gives null for an event that is not a
                        // SowCareerResultBreedingOutput. output.PregnancyState is read in the
                        // branches below, once the first branch does not apply.
                        SowCareerResultBreedingOutput output = evt as SowCareerResultBreedingOutput;

                        // An output closes the open covering through a chain of checks taken in
                        // order; the first match wins. The default next event is the output
                        // itself, and an unmatched case leaves the covering unqualified with
                        // fertility null. Because outputs are never stored in the history,
                        // savePreviouse here is the last breeding event before the output.
                        if (isLastCoveringQualified)
                        {
                            qualifiedCovering = 0;
                            fertilizingCovering = null;

                            nextEventKind = evt.Kind;
                            nextEventNature = evt.Nature;
                            nextEventDate = evt.EventDate;

                            // A terminal disease before the output takes priority over the
                            // recorded pregnancy state. The result is qualified but not
                            // fertilizing, and the next event comes from the disease or from a
                            // negative diagnosis just before it.
                            if (savePreviouseEventKind == BreedingEventKind.TerminalDisease)
                            {
                                qualifiedCovering = 1;
                                fertilizingCovering = 0;

                                if (beforePreviouseEventKind == BreedingEventKind.PregnancyDiagnosis && beforePreviouseEventNature == BreedingEventNature.NegativeDiagnosis)
                                {
                                    nextEventKind = beforePreviouseEventKind;
                                    nextEventNature = beforePreviouseEventNature;
                                    nextEventDate = beforePreviouseEventDate;
                                }
                                else
                                {
                                    nextEventKind = savePreviouseEventKind;
                                    nextEventNature = savePreviouseEventNature;
                                    nextEventDate = savePreviouseEventDate;
                                }
                            }
                            else if (output.PregnancyState == PregnancyState.Pregnant &&
                                     savePreviouseEventKind == BreedingEventKind.PregnancyDiagnosis && savePreviouseEventNature == BreedingEventNature.PositiveDiagnosis)
                            {
                                // The sow left as pregnant after a positive diagnosis: qualified
                                // and fertilizing, and the output stays the next event.
                                qualifiedCovering = 1;
                                fertilizingCovering = 1;
                            }
                            else if (output.PregnancyState == PregnancyState.NotPregnant &&
                                     savePreviouseEventKind == BreedingEventKind.PregnancyDiagnosis && savePreviouseEventNature == BreedingEventNature.NegativeDiagnosis)
                            {
                                // The sow left as not pregnant after a negative diagnosis:
                                // qualified, not fertilizing, and the diagnosis is reported as the
                                // next event.
                                qualifiedCovering = 1;
                                fertilizingCovering = 0;

                                nextEventKind = savePreviouseEventKind;
                                nextEventNature = savePreviouseEventNature;
                                nextEventDate = savePreviouseEventDate;
                            }
                            else if (evt.EventDate.Subtract(previousCoveringDate.Value).Days > coveringFarrowingIntervalMax)
                            {
                                // This branch applies when the output comes more than
                                // coveringFarrowingIntervalMax days after the covering with no
                                // earlier rule applying. For example, with a maximum of 120, an
                                // output 130 days after the covering gives qualified 1,
                                // fertilizing 0. A negative diagnosis is reported as the next
                                // event if it was the last one.
                                qualifiedCovering = 1;
                                fertilizingCovering = 0;

                                if (savePreviouseEventKind == BreedingEventKind.PregnancyDiagnosis && savePreviouseEventNature == BreedingEventNature.NegativeDiagnosis)
                                {
                                    nextEventKind = savePreviouseEventKind;
                                    nextEventNature = savePreviouseEventNature;
                                    nextEventDate = savePreviouseEventDate;
                                }
                            }
                            else if (output.PregnancyState == PregnancyState.Pregnant ||
                                     (output.PregnancyState == PregnancyState.PendingDiagnosis &&
                                      ((savePreviouseEventKind == BreedingEventKind.PregnancyDiagnosis && savePreviouseEventNature == BreedingEventNature.PositiveDiagnosis) ||
                                       ((savePreviouseEventKind == BreedingEventKind.Covering ||
                                         (savePreviouseEventKind == BreedingEventKind.PregnancyDiagnosis && savePreviouseEventNature == BreedingEventNature.DoubtfulDiagnosis)) &&
                                        evt.EventDate.Subtract(previousCoveringDate.Value).Days >= numberOfDaysToSowConsideredPregnantMin))))
                            {
                                // The covering counts as fertile in two situations. Either the sow
                                // left as pregnant, or the diagnosis was pending and the evidence
                                // supports pregnancy. That evidence is a positive diagnosis, or a
                                // plain covering or doubtful diagnosis at least
                                // numberOfDaysToSowConsideredPregnantMin days before the output.
                                qualifiedCovering = 1;
                                fertilizingCovering = 1;
                            }
                            else if (output.PregnancyState == PregnancyState.NotPregnant)
                            {
                                // A sow that left as not pregnant, with none of the rules above
                                // applying, is qualified and not fertilizing, and the output is
                                // reported as the next event.
                                qualifiedCovering = 1;
                                fertilizingCovering = 0;
                            }
                            else if (savePreviouseEventKind == BreedingEventKind.PregnancyDiagnosis && savePreviouseEventNature == BreedingEventNature.NegativeDiagnosis)
                            {
                                // A negative diagnosis recorded last, with a pregnancy state the
                                // earlier rules did not accept, still makes the covering qualified
                                // and not fertilizing, with the diagnosis as the next event.
                                qualifiedCovering = 1;
                                fertilizingCovering = 0;

                                nextEventKind = savePreviouseEventKind;
                                nextEventNature = savePreviouseEventNature;
                                nextEventDate = savePreviouseEventDate;
                            }
                            else
                            {
                                // Nothing is conclusive, so the covering is left unqualified and
                                // its fertility is left unknown. It therefore drops out of the
                                // qualified count.
                                qualifiedCovering = 0;
                                fertilizingCovering = null;
                            }

                            // The outcome chosen by the cascade is written once here, and the flag
                            // is cleared so later events of this sow cannot close the same detail
                            // again.
                            detailCovering.QualifiedCovering = qualifiedCovering;
                            detailCovering.FertilizingCovering = fertilizingCovering;
                            detailCovering.NextEventKind = nextEventKind;
                            detailCovering.NextEventNature = nextEventNature;
                            detailCovering.NextEventDate = nextEventDate;

                            isLastCoveringQualified = false;
                        }
                        break;
                }

                // This is updated for every event that is not a transfer, including entries and
                // outputs, so the next event's sow-change test compares against it.
                breederSave = evt.BreederId;

                // Entries and outputs are kept out of the history, so rules that look at the last
                // event see the last breeding event. The shift keeps two levels: the current last
                // event moves to beforePreviouse before the new one is stored.
                if (evt.Kind != BreedingEventKind.Entry && evt.Kind != BreedingEventKind.Output)
                {
                    beforePreviouseEventKind = savePreviouseEventKind;
                    beforePreviouseEventNature = savePreviouseEventNature;
                    beforePreviouseEventDate = savePreviouseEventDate;
                    savePreviouseEventKind = evt.Kind;
                    savePreviouseEventNature = evt.Nature;
                    savePreviouseEventDate = evt.EventDate;
                    savePreviouseEventParity = evt.Parity;
                }
            }

            // After the loop, the last sow's open covering is settled with the same rules as on a
            // sow change. Without this, the final sow's pending detail would keep its initial
            // unqualified outcome.
            if (isLastCoveringQualified)
            {
                if (savePreviouseEventKind == BreedingEventKind.TerminalDisease)
                {
                    qualifiedCovering = 1;
                    fertilizingCovering = 0;
                    detailCovering.QualifiedCovering = qualifiedCovering;
                    detailCovering.FertilizingCovering = fertilizingCovering;

                    if (beforePreviouseEventKind == BreedingEventKind.PregnancyDiagnosis && beforePreviouseEventNature == BreedingEventNature.NegativeDiagnosis)
                    {
                        detailCovering.NextEventKind = beforePreviouseEventKind;
                        detailCovering.NextEventNature = beforePreviouseEventNature;
                        detailCovering.NextEventDate = beforePreviouseEventDate;
                    }
                    else
                    {
                        detailCovering.NextEventKind = savePreviouseEventKind;
                        detailCovering.NextEventNature = savePreviouseEventNature;
                        detailCovering.NextEventDate = savePreviouseEventDate;
                    }
                }

                if (savePreviouseEventKind == BreedingEventKind.PregnancyDiagnosis && savePreviouseEventNature == BreedingEventNature.NegativeDiagnosis)
                {
                    qualifiedCovering = 1;
                    fertilizingCovering = 0;
                    detailCovering.QualifiedCovering = qualifiedCovering;
                    detailCovering.FertilizingCovering = fertilizingCovering;
                    detailCovering.NextEventKind = savePreviouseEventKind;
                    detailCovering.NextEventNature = savePreviouseEventNature;
                    detailCovering.NextEventDate = savePreviouseEventDate;
                }

                if (savePreviouseEventKind == BreedingEventKind.PregnancyDiagnosis && savePreviouseEventNature == BreedingEventNature.PositiveDiagnosis)
                {
                    qualifiedCovering = 1;
                    fertilizingCovering = 1;
                    detailCovering.QualifiedCovering = qualifiedCovering;
                    detailCovering.FertilizingCovering = fertilizingCovering;
                    detailCovering.NextEventKind = savePreviouseEventKind;
                    detailCovering.NextEventNature = savePreviouseEventNature;
                    detailCovering.NextEventDate = savePreviouseEventDate;
                }

                if (savePreviouseEventKind == BreedingEventKind.Covering ||
                    (savePreviouseEventKind == BreedingEventKind.PregnancyDiagnosis && savePreviouseEventNature == BreedingEventNature.DoubtfulDiagnosis))
                {
                    if (today.Subtract(previousCoveringDate.Value).Days >= numberOfDaysToSowConsideredPregnantMin)
                    {
                        qualifiedCovering = 1;
                        fertilizingCovering = 1;
                        detailCovering.QualifiedCovering = qualifiedCovering;
                        detailCovering.FertilizingCovering = fertilizingCovering;
                    }
                    else
                    {
                        qualifiedCovering = 0;
                        fertilizingCovering = 0;
                        detailCovering.QualifiedCovering = qualifiedCovering;
                    }
                }
            }

            // The result carries only Value. No error is added on any path, and invalid input is
            // reported through the exceptions above.
            return result;
        }

        /// <summary>
        /// Obtention des resultats de l'analyse de retour
        /// </summary>
        /// <param name="coveringAnalysisDetails">Liste des detail de l'analyse de retour</param>
        /// <param name="filter">Filtre</param>
        /// <returns>Resultats de l'analyse de retour</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1505:AvoidUnmaintainableCode", Justification = "Code généré automatiquement par PORC POWER (note 93/100)")]
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Code généré automatiquement par PORC POWER (note 93/100)")]
        public static List<CoveringAnalysisResult> CalculationCoveringAnalysisResults(List<CoveringAnalysisDetail> coveringAnalysisDetails, FilterReturnAnalysis filter, PreferenceReturnAnalysis preferenceParity, PreferenceReturnAnalysis preferenceIntervalCoveringOnCovering, PreferenceReturnAnalysis preferenceIntervalWeaningFirstCovering)
        {
            // Only these two arguments are checked. The three preference objects are dereferenced
            // later by GetNbClass and GetIntervalId without a check.
            if (coveringAnalysisDetails == null)
            {
                throw new ArgumentNullException("coveringAnalysisDetails");
            }
            if (filter == null)
            {
                throw new ArgumentNullException("filter");
            }

            // Liste des résultats de l'analyse de retour
            List<CoveringAnalysisResult> coveringAnalysisResults = new List<CoveringAnalysisResult>();

            // Nb de lignes pour le tableau
            int nbFingerTableau = 6;

            // Nb de classes de l'intervalle de retour
            int nbClassCoveringOnCovering = 5;

            // Nb de classes de l'intervalle sevrage - première chaleur
            int ISS = GetNbClass(preferenceIntervalWeaningFirstCovering);

            // Pour chaque calcul
            int[,] tabCalculation = new int[7 + nbClassCoveringOnCovering, nbFingerTableau + 1];
            // These name the rows of tabCalculation. Row 0 counts coverings in the period, row 1
            // the qualified ones, row 2 covering-on-covering returns, and row 3 sums their day
            // gaps. Rows 4–6 count the returns whose class is 2, 4 and 3 respectively. Column 0
            // holds the total and columns 1–6 the parity classes.
            int NoOfCoveringAnalyzedKind = 0;
            int NoOfQualifiedCoveringKind = 1;
            int NoOfCoveringOnCoveringKind = 2;
            int SumOfCoveringIntervalKind = 3;
            int NoOfCoveringOnCoveringRegular21Kind = 4;
            int NoOfCoveringOnCoveringRegular42Kind = 5;
            int NoOfCoveringOnCoveringIrregularKind = 6;
            // The class count rows start after row 6, so class k of the return interval lands in
            // row 6 + k. Classes 1 to 5 use rows 7 to 11, which is why the table has 7 + 5 rows.
            int IQCOCKind = NoOfCoveringOnCoveringIrregularKind;

            // The rows of tabDetail are: 0 counts returns at covering rank 2, 1 counts those with
            // a known weaning-to-first-covering interval, and 2 sums those intervals. Row 2 + k
            // counts class k, for the ISS classes given by GetNbClass.
            int[,] tabDetail = new int[3 + ISS, nbFingerTableau + 1];

            int NoOfFollowUpToCoveringOnCoveringKind = 0;
            int NoOfFollowUpToCoveringOnCoveringKnowIntervalWeaningFirstCoveringKind = 1;
            int SumOfCoveringIntervalWeaningFirstCoveringKnowKind = 2;
            int IQIPISSXKind = SumOfCoveringIntervalWeaningFirstCoveringKnowKind;

            int interval = 0;
            int intervalId = 0;

            // Every detail contributes to the tables independently. The in-period and
            // covering-on-covering flags come from the details stage and may both be set on one
            // detail.
            foreach (CoveringAnalysisDetail detailCovering in coveringAnalysisDetails)
            {
                // The covering's parity is mapped to one of six classes through the parity
                // preference. For example, with bounds 1, 2, 3, 5, 7, parity 4 falls in class 4
                // and parity 9 in class 6. That class is the column written below, next to the
                // total in column 0.
                int columnIndex = GetIntervalId(preferenceParity, nbFingerTableau, detailCovering.CoveringParity);

                if (detailCovering.IsCoveringInPeriod)
                {
                    tabCalculation[NoOfCoveringAnalyzedKind, 0] = tabCalculation[NoOfCoveringAnalyzedKind, 0] + 1;
                    tabCalculation[NoOfCoveringAnalyzedKind, columnIndex] = tabCalculation[NoOfCoveringAnalyzedKind, columnIndex] + 1;
                }

                // A qualified covering is counted only when it is also in the period. Returns
                // outside the period add nothing to the qualified row.
                if (detailCovering.IsCoveringInPeriod && detailCovering.QualifiedCovering > 0)
                {
                    tabCalculation[NoOfQualifiedCoveringKind, 0] = tabCalculation[NoOfQualifiedCoveringKind, 0] + 1;
                    tabCalculation[NoOfQualifiedCoveringKind, columnIndex] = tabCalculation[NoOfQualifiedCoveringKind, columnIndex] + 1;
                }

                if (detailCovering.IsCoveringOnCovering)
                {
                    tabCalculation[NoOfCoveringOnCoveringKind, 0] = tabCalculation[NoOfCoveringOnCoveringKind, 0] + 1;
                    tabCalculation[NoOfCoveringOnCoveringKind, columnIndex] = tabCalculation[NoOfCoveringOnCoveringKind, columnIndex] + 1;

                    // The gap for this return is read back from the detail's interval list at
                    // index CoveringNo − 2. For example, with "21;42", rank 3 reads 42. It is
                    // parsed with the invariant culture and added to the gap sum.
                    interval = Convert.ToInt32(detailCovering.PreviousCoveringIntervalList.Split(new char[] { ';' }).ElementAt(detailCovering.CoveringNo - 2), System.Globalization.CultureInfo.InvariantCulture);

                    tabCalculation[SumOfCoveringIntervalKind, 0] = tabCalculation[SumOfCoveringIntervalKind, 0] + interval;
                    tabCalculation[SumOfCoveringIntervalKind, columnIndex] = tabCalculation[SumOfCoveringIntervalKind, columnIndex] + interval;

                    // Categorie de l'intervalle de retour
                    intervalId = GetIntervalId(preferenceIntervalCoveringOnCovering, nbClassCoveringOnCovering, interval);

                    // Return interval classes 2, 3 and 4 are also tallied as regular (21),
                    // irregular and regular (42) respectively. This matches the labels in
                    // GetIntervalCoveringOnCoveringLabel at indexes 1, 2 and 3. Classes 1 and 5
                    // are counted only in their class rows.
                    if (intervalId == 2)
                    {
                        tabCalculation[NoOfCoveringOnCoveringRegular21Kind, 0] = tabCalculation[NoOfCoveringOnCoveringRegular21Kind, 0] + 1;
                        tabCalculation[NoOfCoveringOnCoveringRegular21Kind, columnIndex] = tabCalculation[NoOfCoveringOnCoveringRegular21Kind, columnIndex] + 1;
                    }

                    if (intervalId == 4)
                    {
                        tabCalculation[NoOfCoveringOnCoveringRegular42Kind, 0] = tabCalculation[NoOfCoveringOnCoveringRegular42Kind, 0] + 1;
                        tabCalculation[NoOfCoveringOnCoveringRegular42Kind, columnIndex] = tabCalculation[NoOfCoveringOnCoveringRegular42Kind, columnIndex] + 1;
                    }

                    if (intervalId == 3)
                    {
                        tabCalculation[NoOfCoveringOnCoveringIrregularKind, 0] = tabCalculation[NoOfCoveringOnCoveringIrregularKind, 0] + 1;
                        tabCalculation[NoOfCoveringOnCoveringIrregularKind, columnIndex] = tabCalculation[NoOfCoveringOnCoveringIrregularKind, columnIndex] + 1;
                    }

                    // Every return is counted in the row for its class. With intervalId k the row
                    // is IQCOCKind + k.
                    tabCalculation[IQCOCKind + intervalId, 0] = tabCalculation[IQCOCKind + intervalId, 0] + 1;
                    tabCalculation[IQCOCKind + intervalId, columnIndex] = tabCalculation[IQCOCKind + intervalId, columnIndex] + 1;
                }

                // Only the first return of a chain, at rank 2, is followed up here. The weaning
                // interval stored on its detail is measured to the first covering of that chain.
                if (detailCovering.IsCoveringOnCovering == true && detailCovering.CoveringNo == 2)
                {
                    tabDetail[NoOfFollowUpToCoveringOnCoveringKind, 0] = tabDetail[NoOfFollowUpToCoveringOnCoveringKind, 0] + 1;
                    tabDetail[NoOfFollowUpToCoveringOnCoveringKind, columnIndex] = tabDetail[NoOfFollowUpToCoveringOnCoveringKind, columnIndex] + 1;

                    if (detailCovering.IntervalWeaningFirstCovering.HasValue)
                    {
                        tabDetail[NoOfFollowUpToCoveringOnCoveringKnowIntervalWeaningFirstCoveringKind, 0] = tabDetail[NoOfFollowUpToCoveringOnCoveringKnowIntervalWeaningFirstCoveringKind, 0] + 1;
                        tabDetail[NoOfFollowUpToCoveringOnCoveringKnowIntervalWeaningFirstCoveringKind, columnIndex] = tabDetail[NoOfFollowUpToCoveringOnCoveringKnowIntervalWeaningFirstCoveringKind, columnIndex] + 1;

                        interval = detailCovering.IntervalWeaningFirstCovering.Value;

                        tabDetail[SumOfCoveringIntervalWeaningFirstCoveringKnowKind, 0] = tabDetail[SumOfCoveringIntervalWeaningFirstCoveringKnowKind, 0] + interval;
                        tabDetail[SumOfCoveringIntervalWeaningFirstCoveringKnowKind, columnIndex] = tabDetail[SumOfCoveringIntervalWeaningFirstCoveringKnowKind, columnIndex] + interval;

                        // The weaning interval is classed with the weaning preference over ISS
                        // classes, and the class count row is IQIPISSXKind + class.
                        intervalId = GetIntervalId(preferenceIntervalWeaningFirstCovering, ISS, interval);

                        tabDetail[IQIPISSXKind + intervalId, 0] = tabDetail[IQIPISSXKind + intervalId, 0] + 1;
                        tabDetail[IQIPISSXKind + intervalId, columnIndex] = tabDetail[IQIPISSXKind + intervalId, columnIndex] + 1;
                    }
                }
            }

            // Liste des résultats par parité 
            List<CoveringAnalysisParityResult> coveringAnalysisDetailParityResults = new List<CoveringAnalysisParityResult>();

            // Pour chaque parité
            for (int parity = 1; parity <= nbFingerTableau; parity++)
            {
                // Nb de chaleurs analysées
                CoveringAnalysisParityResult coveringAnalysisDetailParityResult = new CoveringAnalysisParityResult() { CriteriaType = ResultAnalysisCriteriaType.Parity, CriteriaId = Result.NumberOfCoveringAnalyzed, ParityId = parity, Number = !coveringAnalysisDetails.IsEmpty() ? (decimal?)tabCalculation[NoOfCoveringAnalyzedKind, parity] : null, Rate = tabCalculation[NoOfCoveringAnalyzedKind, 0] != 0 ? (decimal?)Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near, (decimal)tabCalculation[NoOfCoveringAnalyzedKind, parity] / (decimal)tabCalculation[NoOfCoveringAnalyzedKind, 0] * 100, 0) : null };
                // The entry built above starts the per-parity list. Every entry follows the same
                // rules: Number is the count in this parity column and is null only when there are
                // no details at all. Rate is that count as a percentage of the column-0 total,
                // rounded to whole numbers, and is null when the total is 0. For example, 10 of 40
                // analyzed coverings gives 25.
                coveringAnalysisDetailParityResults.Add(coveringAnalysisDetailParityResult);

                // Nombre de chaleurs analysées sur la période
                coveringAnalysisDetailParityResult = new CoveringAnalysisParityResult() { CriteriaType = ResultAnalysisCriteriaType.Parity, CriteriaId = Result.NumberOfQualifiedCovering, ParityId = parity, Number = !coveringAnalysisDetails.IsEmpty() ? (decimal?)tabCalculation[NoOfQualifiedCoveringKind, parity] : null, Rate = tabCalculation[NoOfQualifiedCoveringKind, 0] != 0 ? (decimal?)Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near, (decimal)tabCalculation[NoOfQualifiedCoveringKind, parity] / (decimal)tabCalculation[NoOfQualifiedCoveringKind, 0] * 100, 0) : null };
                coveringAnalysisDetailParityResults.Add(coveringAnalysisDetailParityResult);

                // Chaleurs sur chaleurs
                coveringAnalysisDetailParityResult = new CoveringAnalysisParityResult() { CriteriaType = ResultAnalysisCriteriaType.Parity, CriteriaId = Result.NumberOfCoveringOnCovering, ParityId = parity, Number = !coveringAnalysisDetails.IsEmpty() ? (decimal?)tabCalculation[NoOfCoveringOnCoveringKind, parity] : null, Rate = tabCalculation[NoOfCoveringOnCoveringKind, 0] != 0 ? (decimal?)Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near, (decimal)tabCalculation[NoOfCoveringOnCoveringKind, parity] / (decimal)tabCalculation[NoOfCoveringOnCoveringKind, 0] * 100, 0) : null };
                coveringAnalysisDetailParityResults.Add(coveringAnalysisDetailParityResult);

                // Taux (anciens) 1006 si période 0
                if (filter.PeriodKind == ReturnAnalysisPeriodKind.ByElevageByDate)
                {
                    // In the by-date mode, the return rate of a parity is its covering-on-covering
                    // count divided by its qualified count, times 100, rounded to one decimal. For
                    // example, 3 returns out of 20 qualified coverings gives 15.0. The rate is
                    // null when no covering was qualified.
                    coveringAnalysisDetailParityResult = new CoveringAnalysisParityResult() { CriteriaType = ResultAnalysisCriteriaType.Parity, CriteriaId = Result.RateOfReturnOnCoveringByParityAndByElevageByDate, ParityId = parity, Rate = tabCalculation[NoOfQualifiedCoveringKind, parity] != 0 ? (decimal?)Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near, (decimal)tabCalculation[NoOfCoveringOnCoveringKind, parity] / (decimal)tabCalculation[NoOfQualifiedCoveringKind, parity] * 100, 1) : null };
                    coveringAnalysisDetailParityResults.Add(coveringAnalysisDetailParityResult);
                }

                // Taux 1006 si période 1
                if (filter.PeriodKind == ReturnAnalysisPeriodKind.ByBreedEvent)
                {
                    // In the by-event mode, the return rate is divided by the parity's analyzed
                    // count instead of the qualified count. Exactly one of these two rate entries
                    // exists for the by-date and by-event modes.
                    coveringAnalysisDetailParityResult = new CoveringAnalysisParityResult() { CriteriaType = ResultAnalysisCriteriaType.Parity, CriteriaId = Result.RateOfReturnOnCoveringByParityAndByBreedEvent, ParityId = parity, Rate = tabCalculation[NoOfCoveringAnalyzedKind, parity] != 0 ? (decimal?)Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near, (decimal)tabCalculation[NoOfCoveringOnCoveringKind, parity] / (decimal)tabCalculation[NoOfCoveringAnalyzedKind, parity] * 100, 1) : null };
                    coveringAnalysisDetailParityResults.Add(coveringAnalysisDetailParityResult);
                }

                // Intervalles de RB (anciens intervalles du 1006)
                for (int i = 0; i <= nbClassCoveringOnCovering; i++)
                {
                    // Index 0 adds a header entry with no SubCriterionIndex and no values. The
                    // totals and the chart methods tell it apart from the class entries by that
                    // null index.
                    if (i == 0)
                    {
                        coveringAnalysisDetailParityResult = new CoveringAnalysisParityResult() { CriteriaType = ResultAnalysisCriteriaType.Parity, CriteriaId = Result.IntervalBetweenCoveringOnCovering, ParityId = parity };
                    }
                    else
                    {
                        // Class i is stored with SubCriterionIndex i − 1 and reads row IQCOCKind +
                        // i. Its Rate is that class's share of the parity's returns, rounded to
                        // whole numbers.
                        coveringAnalysisDetailParityResult = new CoveringAnalysisParityResult() { CriteriaType = ResultAnalysisCriteriaType.Parity, CriteriaId = Result.IntervalBetweenCoveringOnCovering, SubCriterionIndex = i - 1, ParityId = parity, Number = !coveringAnalysisDetails.IsEmpty() ? (decimal?)tabCalculation[IQCOCKind + i, parity] : null, Rate = tabCalculation[NoOfCoveringOnCoveringKind, parity] != 0 ? (decimal?)Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near, (decimal)tabCalculation[IQCOCKind + i, parity] / (decimal)tabCalculation[NoOfCoveringOnCoveringKind, parity] * 100, 0) : null };
                    }
                    coveringAnalysisDetailParityResults.Add(coveringAnalysisDetailParityResult);
                }

                // Intervalle moyen
                coveringAnalysisDetailParityResult = new CoveringAnalysisParityResult() { CriteriaType = ResultAnalysisCriteriaType.Parity, CriteriaId = Result.AverageIntervalBetweenCoveringOnCovering, ParityId = parity, Number = tabCalculation[NoOfCoveringOnCoveringKind, parity] != 0 ? (decimal?)Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near, (decimal)tabCalculation[SumOfCoveringIntervalKind, parity] / (decimal)tabCalculation[NoOfCoveringOnCoveringKind, parity], 1) : null };
                // The average return interval is the sum of gaps divided by the number of returns,
                // rounded to one decimal. For example, 66 days over 3 returns gives 22.0. It is
                // null when there was no return.
                coveringAnalysisDetailParityResults.Add(coveringAnalysisDetailParityResult);

                // This is the regular-to-irregular ratio: class 2 plus class 4 returns, divided by
                // class 3 returns, to one decimal. For example, (4 + 2) / 3 gives 2.0. It is null
                // without irregular returns.
                coveringAnalysisDetailParityResult = new CoveringAnalysisParityResult() { CriteriaType = ResultAnalysisCriteriaType.Parity, CriteriaId = Result.RatioOfRegularOnIrregularCoveringOnCovering, ParityId = parity, Number = tabCalculation[NoOfCoveringOnCoveringIrregularKind, parity] != 0 ? (decimal?)Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near, (decimal)(tabCalculation[NoOfCoveringOnCoveringRegular21Kind, parity] + tabCalculation[NoOfCoveringOnCoveringRegular42Kind, parity]) / (decimal)tabCalculation[NoOfCoveringOnCoveringIrregularKind, parity], 1) : null };
                coveringAnalysisDetailParityResults.Add(coveringAnalysisDetailParityResult);

                // This is the ratio of class-2 returns to class-4 returns, to one decimal, and it
                // is null when there is no class-4 return.
                coveringAnalysisDetailParityResult = new CoveringAnalysisParityResult() { CriteriaType = ResultAnalysisCriteriaType.Parity, CriteriaId = Result.RatioOfRegular21OnRegular42CoveringOnCovering, ParityId = parity, Number = tabCalculation[NoOfCoveringOnCoveringRegular42Kind, parity] != 0 ? (decimal?)Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near, (decimal)tabCalculation[NoOfCoveringOnCoveringRegular21Kind, parity] / (decimal)tabCalculation[NoOfCoveringOnCoveringRegular42Kind, parity], 1) : null };
                coveringAnalysisDetailParityResults.Add(coveringAnalysisDetailParityResult);
            }

            // Nb de chaleurs analysées
            CoveringAnalysisResult coveringAnalysisDetailResult = new CoveringAnalysisResult() { CriteriaType = ResultAnalysisCriteriaType.Parity, SortNo = 1, CriteriaId = Result.NumberOfCoveringAnalyzed, Number = !coveringAnalysisDetails.IsEmpty() ? (decimal?)tabCalculation[NoOfCoveringAnalyzedKind, 0] : null };
            // The per-parity list must be complete before this point, because each total picks its
            // parity entries by CriteriaType and CriteriaId with a Where that is materialized
            // immediately. SortNo orders the rows for display.
            coveringAnalysisDetailResult.CoveringAnalysisParityResults = coveringAnalysisDetailParityResults.Where(item => item.CriteriaType == ResultAnalysisCriteriaType.Parity && item.CriteriaId == Result.NumberOfCoveringAnalyzed).ToList();
            coveringAnalysisResults.Add(coveringAnalysisDetailResult);

            // Anciens 1005 si période 0
            if (filter.PeriodKind == ReturnAnalysisPeriodKind.ByElevageByDate)
            {
                // Nombre de chaleurs analysées sur la période
                coveringAnalysisDetailResult = new CoveringAnalysisResult() { CriteriaType = ResultAnalysisCriteriaType.Parity, SortNo = 2, CriteriaId = Result.NumberOfQualifiedCovering, Number = !coveringAnalysisDetails.IsEmpty() ? (decimal?)tabCalculation[NoOfQualifiedCoveringKind, 0] : null };
                // The qualified-count row exists only in the by-date mode, so SortNo 2 is missing
                // in the by-event mode.
                coveringAnalysisDetailResult.CoveringAnalysisParityResults = coveringAnalysisDetailParityResults.Where(item => item.CriteriaType == ResultAnalysisCriteriaType.Parity && item.CriteriaId == Result.NumberOfQualifiedCovering).ToList();
                coveringAnalysisResults.Add(coveringAnalysisDetailResult);
            }

            // Chaleurs sur chaleurs
            coveringAnalysisDetailResult = new CoveringAnalysisResult() { CriteriaType = ResultAnalysisCriteriaType.Parity, SortNo = 3, CriteriaId = Result.NumberOfCoveringOnCovering, Number = !coveringAnalysisDetails.IsEmpty() ? (decimal?)tabCalculation[NoOfCoveringOnCoveringKind, 0] : null };
            coveringAnalysisDetailResult.CoveringAnalysisParityResults = coveringAnalysisDetailParityResults.Where(item => item.CriteriaType == ResultAnalysisCriteriaType.Parity && item.CriteriaId == Result.NumberOfCoveringOnCovering).ToList();
            coveringAnalysisResults.Add(coveringAnalysisDetailResult);

            // Anciens taux 1006 si période 0
            if (filter.PeriodKind == ReturnAnalysisPeriodKind.ByElevageByDate)
            {
                // The overall by-date return rate uses the column-0 totals, so it is the total of
                // returns over the total of qualified coverings. It is not an average of the
                // parity rates.
                coveringAnalysisDetailResult = new CoveringAnalysisResult() { CriteriaType = ResultAnalysisCriteriaType.Parity, SortNo = 4, CriteriaId = Result.RateOfReturnOnCoveringByParityAndByElevageByDate, Rate = tabCalculation[NoOfQualifiedCoveringKind, 0] != 0 ? (decimal?)Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near, (decimal)tabCalculation[NoOfCoveringOnCoveringKind, 0] / (decimal)tabCalculation[NoOfQualifiedCoveringKind, 0] * 100, 1) : null };
                coveringAnalysisDetailResult.CoveringAnalysisParityResults = coveringAnalysisDetailParityResults.Where(item => item.CriteriaType == ResultAnalysisCriteriaType.Parity && item.CriteriaId == Result.RateOfReturnOnCoveringByParityAndByElevageByDate).ToList();
                coveringAnalysisResults.Add(coveringAnalysisDetailResult);
            }

            // Taux 1006 si période 1
            if (filter.PeriodKind == ReturnAnalysisPeriodKind.ByBreedEvent)
            {
                // The overall by-event return rate is the total of returns over the total of
                // analyzed coverings, to one decimal, with SortNo 5.
                coveringAnalysisDetailResult = new CoveringAnalysisResult() { CriteriaType = ResultAnalysisCriteriaType.Parity, SortNo = 5, CriteriaId = Result.RateOfReturnOnCoveringByParityAndByBreedEvent, Rate = tabCalculation[NoOfCoveringAnalyzedKind, 0] != 0 ? (decimal?)Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near, (decimal)tabCalculation[NoOfCoveringOnCoveringKind, 0] / (decimal)tabCalculation[NoOfCoveringAnalyzedKind, 0] * 100, 1) : null };
                coveringAnalysisDetailResult.CoveringAnalysisParityResults = coveringAnalysisDetailParityResults.Where(item => item.CriteriaType == ResultAnalysisCriteriaType.Parity && item.CriteriaId == Result.RateOfReturnOnCoveringByParityAndByBreedEvent).ToList();
                coveringAnalysisResults.Add(coveringAnalysisDetailResult);
            }

            // Intervalles de RB (anciens intervalles du 1006)
            for (int i = 0; i <= nbClassCoveringOnCovering; i++)
            {
                // SortNo runs from 6 for the header to 11 for the fifth class. The header collects
                // the parity headers by their null SubCriterionIndex, and each class collects
                // parity entries with the same index.
                if (i == 0)
                {
                    coveringAnalysisDetailResult = new CoveringAnalysisResult() { CriteriaType = ResultAnalysisCriteriaType.Parity, SortNo = 6 + i, CriteriaId = Result.IntervalBetweenCoveringOnCovering, CoveringAnalysisParityResults = coveringAnalysisDetailParityResults.Where(item => item.CriteriaType == ResultAnalysisCriteriaType.Parity && item.CriteriaId == Result.IntervalBetweenCoveringOnCovering && item.SubCriterionIndex == null).ToList() };
                }
                else
                {
                    // The overall class entries use column 0. Their Rate is the class's share of
                    // all returns.
                    coveringAnalysisDetailResult = new CoveringAnalysisResult() { CriteriaType = ResultAnalysisCriteriaType.Parity, SortNo = 6 + i, CriteriaId = Result.IntervalBetweenCoveringOnCovering, SubCriterionIndex = i - 1, Number = !coveringAnalysisDetails.IsEmpty() ? (decimal?)tabCalculation[IQCOCKind + i, 0] : null, Rate = tabCalculation[NoOfCoveringOnCoveringKind, 0] != 0 ? (decimal?)Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near, (decimal)tabCalculation[IQCOCKind + i, 0] / (decimal)tabCalculation[NoOfCoveringOnCoveringKind, 0] * 100, 0) : null };
                    coveringAnalysisDetailResult.CoveringAnalysisParityResults = coveringAnalysisDetailParityResults.Where(item => item.CriteriaType == ResultAnalysisCriteriaType.Parity && item.CriteriaId == Result.IntervalBetweenCoveringOnCovering && item.SubCriterionIndex == i - 1).ToList();
                }
                coveringAnalysisResults.Add(coveringAnalysisDetailResult);
            }

            // Intervalle moyen
            coveringAnalysisDetailResult = new CoveringAnalysisResult() { CriteriaType = ResultAnalysisCriteriaType.Parity, SortNo = 6 + nbClassCoveringOnCovering + 1, CriteriaId = Result.AverageIntervalBetweenCoveringOnCovering, Number = tabCalculation[NoOfCoveringOnCoveringKind, 0] != 0 ? (decimal?)Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near, (decimal)tabCalculation[SumOfCoveringIntervalKind, 0] / (decimal)tabCalculation[NoOfCoveringOnCoveringKind, 0], 1) : null };
            // The last three parity-type totals follow the interval rows, with SortNo 12, 13 and
            // 14 when there are five classes.
            coveringAnalysisDetailResult.CoveringAnalysisParityResults = coveringAnalysisDetailParityResults.Where(item => item.CriteriaType == ResultAnalysisCriteriaType.Parity && item.CriteriaId == Result.AverageIntervalBetweenCoveringOnCovering).ToList();
            coveringAnalysisResults.Add(coveringAnalysisDetailResult);

            coveringAnalysisDetailResult = new CoveringAnalysisResult() { CriteriaType = ResultAnalysisCriteriaType.Parity, SortNo = 6 + nbClassCoveringOnCovering + 2, CriteriaId = Result.RatioOfRegularOnIrregularCoveringOnCovering, Number = tabCalculation[NoOfCoveringOnCoveringIrregularKind, 0] != 0 ? (decimal?)Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near, (decimal)(tabCalculation[NoOfCoveringOnCoveringRegular21Kind, 0] + tabCalculation[NoOfCoveringOnCoveringRegular42Kind, 0]) / (decimal)tabCalculation[NoOfCoveringOnCoveringIrregularKind, 0], 1) : null };
            coveringAnalysisDetailResult.CoveringAnalysisParityResults = coveringAnalysisDetailParityResults.Where(item => item.CriteriaType == ResultAnalysisCriteriaType.Parity && item.CriteriaId == Result.RatioOfRegularOnIrregularCoveringOnCovering).ToList();
            coveringAnalysisResults.Add(coveringAnalysisDetailResult);

            coveringAnalysisDetailResult = new CoveringAnalysisResult() { CriteriaType = ResultAnalysisCriteriaType.Parity, SortNo = 6 + nbClassCoveringOnCovering + 3, CriteriaId = Result.RatioOfRegular21OnRegular42CoveringOnCovering, Number = tabCalculation[NoOfCoveringOnCoveringRegular42Kind, 0] != 0 ? (decimal?)Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near, (decimal)tabCalculation[NoOfCoveringOnCoveringRegular21Kind, 0] / (decimal)tabCalculation[NoOfCoveringOnCoveringRegular42Kind, 0], 1) : null };
            coveringAnalysisDetailResult.CoveringAnalysisParityResults = coveringAnalysisDetailParityResults.Where(item => item.CriteriaType == ResultAnalysisCriteriaType.Parity && item.CriteriaId == Result.RatioOfRegular21OnRegular42CoveringOnCovering).ToList();
            coveringAnalysisResults.Add(coveringAnalysisDetailResult);

            // ISS 1006-1012
            for (int parity = 1; parity <= nbFingerTableau; parity++)
            {
                // These follow-up entries use CriteriaType FarrowingOrderKind and are appended to
                // the same list after the parity-type totals have already copied their entries.
                // The Number and Rate rules are the same as above, and the reference is the count
                // of rank-2 returns.
                CoveringAnalysisParityResult coveringAnalysisDetailParityResult2 = new CoveringAnalysisParityResult() { CriteriaType = ResultAnalysisCriteriaType.FarrowingOrderKind, CriteriaId = Result.NumberOfFollowUpToCoveringOnCovering, ParityId = parity, Number = !coveringAnalysisDetails.IsEmpty() ? (decimal?)tabDetail[NoOfFollowUpToCoveringOnCoveringKind, parity] : null, Rate = tabDetail[NoOfFollowUpToCoveringOnCoveringKind, 0] != 0 ? (decimal?)Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near, (decimal)tabDetail[NoOfFollowUpToCoveringOnCoveringKind, parity] / (decimal)tabDetail[NoOfFollowUpToCoveringOnCoveringKind, 0] * 100, 0) : null };
                coveringAnalysisDetailParityResults.Add(coveringAnalysisDetailParityResult2);

                for (int i = 0; i <= ISS; i++)
                {
                    // As for the return classes, index 0 is a header without values. Class i
                    // carries SubCriterionIndex i − 1, and its Rate is its share of the follow-ups
                    // whose weaning interval is known.
                    if (i == 0)
                    {
                        coveringAnalysisDetailParityResult2 = new CoveringAnalysisParityResult() { CriteriaType = ResultAnalysisCriteriaType.FarrowingOrderKind, CriteriaId = Result.NumberOfFollowUpToCoveringOnCoveringKnowIntervalWeaningFirstCovering, ParityId = parity };
                    }
                    else
                    {
                        coveringAnalysisDetailParityResult2 = new CoveringAnalysisParityResult() { CriteriaType = ResultAnalysisCriteriaType.FarrowingOrderKind, CriteriaId = Result.NumberOfFollowUpToCoveringOnCoveringKnowIntervalWeaningFirstCovering, SubCriterionIndex = i - 1, ParityId = parity, Number = !coveringAnalysisDetails.IsEmpty() ? (decimal?)tabDetail[IQIPISSXKind + i, parity] : null, Rate = tabDetail[NoOfFollowUpToCoveringOnCoveringKnowIntervalWeaningFirstCoveringKind, parity] != 0 ? (decimal?)Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near, (decimal)tabDetail[IQIPISSXKind + i, parity] / (decimal)tabDetail[NoOfFollowUpToCoveringOnCoveringKnowIntervalWeaningFirstCoveringKind, parity] * 100, 0) : null };
                    }
                    coveringAnalysisDetailParityResults.Add(coveringAnalysisDetailParityResult2);
                }

                // The average weaning-to-first-covering interval for a parity is the interval sum
                // divided by the number of known intervals, to one decimal. It is null when none
                // is known.
                coveringAnalysisDetailParityResult2 = new CoveringAnalysisParityResult() { CriteriaType = ResultAnalysisCriteriaType.FarrowingOrderKind, CriteriaId = Result.AverageInterval, ParityId = parity, Number = tabDetail[NoOfFollowUpToCoveringOnCoveringKnowIntervalWeaningFirstCoveringKind, parity] != 0 ? (decimal?)Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near, (decimal)tabDetail[SumOfCoveringIntervalWeaningFirstCoveringKnowKind, parity] / (decimal)tabDetail[NoOfFollowUpToCoveringOnCoveringKnowIntervalWeaningFirstCoveringKind, parity], 1) : null };
                coveringAnalysisDetailParityResults.Add(coveringAnalysisDetailParityResult2);
            }

            // Nb de truies
            coveringAnalysisDetailResult = new CoveringAnalysisResult() { CriteriaType = ResultAnalysisCriteriaType.FarrowingOrderKind, SortNo = 1, CriteriaId = Result.NumberOfFollowUpToCoveringOnCovering, Number = !coveringAnalysisDetails.IsEmpty() ? (decimal?)tabDetail[NoOfFollowUpToCoveringOnCoveringKind, 0] : null };
            // The follow-up totals restart SortNo at 1. They are kept apart from the parity-type
            // rows by CriteriaType FarrowingOrderKind.
            coveringAnalysisDetailResult.CoveringAnalysisParityResults = coveringAnalysisDetailParityResults.Where(item => item.CriteriaType == ResultAnalysisCriteriaType.FarrowingOrderKind && item.CriteriaId == Result.NumberOfFollowUpToCoveringOnCovering).ToList();
            coveringAnalysisResults.Add(coveringAnalysisDetailResult);

            for (int i = 0; i <= ISS; i++)
            {
                if (i == 0)
                {
                    // The header row takes SortNo 2 and the class rows take 3 to 2 + ISS. Each row
                    // collects the matching parity entries by SubCriterionIndex, with null for the
                    // header.
                    coveringAnalysisDetailResult = new CoveringAnalysisResult() { CriteriaType = ResultAnalysisCriteriaType.FarrowingOrderKind, SortNo = 2 + i, CriteriaId = Result.NumberOfFollowUpToCoveringOnCoveringKnowIntervalWeaningFirstCovering, CoveringAnalysisParityResults = coveringAnalysisDetailParityResults.Where(item => item.CriteriaType == ResultAnalysisCriteriaType.FarrowingOrderKind && item.CriteriaId == Result.NumberOfFollowUpToCoveringOnCoveringKnowIntervalWeaningFirstCovering && item.SubCriterionIndex == null).ToList() };
                }
                else
                {
                    coveringAnalysisDetailResult = new CoveringAnalysisResult() { CriteriaType = ResultAnalysisCriteriaType.FarrowingOrderKind, SortNo = 2 + i, CriteriaId = Result.NumberOfFollowUpToCoveringOnCoveringKnowIntervalWeaningFirstCovering, SubCriterionIndex = i - 1, Number = !coveringAnalysisDetails.IsEmpty() ? (decimal?)tabDetail[IQIPISSXKind + i, 0] : null, Rate = tabDetail[NoOfFollowUpToCoveringOnCoveringKnowIntervalWeaningFirstCoveringKind, 0] != 0 ? (decimal?)Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near, (decimal)tabDetail[IQIPISSXKind + i, 0] / (decimal)tabDetail[NoOfFollowUpToCoveringOnCoveringKnowIntervalWeaningFirstCoveringKind, 0] * 100, 0) : null };
                    coveringAnalysisDetailResult.CoveringAnalysisParityResults = coveringAnalysisDetailParityResults.Where(item => item.CriteriaType == ResultAnalysisCriteriaType.FarrowingOrderKind && item.CriteriaId == Result.NumberOfFollowUpToCoveringOnCoveringKnowIntervalWeaningFirstCovering && item.SubCriterionIndex == i - 1).ToList();
                }
                coveringAnalysisResults.Add(coveringAnalysisDetailResult);
            }

            // The average row comes last, with SortNo 3 + ISS. Its CriteriaId AverageInterval is
            // the one that CalculationChartWeaningFirstCoveringIntervalByParityInterval looks for.
            coveringAnalysisDetailResult = new CoveringAnalysisResult() { CriteriaType = ResultAnalysisCriteriaType.FarrowingOrderKind, SortNo = 2 + ISS + 1, CriteriaId = Result.AverageInterval, Number = tabDetail[NoOfFollowUpToCoveringOnCoveringKnowIntervalWeaningFirstCoveringKind, 0] != 0 ? (decimal?)Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near, (decimal)tabDetail[SumOfCoveringIntervalWeaningFirstCoveringKnowKind, 0] / (decimal)tabDetail[NoOfFollowUpToCoveringOnCoveringKnowIntervalWeaningFirstCoveringKind, 0], 1) : null };
            coveringAnalysisDetailResult.CoveringAnalysisParityResults = coveringAnalysisDetailParityResults.Where(item => item.CriteriaType == ResultAnalysisCriteriaType.FarrowingOrderKind && item.CriteriaId == Result.AverageInterval).ToList();
            coveringAnalysisResults.Add(coveringAnalysisDetailResult);

            // The list holds the parity-type totals first and then the follow-up totals, each row
            // carrying its own per-parity entries.
            return coveringAnalysisResults;
        }

        /// <summary>
        /// Calcul du nombre de classes sur l'ISS
        /// </summary>
        /// <param name="preferenceReturnAnalysis">Preference</param>
        /// <returns>Nombre de classes sur l'ISS</returns>
        private static int GetNbClass(PreferenceReturnAnalysis preferenceReturnAnalysis)
        {
            // The number of classes is the position of the first unset bound from MaxGroup2 on.
            // For example, bounds 1 to 4 set and MaxGroup5 missing give 5 classes. When every
            // bound is set the result is 10, and MaxGroup1 is never checked.
            if (!preferenceReturnAnalysis.MaxGroup2.HasValue)
            {
                return 2;
            }
            if (!preferenceReturnAnalysis.MaxGroup3.HasValue)
            {
                return 3;
            }
            if (!preferenceReturnAnalysis.MaxGroup4.HasValue)
            {
                return 4;
            }
            if (!preferenceReturnAnalysis.MaxGroup5.HasValue)
            {
                return 5;
            }
            if (!preferenceReturnAnalysis.MaxGroup6.HasValue)
            {
                return 6;
            }
            if (!preferenceReturnAnalysis.MaxGroup7.HasValue)
            {
                return 7;
            }
            if (!preferenceReturnAnalysis.MaxGroup8.HasValue)
            {
                return 8;
            }
            if (!preferenceReturnAnalysis.MaxGroup9.HasValue)
            {
                return 9;
            }
            return 10;
        }

        /// <summary>
        /// Calcul du numero d'interval en fonction d'une valeur
        /// </summary>
        /// <param name="preferenceReturnAnalysis">Préferences permettant le calcul</param>
        /// <param name="intervalsNumber">Nb d'intervals</param>
        /// <param name="intervalValue">Valeur</param>
        /// <returns>Numero d'interval</returns>
        private static int GetIntervalId(PreferenceReturnAnalysis preferenceReturnAnalysis, int intervalsNumber, int intervalValue)
        {
            // Bounds are inclusive upper limits tried in order, and the last class takes
            // everything above the previous bound. For example, with 5 classes and bounds 17, 25,
            // 37, 46, a value of 22 gives 2 and a value of 50 gives 5. A comparison against an
            // unset bound is false under lifted nullable rules.
            if (intervalValue <= preferenceReturnAnalysis.MaxGroup1)
            {
                return 1;
            }
            if (intervalsNumber == 2 && intervalValue > preferenceReturnAnalysis.MaxGroup1)
            {
                return 2;
            }
            if (intervalValue <= preferenceReturnAnalysis.MaxGroup2)
            {
                return 2;
            }
            if (intervalsNumber == 3 && intervalValue > preferenceReturnAnalysis.MaxGroup2)
            {
                return 3;
            }
            if (intervalValue <= preferenceReturnAnalysis.MaxGroup3)
            {
                return 3;
            }
            if (intervalsNumber == 4 && intervalValue > preferenceReturnAnalysis.MaxGroup3)
            {
                return 4;
            }
            if (intervalValue <= preferenceReturnAnalysis.MaxGroup4)
            {
                return 4;
            }
            if (intervalsNumber == 5 && intervalValue > preferenceReturnAnalysis.MaxGroup4)
            {
                return 5;
            }
            if (intervalValue <= preferenceReturnAnalysis.MaxGroup5)
            {
                return 5;
            }
            if (intervalsNumber == 6 && intervalValue > preferenceReturnAnalysis.MaxGroup5)
            {
                return 6;
            }
            if (intervalValue <= preferenceReturnAnalysis.MaxGroup6)
            {
                return 6;
            }
            if (intervalsNumber == 7 && intervalValue > preferenceReturnAnalysis.MaxGroup6)
            {
                return 7;
            }
            if (intervalValue <= preferenceReturnAnalysis.MaxGroup7)
            {
                return 7;
            }
            if (intervalsNumber == 8 && intervalValue > preferenceReturnAnalysis.MaxGroup7)
            {
                return 8;
            }
            if (intervalValue <= preferenceReturnAnalysis.MaxGroup8)
            {
                return 8;
            }
            if (intervalsNumber == 9 && intervalValue > preferenceReturnAnalysis.MaxGroup8)
            {
                return 9;
            }
            if (intervalValue <= preferenceReturnAnalysis.MaxGroup9)
            {
                return 9;
            }
            if (intervalValue > preferenceReturnAnalysis.MaxGroup9)
            {
                return 10;
            }
            // 0 is returned when no rule matches, for example when a bound needed for the given
            // class count is unset. In the results method that value is used directly as a row
            // offset.
            return 0;
        }

        /// <summary>
        /// Retourne le libellé de l'intervalle d'une parité
        /// </summary>
        /// <param name="parityId">Identifiant de la parité</param>
        /// <param name="maxGroup1">Valeur max de l'intervalle 1</param>
        /// <param name="maxGroup2">Valeur max de l'intervalle 2</param>
        /// <param name="maxGroup3">Valeur max de l'intervalle 3</param>
        /// <param name="maxGroup4">Valeur max de l'intervalle 4</param>
        /// <param name="maxGroup5">Valeur max de l'intervalle 5</param>
        /// <returns>Le libellé de l'intervalle</returns>
        public static string GetParityIntervalLabel(int parityId, int maxGroup1, int maxGroup2, int maxGroup3, int maxGroup4, int maxGroup5)
        {
            string parityIntervalLabel = string.Empty;
            int parityIntervalMin = 0;
            Int32? parityIntervalMax = null;

            // Parity class k spans from the previous bound + 1 up to bound k. Class 1 starts at 0,
            // and class 6 has no upper limit.
            switch (parityId)
            {
                case 1:
                    parityIntervalMax = maxGroup1;
                    parityIntervalMin = 0;
                    break;

                case 2:
                    parityIntervalMax = maxGroup2;
                    parityIntervalMin = maxGroup1 + 1;
                    break;

                case 3:
                    parityIntervalMax = maxGroup3;
                    parityIntervalMin = maxGroup2 + 1;
                    break;

                case 4:
                    parityIntervalMax = maxGroup4;
                    parityIntervalMin = maxGroup3 + 1;
                    break;

                case 5:
                    parityIntervalMax = maxGroup5;
                    parityIntervalMin = maxGroup4 + 1;
                    break;

                case 6:
                    parityIntervalMax = null;
                    parityIntervalMin = maxGroup5 + 1;
                    break;
            }

            // A class wider than one value gets the range text, and a one-value class gets the
            // single-value text. For example, with bounds 1 and 2, class 1 is 0 to 1 and class 2
            // is just 2. A parityId outside 1–6 keeps min 0 with no max, and so is labelled as at
            // least 0.
            if (parityIntervalMax.HasValue)
            {
                if (parityIntervalMax > parityIntervalMin)
                {
                    parityIntervalLabel = ApplicationResources.Instance.GetString("Core.Breeding.Results.ReturnAnalyses.ResultReturnAnalysisForm.ParityInterval", parityIntervalMin, parityIntervalMax.Value);
                }
                else
                {
                    parityIntervalLabel = ApplicationResources.Instance.GetString("Core.Breeding.Results.ReturnAnalyses.ResultReturnAnalysisForm.Value", parityIntervalMax.Value);
                }
            }
            else
            {
                parityIntervalLabel = ApplicationResources.Instance.GetString("Core.Breeding.Results.ReturnAnalyses.ResultReturnAnalysisForm.ParityUpperOrEqualsTo", parityIntervalMin);
            }
            return parityIntervalLabel;
        }

        /// <summary>
        /// Retourne le libellé de l'intervalle du retour sur retour
        /// </summary>
        /// <param name="subCriterionIndex">Index de la sous-colonne</param>
        /// <param name="maxGroup1">Valeur max de l'intervalle 1</param>
        /// <param name="maxGroup2">Valeur max de l'intervalle 2</param>
        /// <param name="maxGroup3">Valeur max de l'intervalle 3</param>
        /// <param name="maxGroup4">Valeur max de l'intervalle 4</param>
        /// <returns>Le libellé de l'intervalle</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Traduction manquante")]
        public static string GetIntervalCoveringOnCoveringLabel(int subCriterionIndex, int maxGroup1, int? maxGroup2, int? maxGroup3, int? maxGroup4)
        {
            string intervalLabel = string.Empty;

            // The indexes follow the result order: 0 premature up to bound 1, 1 regular 21, 2
            // irregular, 3 regular 42, and 4 late above bound 4. Any other index returns the empty
            // string. An unset nullable bound makes its + 1 value null as well.
            switch (subCriterionIndex)
            {
                case 0:
                    intervalLabel = ApplicationResources.Instance.GetString("Core.Breeding.Results.ReturnAnalyses.ResultReturnAnalysisForm.CoveringOnCoveringIntervalPremature", 0, maxGroup1);
                    break;
                case 1:
                    intervalLabel = ApplicationResources.Instance.GetString("Core.Breeding.Results.ReturnAnalyses.ResultReturnAnalysisForm.CoveringOnCoveringIntervalRegular21", maxGroup1 + 1, maxGroup2);
                    break;
                case 2:
                    intervalLabel = ApplicationResources.Instance.GetString("Core.Breeding.Results.ReturnAnalyses.ResultReturnAnalysisForm.CoveringOnCoveringIntervalIrregular", maxGroup2 + 1, maxGroup3);
                    break;
                case 3:
                    intervalLabel = ApplicationResources.Instance.GetString("Core.Breeding.Results.ReturnAnalyses.ResultReturnAnalysisForm.CoveringOnCoveringIntervalRegular42", maxGroup3 + 1, maxGroup4);
                    break;
                case 4:
                    // The late class has only a lower limit, one day above the fourth bound.
                    intervalLabel = ApplicationResources.Instance.GetString("Core.Breeding.Results.ReturnAnalyses.ResultReturnAnalysisForm.CoveringOnCoveringIntervalLate", maxGroup4 + 1);
                    break;
            }

            return intervalLabel;
        }

        /// <summary>
        /// Retourne le libellé de l'intervalle de l'intervalleSevrageRC
        /// </summary>
        /// <param name="subCriterionIndex">Index de la sous-colonne</param>
        /// <param name="maxGroup1">Valeur max de l'intervalle 1</param>
        /// <param name="maxGroup2">Valeur max de l'intervalle 2</param>
        /// <param name="maxGroup3">Valeur max de l'intervalle 3</param>
        /// <param name="maxGroup4">Valeur max de l'intervalle 4</param>
        /// <param name="maxGroup5">Valeur max de l'intervalle 5</param>
        /// <param name="maxGroup6">Valeur max de l'intervalle 6</param>
        /// <param name="maxGroup7">Valeur max de l'intervalle 7</param>
        /// <param name="maxGroup8">Valeur max de l'intervalle 8</param>
        /// <param name="maxGroup9">Valeur max de l'intervalle 9</param>
        /// <returns>Le libellé de l'intervalle</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1505:AvoidUnmaintainableCode", Justification = "Code généré automatiquement par PORC POWER (note 84/100)")]
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Code généré automatiquement par PORC POWER (note 84/100)")]
        public static string GetIntervalISS1Label(int subCriterionIndex, int maxGroup1, int? maxGroup2, int? maxGroup3, int? maxGroup4, int? maxGroup5, int? maxGroup6, int? maxGroup7, int? maxGroup8, int? maxGroup9)
        {
            string intervalLabel = string.Empty;
            Int32? intervalMin = null;
            Int32? intervalMax = null;

            // Indexes 0–9 map to classes 1–10 with the same bound pattern as the parity label.
            switch (subCriterionIndex)
            {
                case 0:
                    intervalMax = maxGroup1;
                    intervalMin = 0;
                    break;

                case 1:
                    intervalMax = maxGroup2;
                    intervalMin = maxGroup1 + 1;
                    break;

                case 2:
                    intervalMax = maxGroup3;
                    // The lower limit uses GetValueOrDefault, so an unset previous bound gives 1
                    // rather than null. The upper limit stays null when its bound is unset, and
                    // the label then switches to the open-ended form.
                    intervalMin = maxGroup2.GetValueOrDefault() + 1;
                    break;

                case 3:
                    intervalMax = maxGroup4;
                    intervalMin = maxGroup3.GetValueOrDefault() + 1;
                    break;

                case 4:
                    intervalMax = maxGroup5;
                    intervalMin = maxGroup4.GetValueOrDefault() + 1;
                    break;

                case 5:
                    intervalMax = maxGroup6;
                    intervalMin = maxGroup5.GetValueOrDefault() + 1;
                    break;

                case 6:
                    intervalMax = maxGroup7;
                    intervalMin = maxGroup6.GetValueOrDefault() + 1;
                    break;

                case 7:
                    intervalMax = maxGroup8;
                    intervalMin = maxGroup7.GetValueOrDefault() + 1;
                    break;

                case 8:
                    intervalMax = maxGroup9;
                    intervalMin = maxGroup8.GetValueOrDefault() + 1;
                    break;

                case 9:
                    intervalMax = null;
                    intervalMin = maxGroup9.GetValueOrDefault() + 1;
                    break;
            }

            // A range is shown when the upper limit exceeds the lower one, and a single value
            // otherwise. With no upper limit, the open-ended label is used. An index outside 0–9
            // leaves both limits null and returns the empty string.
            if (intervalMax.HasValue)
            {
                if (intervalMax.Value > intervalMin.GetValueOrDefault())
                {
                    intervalLabel = ApplicationResources.Instance.GetString("Core.Breeding.Results.ReturnAnalyses.ResultReturnAnalysisForm.Interval", intervalMin.GetValueOrDefault(), intervalMax.Value);
                }
                else
                {
                    intervalLabel = ApplicationResources.Instance.GetString("Core.Breeding.Results.ReturnAnalyses.ResultReturnAnalysisForm.Value", intervalMax.Value);
                }
            }
            else if (intervalMin.HasValue)
            {
                intervalLabel = ApplicationResources.Instance.GetString("Core.Breeding.Results.ReturnAnalyses.ResultReturnAnalysisForm.UpperOrEqualsTo", intervalMin.Value);
            }

            return intervalLabel;
        }

        /// <summary>
        /// Calcul des elements graphique pour le taux de retour par intervalle
        /// </summary>
        /// <param name="coveringAnalysisResults">Resultats de l'analyse</param>
        /// <param name="maxGroup1">Limite du groupe 1</param>
        /// <param name="maxGroup2">Limite du groupe 2</param>
        /// <param name="maxGroup3">Limite du groupe 3</param>
        /// <param name="maxGroup4">Limite du groupe 4</param>
        /// <returns>Elements du graphique</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Traduction manquante")]
        public static List<ReturnAnalysisGraph> CalculationChartReturnByInterval(List<CoveringAnalysisResult> coveringAnalysisResults, int maxGroup1, int? maxGroup2, int? maxGroup3, int? maxGroup4)
        {
            List<ReturnAnalysisGraph> returnAnalysisGraphs = new List<ReturnAnalysisGraph>();

            // Only the top-level class rows of the return interval are plotted, selected by a
            // non-null SubCriterionIndex. The header row is left out. Rate is rounded to whole
            // numbers, with a missing rate shown as 0, and Number is passed through, so it can be
            // null.
            foreach (var item in coveringAnalysisResults.Where(item => item.CriteriaId == Result.IntervalBetweenCoveringOnCovering && item.SubCriterionIndex.HasValue).ToList())
            {
                returnAnalysisGraphs.Add(new ReturnAnalysisGraph()
                {
                    Name = GetIntervalCoveringOnCoveringLabel(item.SubCriterionIndex.Value,
                                                                                  maxGroup1,
                                                                                  maxGroup2,
                                                                                  maxGroup3,
                                                                                  maxGroup4),
                    Number = item.Number,
                    Rate = Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near, item.Rate.GetValueOrDefault(), 0),

                    ToolTipText = ApplicationResources.Instance.GetString("Core.Breeding.Results.ReturnAnalyses.ResultReturnAnalysisForm.ToolTipTextGraph1", Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near, item.Rate.GetValueOrDefault(), 0), item.Number)
                });
            }

            return returnAnalysisGraphs;
        }

        /// <summary>
        /// Calcul des elements graphique pour l'interval du premier sevrage au premier retour
        /// </summary>
        /// <param name="coveringAnalysisResults">Resultats de l'analyse</param>
        /// <param name="maxGroup1">Limite du groupe 1</param>
        /// <param name="maxGroup2">Limite du groupe 2</param>
        /// <param name="maxGroup3">Limite du groupe 3</param>
        /// <param name="maxGroup4">Limite du groupe 4</param>
        /// <param name="maxGroup5">Limite du groupe 5</param>
        /// <param name="maxGroup6">Limite du groupe 6</param>
        /// <param name="maxGroup7">Limite du groupe 7</param>
        /// <param name="maxGroup8">Limite du groupe 8</param>
        /// <param name="maxGroup9">Limite du groupe 9</param>
        /// <returns>Elements du graphique</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Traduction manquante")]
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1505:AvoidUnmaintainableCode", Justification = "Code généré automatiquement par PORC POWER (note 77/100)")]
        public static List<ReturnAnalysisGraph> CalculationChartReturnByWeaningFirstCoveringInterval(List<CoveringAnalysisResult> coveringAnalysisResults, int maxGroup1, int? maxGroup2, int? maxGroup3, int? maxGroup4, int? maxGroup5, int? maxGroup6, int? maxGroup7, int? maxGroup8, int? maxGroup9)
        {
            List<ReturnAnalysisGraph> returnAnalysisGraphs = new List<ReturnAnalysisGraph>();

            // This works the same way for the weaning-to-first-covering classes. The labels come
            // from GetIntervalISS1Label, and the tooltip receives the number before the rate,
            // while the previous chart passes the rate first.
            foreach (var item in coveringAnalysisResults.Where(item => item.CriteriaId == Result.NumberOfFollowUpToCoveringOnCoveringKnowIntervalWeaningFirstCovering && item.SubCriterionIndex.HasValue).ToList())
            {
                returnAnalysisGraphs.Add(new ReturnAnalysisGraph()
                {
                    Name = GetIntervalISS1Label(item.SubCriterionIndex.Value,
                                                                                  maxGroup1,
                                                                                  maxGroup2,
                                                                                  maxGroup3,
                                                                                  maxGroup4,
                                                                                  maxGroup5,
                                                                                  maxGroup6,
                                                                                  maxGroup7,
                                                                                  maxGroup8,
                                                                                  maxGroup9),
                    Number = item.Number,
                    Rate = Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near, item.Rate.GetValueOrDefault(), 0),

                    ToolTipText = ApplicationResources.Instance.GetString("Core.Breeding.Results.ReturnAnalyses.ResultReturnAnalysisForm.ToolTipTextGraph2", item.Number, Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near, item.Rate.GetValueOrDefault(), 0))
                });
            }

            return returnAnalysisGraphs;
        }

        /// <summary>
        /// Calcul des elements graphique pour le taux de retour par intervalle de parite
        /// </summary>
        /// <param name="kind">Type de periode</param>
        /// <param name="coveringAnalysisResults">Resultats de l'analyse</param>
        /// <param name="maxGroup1">Limite du groupe 1</param>
        /// <param name="maxGroup2">Limite du groupe 2</param>
        /// <param name="maxGroup3">Limite du groupe 3</param>
        /// <param name="maxGroup4">Limite du groupe 4</param>
        /// <param name="maxGroup5">Limite du groupe 5</param>
        /// <returns>Elements du graphique</returns>
        public static List<ReturnAnalysisGraph> CalculationChartReturnByParityInterval(ReturnAnalysisPeriodKind kind, List<CoveringAnalysisResult> coveringAnalysisResults, int maxGroup1, int maxGroup2, int maxGroup3, int maxGroup4, int maxGroup5)
        {
            List<ReturnAnalysisGraph> returnAnalysisGraphs = new List<ReturnAnalysisGraph>();

            CoveringAnalysisResult coveringAnalysisResult = null;

            // The chart reads the return rate row of the given period mode. Any other mode, or a
            // result list without that row, yields an empty list.
            if (kind == ReturnAnalysisPeriodKind.ByBreedEvent)
            {
                coveringAnalysisResult = coveringAnalysisResults.FirstOrDefault(item => item.CriteriaId == Result.RateOfReturnOnCoveringByParityAndByBreedEvent);
            }
            else if (kind == ReturnAnalysisPeriodKind.ByElevageByDate)
            {
                coveringAnalysisResult = coveringAnalysisResults.FirstOrDefault(item => item.CriteriaId == Result.RateOfReturnOnCoveringByParityAndByElevageByDate);
            }

            if (coveringAnalysisResult != null)
            {
                foreach (var item in coveringAnalysisResult.CoveringAnalysisParityResults)
                {
                    returnAnalysisGraphs.Add(new ReturnAnalysisGraph()
                    {
                        Name = GetParityIntervalLabel(item.ParityId,
                                                                                      maxGroup1,
                                                                                      maxGroup2,
                                                                                      maxGroup3,
                                                                                      maxGroup4,
                                                                                      maxGroup5),
                        Rate = Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near, item.Rate.GetValueOrDefault(), 1),

                        ToolTipText = ApplicationResources.Instance.GetString("Core.Breeding.Results.ReturnAnalyses.ResultReturnAnalysisForm.ToolTipTextGraph3", Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near, item.Rate.GetValueOrDefault(), 1))
                    });
                }
            }

            return returnAnalysisGraphs;
        }

        /// <summary>
        /// Calcul des elements graphique pour l'intervalle du premier sevrage au premier retour par intervalle de parite
        /// </summary>
        /// <param name="coveringAnalysisResults">Resultats de l'analyse</param>
        /// <param name="maxGroup1">Limite du groupe 1</param>
        /// <param name="maxGroup2">Limite du groupe 2</param>
        /// <param name="maxGroup3">Limite du groupe 3</param>
        /// <param name="maxGroup4">Limite du groupe 4</param>
        /// <param name="maxGroup5">Limite du groupe 5</param>
        /// <returns>Elements du graphique</returns>
        public static List<ReturnAnalysisGraph> CalculationChartWeaningFirstCoveringIntervalByParityInterval(List<CoveringAnalysisResult> coveringAnalysisResults, int maxGroup1, int maxGroup2, int maxGroup3, int maxGroup4, int maxGroup5)
        {
            List<ReturnAnalysisGraph> returnAnalysisGraphs = new List<ReturnAnalysisGraph>();
            // This takes the first row whose CriteriaId is AverageInterval, which is the follow-up
            // average total. It plots one point per parity, with the average rounded to one
            // decimal and a missing average shown as 0.
            CoveringAnalysisResult coveringAnalysisResult = coveringAnalysisResults.FirstOrDefault(item => item.CriteriaId == Result.AverageInterval);

            if (coveringAnalysisResult != null)
            {
                foreach (var item in coveringAnalysisResult.CoveringAnalysisParityResults)
                {
                    returnAnalysisGraphs.Add(new ReturnAnalysisGraph()
                    {
                        Name = GetParityIntervalLabel(item.ParityId,
                                                                                      maxGroup1,
                                                                                      maxGroup2,
                                                                                      maxGroup3,
                                                                                      maxGroup4,
                                                                                      maxGroup5),
                        Number = Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near, item.Number.GetValueOrDefault(), 1),

                        ToolTipText = ApplicationResources.Instance.GetString("Core.Breeding.Results.ReturnAnalyses.ResultReturnAnalysisForm.ToolTipTextGraph4", Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near, item.Number.GetValueOrDefault(), 1))
                    });
                }
            }

            return returnAnalysisGraphs;
        }

        #endregion

        #region Règles de controles

        /// <summary>
        /// Contrôle les filtres renseignés
        /// </summary>
        /// <param name="filter">Filtre à tester</param>
        /// <returns>true si ils sont cohérent, false sinon</returns>
        /// Spec 4694
        public static BusinessResult CheckFilter(FilterReturnAnalysis filter)
        {
            BusinessResult result = new BusinessResult();

            // Every check runs and adds its own error, so one call can report several problems at
            // once. The caller reads them from the returned BusinessResult.
            if (filter.ProductionUnitIds.IsEmpty())
            {
                result.AddError(() => filter.ProductionUnitIds, Lanlavik.Porc.Core.BusinessErrorKindsCore.ProductionUnitIdNeeded, "Core.Common.Errors.ProductionUnitIdNeeded");
            }

            // The order check runs only when both dates are set, and the error is attached to
            // DateTo.
            if (filter.DateFrom.HasValue && filter.DateTo.HasValue && DateHelper.IsGreaterThan(filter.DateFrom, filter.DateTo))
            {
                result.AddError(() => filter.DateTo, BusinessErrorKindsCore.FilterPeriodDateInvalid, "Core.Breeding.Filters.FilterPeriod.InvalidDateTo");
            }

            // Spec 4694 :  Les onglets classique sont accessible uniquement avec une période renseignée"
            if (!filter.DateFrom.HasValue)
            {
                // Both period dates are required. CalculationCoveringAnalysisDetails reads
                // DateFrom.Value and DateTo.Value for every covering, so a filter without them
                // cannot be analysed there.
                result.AddError(() => filter.DateFrom, BusinessErrorKindsCore.ReturnAnalysis.PeriodMandatory, "Core.Breeding.Results.ReturnAnalyses.Errors.PeriodMandatory");
            }

            if (!filter.DateTo.HasValue)
            {
                result.AddError(() => filter.DateTo, BusinessErrorKindsCore.ReturnAnalysis.PeriodMandatory, "Core.Breeding.Results.ReturnAnalyses.Errors.PeriodMandatory");
            }

            // A result with no errors means the production units and a correctly ordered period
            // are both present.
            return result;
        }

        #endregion
#endregion
    }
}
