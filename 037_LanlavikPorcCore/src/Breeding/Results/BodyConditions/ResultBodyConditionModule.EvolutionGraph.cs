/*
 * Fills the body-condition evolution chart on a UIBodyConditionAnalysisView for one condition
 * kind. It sets the axis titles, then turns on and labels each of the six event series that has a
 * configured remark. It splits the analysis's evolution graph points into one list per event.
 * Last, it derives the Y-axis range and interval from those lists' averages. The legend and
 * enabled flags come from PreferenceBodyConditionRemarks, while the plotted points come from
 * BodyConditionAnalysis.EvolutionGraphs. A series can therefore be enabled with no points, or hold
 * points while staying hidden.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Porc.Core.Breeding.Results.BodyConditions.ResultBodyCondition;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System.Linq;
using System.Text;
namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions
{
    public partial class ResultBodyConditionModule
    {
        #region Private Methods
        private void ComputeDataEvolutionKindGraph(UIBodyConditionAnalysisView view, BodyConditionKind kind)
        {
            // A selected period puts months on the X axis; otherwise the X axis is labelled by
            // batch.
            if (FilterModule.CurrentEntity.IsPeriodSelected)
                view.ChartBodyConditionEvolutionChartXAxisTitle = Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Results.BodyConditions.FilterBodyConditionControl.Month");
            else
                view.ChartBodyConditionEvolutionChartXAxisTitle = Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Results.BodyConditions.FilterBodyConditionControl.Batch");
            view.BodyConditionEvolutionChartYAxisLegend = Lanlavik.Data.EnumHelper.GetResourceString<BodyConditionKind>(kind);

            // Keeps only points of the requested kind, ordered by Id, so each per-event list below
            // keeps that Id order.
            var listGraph = BodyConditionAnalysis.EvolutionGraphs.Where(item=>item.BodyConditionKey.BodyConditionKind==kind).OrderBy(item=>item.Id).ToList();
            List<BodyConditionGraph> listGraphEntry = new List<BodyConditionGraph>();
            List<BodyConditionGraph> listGraphCovering = new List<BodyConditionGraph>();
            List<BodyConditionGraph> listGraphEarlyPregnancy = new List<BodyConditionGraph>();
            List<BodyConditionGraph> listGraphPregnancy = new List<BodyConditionGraph>();
            List<BodyConditionGraph> listGraphFarrowing = new List<BodyConditionGraph>();
            List<BodyConditionGraph> listGraphWeaning = new List<BodyConditionGraph>();
            
            // All six series are reset to hidden first, so a series from an earlier call stays off
            // unless a matching preference with a remark turns it back on below.
            view.ChartBodyConditionEvolutionSerie1Enabled = false;
            view.ChartBodyConditionEvolutionSerie2Enabled = false;
            view.ChartBodyConditionEvolutionSerie3Enabled = false;
            view.ChartBodyConditionEvolutionSerie4Enabled = false;
            view.ChartBodyConditionEvolutionSerie5Enabled = false;
            view.ChartBodyConditionEvolutionSerie6Enabled = false;
            
            foreach (PreferenceBodyConditionRemark preference in PreferenceBodyConditionRemarks)
            {
                // The match is against the EvolutionGraphKind member, not the kind parameter, so
                // the legends and enabled flags follow that member even when it differs from the
                // kind being plotted.
                if (preference.BodyConditionKind == EvolutionGraphKind)
                {
                    // Preferences without a remark leave their series hidden and keep whatever
                    // legend text it already had.
                    if (preference.RemarkId != null)
                    {
                        string header = BodyConditionRule.GetBodyConditionHeader(PreferenceBodyConditionRemarks, Remarks, preference.BodyConditionKind, preference.BodyConditionEvent, false);
                        switch (preference.BodyConditionEvent)
                        {
                            case BodyConditionEvent.AtEntry:
                                view.ChartBodyConditionEvolutionSerie1LegendText = header;
                                // The entry series is shown only when neither a batch nor a group
                                // is selected, even if a remark is configured for it.
                                view.ChartBodyConditionEvolutionSerie1Enabled = !FilterModule.CurrentEntity.IsBatchSelected && !FilterModule.CurrentEntity.IsGroupSelected;
                                break;
                            case BodyConditionEvent.AtCoveringStart:
                                view.ChartBodyConditionEvolutionSerie2LegendText = header;
                                view.ChartBodyConditionEvolutionSerie2Enabled = true;
                                break;
                            case BodyConditionEvent.AtEarlyPregnancyCheck:
                                view.ChartBodyConditionEvolutionSerie3LegendText = header;
                                view.ChartBodyConditionEvolutionSerie3Enabled = true;
                                break;
                            case BodyConditionEvent.AtPregnancy:
                                view.ChartBodyConditionEvolutionSerie4LegendText = header;
                                view.ChartBodyConditionEvolutionSerie4Enabled = true;
                                break;
                            case BodyConditionEvent.AtFarrowing:
                                view.ChartBodyConditionEvolutionSerie5LegendText = header;
                                view.ChartBodyConditionEvolutionSerie5Enabled = true;
                                break;
                            case BodyConditionEvent.AtWeanig:
                                view.ChartBodyConditionEvolutionSerie6LegendText = header;
                                view.ChartBodyConditionEvolutionSerie6Enabled = true;
                                break;
                        }
                    }
                }
            }

            foreach (var item in listGraph)
            {
                // A null event is mapped to the enum's default value before matching. Any event
                // outside these six cases is dropped and is never plotted.
                switch (item.BodyConditionKey.BodyConditionEvent.GetValueOrDefault())
                {
                    case BodyConditionEvent.AtEntry:
                        listGraphEntry.Add(item);
                        break;
                    case BodyConditionEvent.AtCoveringStart:
                        listGraphCovering.Add(item);
                        break;
                    case BodyConditionEvent.AtEarlyPregnancyCheck:
                        listGraphEarlyPregnancy.Add(item);
                        break;
                    case BodyConditionEvent.AtPregnancy:
                        listGraphPregnancy.Add(item);
                        break;
                    case BodyConditionEvent.AtFarrowing:
                        listGraphFarrowing.Add(item);
                        break;
                    case BodyConditionEvent.AtWeanig:
                        listGraphWeaning.Add(item);
                        break;
                    default:
                        break;
                }
            }

            // Each list is stored on the view whether or not it is empty. The range computation
            // below reads the lists back through the view's properties rather than the local
            // variables.
            view.SetValueWithoutEdit(UIBodyConditionAnalysisView.EvolutionGraphEntrysProperty, listGraphEntry);
            view.SetValueWithoutEdit(UIBodyConditionAnalysisView.EvolutionGraphCoveringsProperty, listGraphCovering);
            view.SetValueWithoutEdit(UIBodyConditionAnalysisView.EvolutionGraphEarlyPregnanciesProperty, listGraphEarlyPregnancy);
            view.SetValueWithoutEdit(UIBodyConditionAnalysisView.EvolutionGraphPregnanciesProperty, listGraphPregnancy);
            view.SetValueWithoutEdit(UIBodyConditionAnalysisView.EvolutionGraphFarrowingsProperty, listGraphFarrowing);
            view.SetValueWithoutEdit(UIBodyConditionAnalysisView.EvolutionGraphWeaningsProperty, listGraphWeaning);

            // Both bounds stay null when every series is empty. The scale helpers then receive
            // null.
            Nullable<decimal> valueMin = null, valueMax = null;
            // The range is computed only if at least one of the six series has a point.
            if (view.EvolutionGraphEntrys.Any() || view.EvolutionGraphCoverings.Any() || view.EvolutionGraphEarlyPregnancies.Any() || view.EvolutionGraphPregnancies.Any() || view.EvolutionGraphFarrowings.Any() || view.EvolutionGraphWeanings.Any())
            {
                // An empty series contributes a large constant so it cannot be the minimum. For
                // example, entry averages 2.5 and 3.1 with all other series empty give a minimum
                // of 2.5.
                valueMin = Math.Min((view.EvolutionGraphEntrys.Any() ? view.EvolutionGraphEntrys.Min(item => item.Average.Value) : 999999),
                    (view.EvolutionGraphCoverings.Any() ? view.EvolutionGraphCoverings.Min(item => item.Average.Value) : 999999),
                    (view.EvolutionGraphEarlyPregnancies.Any() ? view.EvolutionGraphEarlyPregnancies.Min(item => item.Average.Value) : 9999999),
                    (view.EvolutionGraphPregnancies.Any() ? view.EvolutionGraphPregnancies.Min(item => item.Average.Value) : 999999),
                    (view.EvolutionGraphFarrowings.Any() ? view.EvolutionGraphFarrowings.Min(item => item.Average.Value) : 9999999),
                    (view.EvolutionGraphWeanings.Any() ? view.EvolutionGraphWeanings.Min(item => item.Average.Value) : 999999));
                // An empty series contributes zero to the maximum. With the same example, the
                // maximum is Math.Max(3.1, 0, …) = 3.1.
                valueMax = Math.Max((view.EvolutionGraphEntrys.Any()? view.EvolutionGraphEntrys.Max(item=>item.Average.Value) : decimal.Zero),
                    (view.EvolutionGraphCoverings.Any() ? view.EvolutionGraphCoverings.Max(item => item.Average.Value) : decimal.Zero),
                    (view.EvolutionGraphEarlyPregnancies.Any() ? view.EvolutionGraphEarlyPregnancies.Max(item => item.Average.Value) : decimal.Zero), 
                    (view.EvolutionGraphPregnancies.Any()  ? view.EvolutionGraphPregnancies.Max(item => item.Average.Value) : decimal.Zero), 
                    (view.EvolutionGraphFarrowings.Any() ? view.EvolutionGraphFarrowings.Max(item => item.Average.Value) : decimal.Zero),
                    (view.EvolutionGraphWeanings.Any() ? view.EvolutionGraphWeanings.Max(item => item.Average.Value) : decimal.Zero));
            }
            // The raw minimum and maximum are passed through BodyConditionRule helpers to get the
            // axis bounds actually used on the chart.
            view.ChartBodyConditionEvolutionAxisYMinScale = BodyConditionRule.GetMinScaleLineOrNumberValue(valueMin);
            view.ChartBodyConditionEvolutionAxisYMaxScale = BodyConditionRule.GetMaxScaleLineOrNumberValue(valueMax);
            // Equal bounds would give the axis no span, so they are pulled one unit apart.
            if (view.ChartBodyConditionEvolutionAxisYMinScale == view.ChartBodyConditionEvolutionAxisYMaxScale)
            {
                // With positive bounds the lower one drops: 3 and 3 become 2 and 3. With zero or
                // negative bounds the upper one rises: 0 and 0 become 0 and 1.
                if (view.ChartBodyConditionEvolutionAxisYMinScale > 0)
                {
                    view.ChartBodyConditionEvolutionAxisYMinScale = view.ChartBodyConditionEvolutionAxisYMinScale - 1;
                }
                else
                {
                    view.ChartBodyConditionEvolutionAxisYMaxScale = view.ChartBodyConditionEvolutionAxisYMaxScale + 1;
                }
            }
            // The interval is computed after any widening, so from this path it always receives
            // bounds that differ.
            view.ChartBodyConditionAxisYInterval = BodyConditionRule.GetChartInterval(view.ChartBodyConditionEvolutionAxisYMinScale, view.ChartBodyConditionEvolutionAxisYMaxScale);
        }
        #endregion Private Methods
    }
}
