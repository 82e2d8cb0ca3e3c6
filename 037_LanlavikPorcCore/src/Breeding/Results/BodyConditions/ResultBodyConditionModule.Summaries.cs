/*
 * Turns background-loaded body condition results into the values shown by the module's current
 * item. The detail worker's completion handler either restarts the worker for a filter queued in
 * the meantime or, on success, computes averages over the loaded details, pushes them into the
 * view, and then releases the worker. The summary builders first create one display row per
 * configured preference of the requested kind, plus one per criterion table entry for class
 * summaries, so those rows appear even without results. They then fill the matching rows from the
 * loaded summaries, placing each summary into a class column or a month slot chosen by its name.
 */
namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions
{
    #region usings

    using Lanlavik.Data;
    using Lanlavik.Porc.Core.Administration;
    using Lanlavik.Porc.Core.Breeding;
    using Lanlavik.Porc.Core.Breeding.Batches;
    using Lanlavik.Porc.Core.Breeding.Results;
    using Lanlavik.Porc.Core.Breeding.Results.BodyConditions.ResultBodyCondition;
    using Lanlavik.Porc.Core.Common;
    using Lanlavik.Porc.Core.Common.Modules;
    using Lanlavik.Porc.Core.Common.Remarks;
    using Lanlavik.Windows.Data;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;
    using System.Linq;
    using System.ServiceModel;
    #endregion

    /// <summary>
    /// Élément module des résultats de courbe de l'état corporel
    /// </summary>
    public partial class ResultBodyConditionModule : POItemModule<UIBodyConditionAnalysis, UIBodyConditionAnalysisView>
    {
        #region Private Methods

        /// <summary>
        /// Loads the details completed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.ComponentModel.RunWorkerCompletedEventArgs"/> instance containing the event data.</param>
        private void LoadDetailsCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Starts as an empty result and is replaced only when the worker finished without
            // error or cancellation and returned a value.
            BusinessResult<Dictionary<BodyConditionDetailKey, BodyConditionDetail>> result = new BusinessResult<Dictionary<BodyConditionDetailKey, BodyConditionDetail>>();

            // When a filter is queued in _nextFilter, the result that just arrived is discarded
            // and the worker is run again with that filter, so the view only shows the most
            // recently requested load.
            if (_nextFilter != null)
            {
                // The worker is normally still alive on this path, but it is created again if it
                // was released.
                if (_detailBackgroundWorker == null)
                {
                    CreateDetailBackgroundWorker();
                }

                // The specification id and today's date are read when the worker restarts, not
                // when the filter was queued.
                _detailBackgroundWorker.RunWorkerAsync(new LoadDetailParameter { SpecificationId = UserContext.Current.Specification.Id, Filter = _nextFilter, Today = DateTime.Today });

                // Cleared after the restart so the next completion takes the normal branch unless
                // another filter is queued meanwhile. The worker is not released here, so this
                // method runs again when the new load completes.
                this._nextFilter = null;
            }
            else
            {
                // Errors, cancellation and a null result skip the update and leave the current
                // item untouched, but the worker is still released below.
                if (e.Error == null && !e.Cancelled && e.Result != null)
                {
                    // Only the dictionary's values are used below; the keys are dropped.
                    result = e.Result as BusinessResult<Dictionary<BodyConditionDetailKey, BodyConditionDetail>>;
                    // Without a current item the loaded data has nowhere to go and is discarded.
                    if (CurrentItem != null)
                    {
                        // Both criteria default to new instances, so the view receives an empty
                        // criterion rather than null when no detail carries one.
                        SowCareerResultCriterion criterionAverageParity = new SowCareerResultCriterion();
                        SowCareerResultCriterion criterionAverageCareer = new SowCareerResultCriterion();
                        List<BodyConditionValue> averageBodyConditions = new List<BodyConditionValue>();
                        // Eight slots, passed to the averaging rule and later stored as the
                        // gain/loss averages. Because it is the same array instance, whatever the
                        // rule writes into it is what the view receives.
                        decimal?[] businessDetailAver = new decimal?[8];
                        List<BodyConditionDetail> businessDetailsColl = result.Value.Values.ToList();
                        averageBodyConditions = BodyConditionRule.CalculateBodyConditionAverage(businessDetailsColl, businessDetailAver);

                        List<SowCareerResultSemiElaboratedCriterion> parityCriterionSemiElaboratedCollection = new List<SowCareerResultSemiElaboratedCriterion>();
                        List<SowCareerResultSemiElaboratedCriterion> careerCriterionSemiElaboratedCollection = new List<SowCareerResultSemiElaboratedCriterion>();

                        // Details without a parity or career criterion are skipped, so each
                        // average covers only the details that have one. For example, three
                        // details where one lacks a career criterion give a parity average over
                        // three and a career average over two.
                        foreach (BodyConditionDetail detailItem in businessDetailsColl)
                        {
                            if (detailItem.ParitySemiElaboratedCriterion != null)
                            {
                                parityCriterionSemiElaboratedCollection.Add(detailItem.ParitySemiElaboratedCriterion);
                            }
                            if (detailItem.CareerSemiElaboratedCriterion != null)
                            {
                                careerCriterionSemiElaboratedCollection.Add(detailItem.CareerSemiElaboratedCriterion);
                            }
                        }

                        // The averaging rule is only called with a non-empty list; otherwise the
                        // empty default from above is kept.
                        if (parityCriterionSemiElaboratedCollection.IsNotNullOrEmpty())
                        {
                            criterionAverageParity = SowCareerCriterionRule.CalculationAverageCareerCriterion(parityCriterionSemiElaboratedCollection);
                        }
                        if (careerCriterionSemiElaboratedCollection.IsNotNullOrEmpty())
                        {
                            criterionAverageCareer = SowCareerCriterionRule.CalculationAverageCareerCriterion(careerCriterionSemiElaboratedCollection);
                        }

                        // The details list is assigned before CurrentItem.Details is read below to
                        // attach the collection handler.
                        CurrentItem.SetValueWithoutEdit<UIBodyConditionAnalysisView, BodyConditionDetail, BodyConditionDetailView, ListView<BodyConditionDetailView>>(UIBodyConditionAnalysisView.DetailsProperty, businessDetailsColl);
                        CurrentItem.SetValueWithoutEdit<UIBodyConditionAnalysisView, SowCareerResultCriterion, SowCareerResultCriterionView>(UIBodyConditionAnalysisView.AverageParityCriterionProperty, criterionAverageParity);
                        CurrentItem.SetValueWithoutEdit<UIBodyConditionAnalysisView, SowCareerResultCriterion, SowCareerResultCriterionView>(UIBodyConditionAnalysisView.AverageCareerCriterionProperty, criterionAverageCareer);
                        CurrentItem.SetValueWithoutEdit<UIBodyConditionAnalysisView, BodyConditionValue, BodyConditionValueView, ListView<BodyConditionValueView>>(UIBodyConditionAnalysisView.AverageBodyConditionsProperty, averageBodyConditions);
                        CurrentItem.SetValueWithoutEdit<UIBodyConditionAnalysisView, decimal?[]>(UIBodyConditionAnalysisView.AverageBodyConditionGainLossProperty, businessDetailAver);
                        // Flipping the flag instead of setting it to true makes it change on every
                        // load, so anything watching it for changes fires each time.
                        CurrentItem.TotalChanged = !CurrentItem.TotalChanged;
                        // Removing before adding keeps at most one subscription of this handler on
                        // the collection across repeated loads.
                        CurrentItem.Details.FilteredCollectionChanged -= Details_FilteredCollectionChanged;
                        CurrentItem.Details.FilteredCollectionChanged += Details_FilteredCollectionChanged;
                        RefreshReportingContextualRibbon();
                        // Toggled in the same way as TotalChanged, so each completed load is
                        // signalled as a change.
                        IsDetailsCompleted = !IsDetailsCompleted;
                    }
                }

                // Reached on every completion without a queued filter, whether or not it
                // succeeded. The handlers are detached and the worker is disposed and cleared, so
                // a later load starts with a fresh worker.
                _detailBackgroundWorker.DoWork -= LoadDetails;
                _detailBackgroundWorker.RunWorkerCompleted -= LoadDetailsCompleted;
                _detailBackgroundWorker.Dispose();
                _detailBackgroundWorker = null;
            }
        }

        /// <summary>
        /// Builds the class-summary rows for one body condition kind. It adds an Event row per
        /// preference of that kind, then a Criterion row per criterion table entry of that kind
        /// whose layout code isn't Performance, and then fills the rows from classSummary. Rows are
        /// returned in that order.
        /// </summary>
        private List<UIBodyConditionClassesSummary> FmtAnalyseClassSummary(BodyConditionKind bodyConditionKind, List<PreferenceBodyConditionRemark> preferenceBodyConditionRemarks, List<Remark> remarks, List<BodyConditionSummary> classSummary)
        {
            List<UIBodyConditionClassesSummary> tmp = new List<UIBodyConditionClassesSummary>();
            UIBodyConditionClassesSummary tmpSummary = new UIBodyConditionClassesSummary();
            // Code pour affichage forcé des préférences qui ne renvoient pas de résultats
            foreach (PreferenceBodyConditionRemark preference in preferenceBodyConditionRemarks.Where(item => item.BodyConditionKind == bodyConditionKind))
            {
                // Event rows set only the kind and event in their key; the criterion keeps
                // whatever a new BodyConditionKey holds, so only summaries with that same
                // criterion value match them.
                tmp.Add(new UIBodyConditionClassesSummary { Kind = BodyConditionSummaryKind.Event, BodyConditionKey = new BodyConditionKey { BodyConditionKind = preference.BodyConditionKind, BodyConditionEvent = preference.BodyConditionEvent}, Name = BodyConditionRule.GetBodyConditionHeader(preferenceBodyConditionRemarks, remarks, preference.BodyConditionKind, preference.BodyConditionEvent) });
            }
            // Code pour affichage forcé des préférences qui ne renvoient pas de résultats
            var bodyConditionCriterionTablePerformances = BodyConditionCriterionTablePerformanceDataProvider.Instance.LoadBodyConditionCriterionTablePerformances();
            foreach (BodyConditionCriterionTablePerformance item in bodyConditionCriterionTablePerformances.Where(item => item.Key.BodyConditionKind == bodyConditionKind && item.BodyConditionCriterionTablePerformanceLayoutCode != BodyConditionCriterionTablePerformanceLayoutCode.Performance))
            {
                // Criterion rows keep the table entry's key and layout code, and their names come
                // from the criterion header rather than the event header.
                tmp.Add(new UIBodyConditionClassesSummary { Kind = BodyConditionSummaryKind.Criterion, BodyConditionKey = item.Key, BodyConditionCriterionTablePerformanceLayoutCode = item.BodyConditionCriterionTablePerformanceLayoutCode, Name = BodyConditionRule.GetCriterionHeader(preferenceBodyConditionRemarks, remarks, item.Key.BodyConditionKind, item.Key.BodyConditionCriterion) });
            }

            foreach (var detail in classSummary)
            {
                // A summary is matched on kind, event and criterion together. The first matching
                // row wins, and summaries that match no row are dropped.
                tmpSummary = tmp.FirstOrDefault(item => item.BodyConditionKey.BodyConditionKind == detail.BodyConditionKey.BodyConditionKind && item.BodyConditionKey.BodyConditionEvent == detail.BodyConditionKey.BodyConditionEvent && item.BodyConditionKey.BodyConditionCriterion == detail.BodyConditionKey.BodyConditionCriterion);
                if (tmpSummary != null)
                {
                    // An event in the key marks a counted row, so Number is written; criterion
                    // rows without an event write Average into the same class columns instead.
                    FmtAnalyseClassSummaryDetail(detail.BodyConditionKey.BodyConditionEvent.HasValue, tmpSummary, detail);
                }
            }

            // Rows are returned even when no summary filled them, so every configured preference
            // and qualifying criterion is displayed.
            return tmp;
        }

        /// <summary>
        /// Copies one summary into the column chosen by its Name. Names "01" to "10" fill the
        /// matching NumberClass and RateClass pair, "99" fills only BodyConditionAverage, and any
        /// other name changes nothing. Name must not be null because Equals is called on it. For
        /// example, Name "03" with isNumber true, Number 12 and Rate 0.25 gives NumberClass03 = 12
        /// and RateClass03 = 0.25; with isNumber false, NumberClass03 takes Average instead.
        /// </summary>
        private static void FmtAnalyseClassSummaryDetail(bool isNumber, UIBodyConditionClassesSummary bCSummary, BodyConditionSummary bodyConditionSummary)
        {
            if (bodyConditionSummary.Name.Equals("01"))
            {
                // The cast to decimal? gives both branches of the conditional the same nullable
                // type as Average.
                bCSummary.NumberClass01 = isNumber ? (decimal?)bodyConditionSummary.Number : bodyConditionSummary.Average;
                bCSummary.RateClass01 = bodyConditionSummary.Rate;
            }
            else if (bodyConditionSummary.Name.Equals("02"))
            {
                bCSummary.NumberClass02 = isNumber ? (decimal?)bodyConditionSummary.Number : bodyConditionSummary.Average;
                bCSummary.RateClass02 = bodyConditionSummary.Rate;
            }
            else if (bodyConditionSummary.Name.Equals("03"))
            {
                bCSummary.NumberClass03 = isNumber ? (decimal?)bodyConditionSummary.Number : bodyConditionSummary.Average;
                bCSummary.RateClass03 = bodyConditionSummary.Rate;
            }
            else if (bodyConditionSummary.Name.Equals("04"))
            {
                bCSummary.NumberClass04 = isNumber ? (decimal?)bodyConditionSummary.Number : bodyConditionSummary.Average;
                bCSummary.RateClass04 = bodyConditionSummary.Rate;
            }
            else if (bodyConditionSummary.Name.Equals("05"))
            {
                bCSummary.NumberClass05 = isNumber ? (decimal?)bodyConditionSummary.Number : bodyConditionSummary.Average;
                bCSummary.RateClass05 = bodyConditionSummary.Rate;
            }
            else if (bodyConditionSummary.Name.Equals("06"))
            {
                bCSummary.NumberClass06 = isNumber ? (decimal?)bodyConditionSummary.Number : bodyConditionSummary.Average;
                bCSummary.RateClass06 = bodyConditionSummary.Rate;
            }
            else if (bodyConditionSummary.Name.Equals("07"))
            {
                bCSummary.NumberClass07 = isNumber ? (decimal?)bodyConditionSummary.Number : bodyConditionSummary.Average;
                bCSummary.RateClass07 = bodyConditionSummary.Rate;
            }
            else if (bodyConditionSummary.Name.Equals("08"))
            {
                bCSummary.NumberClass08 = isNumber ? (decimal?)bodyConditionSummary.Number : bodyConditionSummary.Average;
                bCSummary.RateClass08 = bodyConditionSummary.Rate;
            }
            else if (bodyConditionSummary.Name.Equals("09"))
            {
                bCSummary.NumberClass09 = isNumber ? (decimal?)bodyConditionSummary.Number : bodyConditionSummary.Average;
                bCSummary.RateClass09 = bodyConditionSummary.Rate;
            }
            else if (bodyConditionSummary.Name.Equals("10"))
            {
                bCSummary.NumberClass10 = isNumber ? (decimal?)bodyConditionSummary.Number : bodyConditionSummary.Average;
                bCSummary.RateClass10 = bodyConditionSummary.Rate;
            }
            else if (bodyConditionSummary.Name.Equals("99"))
            {
                // The overall line keeps no rate, only the average.
                bCSummary.BodyConditionAverage = bodyConditionSummary.Average;
            }
        }

        /// <summary>
        /// Gets the synthesis function evolution.
        /// </summary>
        /// <param name="bodyConditionKind">Kind of the body condition.</param>
        /// <param name="preferenceBodyConditionRemarks">The body condition remark collection.</param>
        /// <param name="remarks">The remark collection.</param>
        /// <param name="periods">The batch periods.</param>
        /// <param name="batches">The batches.</param>
        /// <param name="bathMonthSummary">The bath month summary.</param>
        /// <returns></returns>
        private static List<UIBodyConditionEvolutionSummary> FmtAnalyseEvolutionSummary(BodyConditionKind bodyConditionKind, List<PreferenceBodyConditionRemark> preferenceBodyConditionRemarks,
                                                              List<Remark> remarks, List<DateTimeInterval> periods, List<Batch> batches, List<BodyConditionSummary> bathMonthSummary)
        {
            List<UIBodyConditionEvolutionSummary> tmp = new List<UIBodyConditionEvolutionSummary>();
            UIBodyConditionEvolutionSummary tmpSummary = new UIBodyConditionEvolutionSummary();
            // Only preferences of the requested kind get a row, all in the Sow group. There are no
            // criterion rows here, so summaries whose criterion differs from a new key's default
            // find no row.
            foreach (PreferenceBodyConditionRemark preference in preferenceBodyConditionRemarks.Where(item => item.BodyConditionKind == bodyConditionKind))
            {
                tmp.Add(new UIBodyConditionEvolutionSummary() { Group = IwResultsBatchGroup.Sow, BodyConditionKey = new BodyConditionKey { BodyConditionKind = preference.BodyConditionKind, BodyConditionEvent = preference.BodyConditionEvent }, Name = BodyConditionRule.GetBodyConditionHeader(preferenceBodyConditionRemarks, remarks, preference.BodyConditionKind, preference.BodyConditionEvent) });
            }

            foreach (var detail in bathMonthSummary)
            {
                // Matching works as in the class summary: all three key parts must match, the
                // first matching row wins, and unmatched summaries are dropped.
                tmpSummary = tmp.FirstOrDefault(item => item.BodyConditionKey.BodyConditionKind == detail.BodyConditionKey.BodyConditionKind && item.BodyConditionKey.BodyConditionEvent == detail.BodyConditionKey.BodyConditionEvent && item.BodyConditionKey.BodyConditionCriterion == detail.BodyConditionKey.BodyConditionCriterion);
                if (tmpSummary != null)
                {
                    // Month periods take precedence, and batches are used only when no period is
                    // given. With neither, the row keeps only its name and key.
                    if (periods.IsNotNullOrEmpty())
                    {
                        FmtAnalyseMonthSummaryDetail(periods, tmpSummary, detail);
                    }
                    else if (batches.IsNotNullOrEmpty())
                    {
                        FmtAnalyseBatchSummaryDetail(batches, tmpSummary, detail);
                    }
                }
            }

            // Unfilled rows are returned too, so every preference of the kind is displayed.
            return tmp;
        }

        /// <summary>
        /// Places one summary into a month slot. Its Name is either "99" for the overall average or
        /// a yyMM stamp compared, in order, against the start of each of the first twelve periods.
        /// The first period that matches, at index i, sends the average to slot number - i. Slots
        /// therefore run backwards through the list: with five periods, periods[0] lands in slot 5
        /// and periods[4] in slot 1. A name that matches none of the checked periods is ignored.
        /// </summary>
        private static void FmtAnalyseMonthSummaryDetail(List<DateTimeInterval> periods, UIBodyConditionEvolutionSummary bCSummary, BodyConditionSummary bodyConditionSummary)
        {
            if (periods.IsNotNullOrEmpty())
            {
                // Capped at 12 because only indices 0 to 11 are compared below. With 15 periods,
                // number is 12, periods[11] maps to slot 1, and periods[12] onward are never
                // matched.
                int number = periods.Count <= 12 ? periods.Count : 12;
                if (bodyConditionSummary.Name.Equals("99"))
                {
                    bCSummary.Average = bodyConditionSummary.Average;
                }
                else if (bodyConditionSummary.Name.Equals(periods[0].StartDate.ToString("yyMM", CultureInfo.InvariantCulture)))
                {
                    // The first period fills the highest slot, number itself.
                    UpdateBodyConditionEvolutionSummary(number, bCSummary, bodyConditionSummary.Average);
                }
                else if (periods.Count > 1)
                {
                    if (bodyConditionSummary.Name.Equals(periods[1].StartDate.ToString("yyMM", CultureInfo.InvariantCulture)))
                    {
                        UpdateBodyConditionEvolutionSummary((number - 1), bCSummary, bodyConditionSummary.Average);
                    }
                    else if (periods.Count > 2)
                    {
                        if (bodyConditionSummary.Name.Equals(periods[2].StartDate.ToString("yyMM", CultureInfo.InvariantCulture)))
                        {
                            UpdateBodyConditionEvolutionSummary((number - 2), bCSummary, bodyConditionSummary.Average);
                        }
                        else if (periods.Count > 3)
                        {
                            if (bodyConditionSummary.Name.Equals(periods[3].StartDate.ToString("yyMM", CultureInfo.InvariantCulture)))
                            {
                                UpdateBodyConditionEvolutionSummary((number - 3), bCSummary, bodyConditionSummary.Average);
                            }
                            else if (periods.Count > 4)
                            {
                                if (bodyConditionSummary.Name.Equals(periods[4].StartDate.ToString("yyMM", CultureInfo.InvariantCulture)))
                                {
                                    UpdateBodyConditionEvolutionSummary((number - 4), bCSummary, bodyConditionSummary.Average);
                                }
                                else if (periods.Count > 5)
                                {
                                    if (bodyConditionSummary.Name.Equals(periods[5].StartDate.ToString("yyMM", CultureInfo.InvariantCulture)))
                                    {
                                        UpdateBodyConditionEvolutionSummary((number - 5), bCSummary, bodyConditionSummary.Average);
                                    }
                                    else if (periods.Count > 6)
                                    {
                                        if (bodyConditionSummary.Name.Equals(periods[6].StartDate.ToString("yyMM", CultureInfo.InvariantCulture)))
                                        {
                                            UpdateBodyConditionEvolutionSummary((number - 6), bCSummary, bodyConditionSummary.Average);
                                        }
                                        else if (periods.Count > 7)
                                        {
                                            if (bodyConditionSummary.Name.Equals(periods[7].StartDate.ToString("yyMM", CultureInfo.InvariantCulture)))
                                            {
                                                UpdateBodyConditionEvolutionSummary((number - 7), bCSummary, bodyConditionSummary.Average);
                                            }
                                            else if (periods.Count > 8)
                                            {
                                                if (bodyConditionSummary.Name.Equals(periods[8].StartDate.ToString("yyMM", CultureInfo.InvariantCulture)))
                                                {
                                                    UpdateBodyConditionEvolutionSummary((number - 8), bCSummary, bodyConditionSummary.Average);
                                                }
                                                else if (periods.Count > 9)
                                                {
                                                    if (bodyConditionSummary.Name.Equals(periods[9].StartDate.ToString("yyMM", CultureInfo.InvariantCulture)))
                                                    {
                                                        UpdateBodyConditionEvolutionSummary((number - 9), bCSummary, bodyConditionSummary.Average);
                                                    }
                                                    else if (periods.Count > 10)
                                                    {
                                                        if (bodyConditionSummary.Name.Equals(periods[10].StartDate.ToString("yyMM", CultureInfo.InvariantCulture)))
                                                        {
                                                            UpdateBodyConditionEvolutionSummary((number - 10), bCSummary, bodyConditionSummary.Average);
                                                        }
                                                        else if (periods.Count > 11)
                                                        {
                                                            if (bodyConditionSummary.Name.Equals(periods[11].StartDate.ToString("yyMM", CultureInfo.InvariantCulture)))
                                                            {
                                                                // Reached only with at least twelve periods, so
                                                                // number is 12 and this is always slot 1.
                                                                UpdateBodyConditionEvolutionSummary((number - 11), bCSummary, bodyConditionSummary.Average);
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
                }
            }
        }
        #endregion
    }
}
