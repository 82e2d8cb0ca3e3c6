/*
 * Holds this module's commands and its handling of filter-module events. The detail command maps
 * the selected body-condition kind to its preference class. It then uses the numeric chart or grid
 * code to pick a rule method over CurrentEntity.Details, and opens a detail dialog only when rows
 * come back. Clearing or applying filters ends in LoadData, followed by a refresh of the three sow
 * commands so their state follows the new data. SendFilterToView flattens the current filter and
 * graph selections into string pairs keyed by property names.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Input;
using Lanlavik.Data;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.ServiceModel;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Breeding.Results;
using Lanlavik.Porc.Core.Breeding.Results.BodyConditions.ResultBodyCondition;
using System.ComponentModel.Design;

namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions
{
    public partial class ResultBodyConditionModule : POItemModule<UIBodyConditionAnalysis, UIBodyConditionAnalysisView>
    {
        #region Commands
        /// <summary>
        /// chartSummary codes: 0 to 3 sit in the graph region and 10 to 12 in the grid region.
        /// Codes 0 and 10 call the same graph-class rule, and codes 3 and 12 both call graph
        /// evolution. Only 11 uses the grid-class rule. Any other code leaves the list empty, so no
        /// dialog opens.
        /// </summary>
        internal void ShowResultBodyConditionDetailCommand(int chartSummary, BodyConditionKey bodyConditionKey, string id)
        {
            List<BodyConditionDetail> bodyConditionDetails = new List<BodyConditionDetail>();

            // This fresh instance stays in use when the kind matches none of the four cases below,
            // through the default branch.
            PreferenceBodyConditionClass preferenceBodyConditionClass = new PreferenceBodyConditionClass();
            #region graph
            switch (bodyConditionKey.BodyConditionKind)
            {
                case BodyConditionKind.BackfatThickness:
                    preferenceBodyConditionClass = PreferenceBackfatThickness;
                    break;
                case BodyConditionKind.MuscleThickness:
                    preferenceBodyConditionClass = PreferenceMuscleThickness;
                    break;
                case BodyConditionKind.Note:
                    preferenceBodyConditionClass = PreferenceNote;
                    break;
                case BodyConditionKind.Weight:
                    preferenceBodyConditionClass = PreferenceWeight;
                    break;
                default:
                    break;
            }

            // For example, chartSummary 1 with a Weight key skips the preference class entirely,
            // because the parity rule takes no class argument.
            if (chartSummary == 0)
            {
                // A null ExcludedToOutput on the filter view counts as false here.
                bodyConditionDetails.AddRange(BodyConditionRule.GetBodyConditionDetailGraphClass(CurrentEntity.Details, preferenceBodyConditionClass, FilterModule.CurrentItem.ExcludedToOutput.GetValueOrDefault(), bodyConditionKey, id));
            }
            else if (chartSummary == 1)
            {
                bodyConditionDetails.AddRange(BodyConditionRule.GetBodyConditionDetailGraphParity(CurrentEntity.Details, FilterModule.CurrentItem.ExcludedToOutput.GetValueOrDefault(), bodyConditionKey, id));
            }
            else if (chartSummary == 2)
            {
                bodyConditionDetails.AddRange(BodyConditionRule.GetBodyConditionDetailGraphPerformance(CurrentEntity.Details, FilterModule.CurrentItem.ExcludedToOutput.GetValueOrDefault(), bodyConditionKey, id));
            }
            else if (chartSummary == 3)
            {
                // Evolution gets two flags for whether periods and batches are present, plus the
                // batch list itself. It does not use the excluded-to-output flag.
                bodyConditionDetails.AddRange(BodyConditionRule.GetBodyConditionDetailGraphEvolution(CurrentEntity.Details, Periods.IsNotNullOrEmpty(), Batches.IsNotNullOrEmpty(), Batches, bodyConditionKey, id));
            }
            #endregion graph

            #region grid
            else if (chartSummary == 10)
            {
                bodyConditionDetails.AddRange(BodyConditionRule.GetBodyConditionDetailGraphClass(CurrentEntity.Details, preferenceBodyConditionClass, FilterModule.CurrentItem.ExcludedToOutput.GetValueOrDefault(), bodyConditionKey, id));
            }
            else if (chartSummary == 11)
            {
                bodyConditionDetails.AddRange(BodyConditionRule.GetBodyConditionDetailGridClass(CurrentEntity.Details, preferenceBodyConditionClass, FilterModule.CurrentItem.ExcludedToOutput.GetValueOrDefault(), bodyConditionKey, id));
            }
            else if (chartSummary == 12)
            {
                bodyConditionDetails.AddRange(BodyConditionRule.GetBodyConditionDetailGraphEvolution(CurrentEntity.Details, Periods.IsNotNullOrEmpty(), Batches.IsNotNullOrEmpty(), Batches, bodyConditionKey, id));
            }
            #endregion grid

            // An empty result, whether from an unknown code or a rule that returned nothing, means
            // the command ends silently without showing anything.
            if (bodyConditionDetails.IsNotNullOrEmpty())
            {
                // The dialog model gets all four preference classes, not just the one chosen
                // above, together with the remarks and the filter's production units.
                UIBodyConditionDetail uIBodyConditionDetail = new UIBodyConditionDetail();
                uIBodyConditionDetail.Remarks = Remarks;
                uIBodyConditionDetail.PreferenceBodyConditionRemarks = PreferenceBodyConditionRemarks;
                uIBodyConditionDetail.PreferenceBackfatThickness = this.PreferenceBackfatThickness;
                uIBodyConditionDetail.PreferenceMuscleThickness = this.PreferenceMuscleThickness;
                uIBodyConditionDetail.PreferenceNote = this.PreferenceNote;
                uIBodyConditionDetail.PreferenceWeight = this.PreferenceWeight;
                uIBodyConditionDetail.Details = bodyConditionDetails;
                uIBodyConditionDetail.FilterProductionUnitIds = FilterModule.CurrentItem.UpdatingEntity.ProductionUnitIds;
                // The title is built from the same code, key, id and chosen preference class that
                // produced the rows, so header and content describe the same selection.
                uIBodyConditionDetail.HeaderName = BodyConditionRule.GetBodyConditionDetailTitle(FilterModule.CurrentItem.UpdatingEntity, chartSummary, bodyConditionKey, id, preferenceBodyConditionClass, PreferenceBodyConditionRemarks, Remarks, Batches);
                // Both criteria are new, empty instances rather than values taken from this
                // module.
                uIBodyConditionDetail.AverageCareerCriterion = new Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion();
                uIBodyConditionDetail.AverageParityCriterion = new Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion();
                ResultBodyConditionDetailFormProxy.Instance.ShowDialog(false, uIBodyConditionDetail);
            }
        }
        #endregion Commands

        #region View Model properties
        #region Filter
        /// <summary>
        /// Resolved through InstanceFor with the filter module's description on every access, not
        /// cached in a field.
        /// </summary>
        public FilterBodyConditionModule FilterModule { get { return InstanceFor<FilterBodyConditionModule>(FilterBodyConditionModule.Description); } }

        private void FilterModule_ModifyingFilters(object sender, EventArgs e)
        {
            // Changing the filters only refreshes the contextual ribbon; data is not reloaded
            // until filters are applied or cleared.
            this.RefreshReportingContextualRibbon();
        }

        private void Manager_RefreshExecuted(object sender, ExecutedEventArgs e)
        {
            // A refresh goes through the filter module's apply command rather than calling
            // LoadData directly, so it follows the same path as a user applying filters.
            FilterModule.ApplyFiltersCommand.Execute(null);
        }

        private void FilterModule_ClearFilters(object sender, ClearFiltersEventArgs<BodyConditionFilter> e)
        {
            // Only when the period option is selected are the dates reset to the last interval the
            // service reports for the user's specification and production units as of today.
            if (FilterModule.CurrentEntity.IsPeriodSelected)
            {
                BusinessResult<DateTimeInterval> businessResult = ServiceProviderHelper<IBodyConditionService>.Instance.LoadLastInformation(UserContext.Current.Specification.Id, FilterModule.CurrentEntity.ProductionUnitIds, DateTime.Today);
                // On failure or a null interval, the first and last dates keep their existing
                // values. LoadData below still runs.
                CheckBusinessResult(businessResult);
                if (businessResult.IsSuccess)
                {
                    if (businessResult.Value != null)
                    {
                        // SetValueWithoutEdit writes the dates into the filter view without going
                        // through an edit.
                        FilterModule.CurrentItem.SetValueWithoutEdit<BodyConditionFilterView, DateTime?>(BodyConditionFilterView.FirstDateProperty, businessResult.Value.StartDate);
                        FilterModule.CurrentItem.SetValueWithoutEdit<BodyConditionFilterView, DateTime?>(BodyConditionFilterView.LastDateProperty, businessResult.Value.EndDate);
                    }
                }
            }

            // Loads with the filter module's current entity whether or not the service call
            // succeeded.
            LoadData(FilterModule.CurrentEntity);
            // These commands are refreshed after loading so that their availability reflects the
            // newly loaded data.
            this.SowsToCullCommand.Refresh();
            this.SowsGroupAssignToCommand.Refresh();
            this.ShowSowCareerSheetPreviewCommand.Refresh();
        }

        private void FilterModule_ApplyFilters(object sender, ApplyFiltersEventArgs<BodyConditionFilter> e)
        {
            this.ApplyFilters(e.FilterEntity);
        }

        /// <summary>
        /// Public entry point for applying a filter. If the rule check fails, its result is
        /// reported through the filter module and no data is loaded, but the commands are still
        /// refreshed.
        /// </summary>
        public void ApplyFilters(BodyConditionFilter filter)
        {
            if (FilterModule.CheckBusinessResult(BodyConditionRule.CheckFilter(filter)))
            {
                LoadData(filter);
            }

            this.SowsToCullCommand.Refresh();
            this.SowsGroupAssignToCommand.Refresh();
            this.ShowSowCareerSheetPreviewCommand.Refresh();
        }
        #endregion Filter

        #region Other properties
        protected BodyConditionFilter DefaultFilterEntity { get; set; }
        #endregion Other properties

        /// <summary>
        /// Booleans become "1" or "0", with null treated as "0". Numbers use the invariant culture
        /// and enums use their data values. Each key is a property name, so every entry lines up
        /// with a filter or module property.
        /// </summary>
        private Dictionary<string, string> SendFilterToView()
        {
            Dictionary<string, string> listFilter = new Dictionary<string, string>();
            listFilter.Add(BodyConditionFilterView.IsGroupSelectedProperty.Name, FilterModule.CurrentItem.IsGroupSelected.GetValueOrDefault(false) ? "1" : "0");
            // Group number and kind are written only when the group option is on.
            if (FilterModule.CurrentItem.IsGroupSelected.GetValueOrDefault(false))
            {
                listFilter.Add(BodyConditionFilterView.GroupNumberProperty.Name, Convert.ToString(FilterModule.CurrentItem.GroupNumber, CultureInfo.InvariantCulture));
                listFilter.Add(BodyConditionFilterView.GroupKindProperty.Name, EnumHelper.GetDataValue(FilterModule.CurrentItem.GroupKind));
            }
            listFilter.Add(BodyConditionFilterView.IsBatchSelectedProperty.Name, FilterModule.CurrentItem.IsBatchSelected.GetValueOrDefault(false) ? "1" : "0");
            listFilter.Add(BodyConditionFilterView.IsPeriodSelectedProperty.Name, FilterModule.CurrentItem.IsPeriodSelected.GetValueOrDefault(false) ? "1" : "0");
            // Parity entries need an operator other than None and a non-null Parity. For Between
            // they also need ParityMax. For example, Between with Parity 2 and no ParityMax writes
            // no parity entries at all.
            if (FilterModule.CurrentItem.ParityOperator.HasValue && FilterModule.CurrentItem.ParityOperator != CompareOperator.None)
            {
                if (FilterModule.CurrentItem.Parity != null && (FilterModule.CurrentItem.ParityOperator != CompareOperator.Between || FilterModule.CurrentItem.ParityMax != null))
                {
                    listFilter.Add(BodyConditionFilterView.ParityOperatorProperty.Name, EnumHelper.GetNumericValue(FilterModule.CurrentItem.ParityOperator).Value.ToString(CultureInfo.InvariantCulture));
                    listFilter.Add(BodyConditionFilterView.ParityProperty.Name, Convert.ToString(FilterModule.CurrentItem.Parity, CultureInfo.InvariantCulture));
                    // ParityMax is written for every operator that passes the checks above, not
                    // only for Between.
                    listFilter.Add(BodyConditionFilterView.ParityMaxProperty.Name, Convert.ToString(FilterModule.CurrentItem.ParityMax, CultureInfo.InvariantCulture));
                }
            }

            listFilter.Add(BodyConditionFilterView.ExcludedToOutputProperty.Name, FilterModule.CurrentItem.ExcludedToOutput.GetValueOrDefault(false) ? "1" : "0");
            // Each graph key is stored as two data values joined directly, kind followed by event;
            // the performance key uses kind followed by criterion.
            listFilter.Add(ResultBodyConditionModule.DistributionGraphKeyProperty.Name, EnumHelper.GetDataValue(DistributionGraphKey.BodyConditionKind) + EnumHelper.GetDataValue(DistributionGraphKey.BodyConditionEvent));
            listFilter.Add(ResultBodyConditionModule.ByParityGraphKeyProperty.Name, EnumHelper.GetDataValue(ByParityGraphKey.BodyConditionKind) + EnumHelper.GetDataValue(ByParityGraphKey.BodyConditionEvent));
            listFilter.Add(ResultBodyConditionModule.PerformanceGraphKeyProperty.Name, EnumHelper.GetDataValue(PerformanceGraphKey.BodyConditionKind) + EnumHelper.GetDataValue(PerformanceGraphKey.BodyConditionCriterion));
            listFilter.Add(ResultBodyConditionModule.EvolutionGraphKindProperty.Name, EnumHelper.GetDataValue(EvolutionGraphKind));
            listFilter.Add(ResultBodyConditionModule.SummaryBodyConditionKindProperty.Name, EnumHelper.GetDataValue(SummaryBodyConditionKind));

            return listFilter;
        }
        #endregion View Model properties
    }
}
