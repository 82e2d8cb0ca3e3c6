/*
 * Fills the values of a report's named fields for the body condition result module and supplies
 * the chart objects that the report renders as images. NeedUniqueFieldsData walks every requested
 * field and switches on its name to write a farm and site label, a title, text lines describing
 * the active filter, chart titles and a footer. The four chart fields only have their source set
 * to a memory stream there. GetChartDataField builds the chart control whose name matches one of
 * the same UF_CHART1 to UF_CHART4 fields and returns its chart. Both methods read module state:
 * the navigation context, the FilterModule item and entity, the current tab, grid mode and the
 * graph keys.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Breeding.SowsGroups;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Reporting.Data;
using Lanlavik.Reporting.Data.Behaviors;
using Lanlavik.Reporting.Data.Behaviors.Request;
using Lanlavik.Resources;
using Lanlavik.Porc.Core.Breeding.Results.BodyConditions.ResultBodyCondition;
using Lanlavik.Porc.Core.Breeding.Results.BodyConditions;
using Lanlavik.Porc.Core.Common.Imports;

namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions
{
    /// <summary>
    /// Module of body condition result.
    /// </summary>
    public partial class ResultBodyConditionModule : POItemModule<UIBodyConditionAnalysis, ResultBodyCondition.UIBodyConditionAnalysisView>
    {
        #region Behaviors requests

        /// <summary>
        /// Called when a need fields data is for a report.
        /// </summary>
        /// <param name="e">An instance of <see cref="NeedUniqueFieldsDataEventArgs"/>.</param>
        /// <exception cref="ArgumentNullException"><paramref name="e"/> is null.</exception>
        /// <exception cref="ArgumentException">Argument validation.</exception>
        protected void NeedUniqueFieldsData(NeedUniqueFieldsDataEventArgs e)
        {
            // The argument is checked before the navigation context or any field list is touched,
            // so a null argument fails before any report field is written.
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            // Read once for the whole loop; farm, production unit, sows group and third lookups
            // below all take their ids from this context.
            POContext context = InstanceFor<NavigationDataProvider>().CurrentNavigationContext.POContext;
            // Every name list below is built by putting this separator before each name and then
            // cutting off the leading copy, so its length decides how many characters are dropped.
            var stringResourceSeparator = ApplicationResources.Instance.GetString("Core.Breeding.Logs.Common.FilterSeparatorBetweenValues");
            // Holds the resource key for either the first element or a following element of a
            // filter line; each filter block in the second detail line reassigns it from what the
            // field already contains.
            string stringResourceListSymbol;
            string subtitle = string.Empty;

            // The switch has no default case, so a field whose name matches none of the cases
            // keeps whatever value it already had.
            foreach (FieldData fieldData in e.FieldsData)
            {
                string name = fieldData.Field.Name;
                switch (name)
                {
                    // When the context has no farm, this case writes nothing and the field keeps
                    // its previous value.
                    case "UF_FARMNAME":
                        // Adds farm and site number.
                        if (context.FarmId != null)
                        {
                            BusinessResult<Farm> farmResult = InstanceFor<FarmDataProvider>().LoadFarm(context, context.FarmId.Value);
                            CheckBusinessResult(farmResult);
                            // If the load fails or returns no farm, the farm id itself is printed
                            // in "D" format (32 hex digits in hyphenated groups), so the field is
                            // never left blank for a selected farm.
                            string farmName = farmResult.IsSuccess && farmResult.Value != null ? farmResult.Value.Name : context.FarmId.Value.ToString("D", CultureInfo.CurrentUICulture);
                            // With no production unit in the filter, the field holds only the farm
                            // name; otherwise the site numbers are appended by the report rule.
                            if (FilterModule.CurrentEntity.ProductionUnitIds.IsEmpty())
                            {
                                fieldData.Value = farmName;
                            }
                            else
                            {
                                var siteNumbers = new List<string>();
                                foreach (Guid productionUnitId in FilterModule.CurrentEntity.ProductionUnitIds)
                                {
                                    BusinessResult<ProductionUnit> productionUnitResult = InstanceFor<FarmDataProvider>().LoadProductionUnit(context, productionUnitId);
                                    CheckBusinessResult(productionUnitResult);
                                    // Site numbers keep the order of ProductionUnitIds, and a unit
                                    // that fails to load is shown by its id in "D" format, the
                                    // same as the farm fallback above.
                                    siteNumbers.Add(productionUnitResult.IsSuccess && productionUnitResult.Value != null ? productionUnitResult.Value.SiteNumber : productionUnitId.ToString("D", CultureInfo.CurrentUICulture));
                                }

                                // Site numbers are joined with a literal comma, not with the
                                // resource separator used by the filter lines.
                                fieldData.Value = ReportRule.GetFarmNameAndSiteNumbers(farmName, siteNumbers, ",");
                            }
                        }

                        break;
                    // The title is chosen in three steps: a tab other than 0 gives the detail
                    // title; tab 0 outside grid mode gives the analysis title; tab 0 in grid mode
                    // gives the classes summary title for the summary report theme and the slave
                    // header for any other theme. Each title is upper-cased with the current UI
                    // culture.
                    case "UF_TITLE":
                        if (CurrentTabItem == 0)
                        {
                            if (IsGrid)
                            {
                                if (ReportManager.SelectedReport.ReportFunctionalThemeId == ReportFunctionalThemeId.BodyConditionSummary)
                                {
                                    fieldData.Value = ApplicationResources.Instance.GetString("Core.Breeding.Results.BodyConditions.ResultBodyConditionForm.ReportBodyConditionClassesSummary").ToUpper(CultureInfo.CurrentUICulture);
                                }
                                else
                                {
                                    fieldData.Value = ApplicationResources.Instance.GetString("Core.Breeding.Results.BodyConditions.ResultBodyConditionForm.SlaveHeader").ToUpper(CultureInfo.CurrentUICulture);
                                }
                            }
                            else
                            {
                                fieldData.Value = ApplicationResources.Instance.GetString("Core.Breeding.Results.BodyConditions.ResultBodyConditionForm.BodyConditionAnalysis").ToUpper(CultureInfo.CurrentUICulture);
                            }
                        }
                        else
                        {
                            fieldData.Value = ApplicationResources.Instance.GetString("Core.Breeding.Results.BodyConditions.ResultBodyConditionForm.ReportBodyConditionDetailTitle").ToUpper(CultureInfo.CurrentUICulture);
                        }

                        break;
                    case "UF_SHOWTITLE":
                        // A numeric flag rather than text: 1 for the body condition summary theme,
                        // 0 for every other theme.
                        fieldData.Value = ReportManager.SelectedReport.ReportFunctionalThemeId == ReportFunctionalThemeId.BodyConditionSummary ? 1 : 0;
                        break;
                    // Period, group and batch are tested in that order and only the first whose
                    // flag is true is printed; a null flag counts as false, and if none is true
                    // the field is not written.
                    case "UF_DETAIL_LINE1":
                        // Displays filter on period or batch (first line).
                        if (FilterModule.CurrentItem.IsPeriodSelected == true)
                        {
                            // Both dates give a from-to text, a single date gives a from or a to
                            // text, and no date gives an empty value; dates use the short "d"
                            // pattern of the current culture rather than the UI culture.
                            if (FilterModule.CurrentEntity.FirstDate != null && FilterModule.CurrentEntity.LastDate != null)
                            {
                                fieldData.Value = ApplicationResources.Instance.GetString("Core.Breeding.Logs.Common.FilterPeriodFromTo", FilterModule.CurrentEntity.FirstDate.Value.ToString("d", CultureInfo.CurrentCulture), FilterModule.CurrentEntity.LastDate.Value.ToString("d", CultureInfo.CurrentCulture));
                            }
                            else if (FilterModule.CurrentEntity.FirstDate != null)
                            {
                                fieldData.Value = ApplicationResources.Instance.GetString("Core.Breeding.Logs.Common.FilterPeriodFrom", FilterModule.CurrentEntity.FirstDate.Value.ToString("d", CultureInfo.CurrentCulture));
                            }
                            else if (FilterModule.CurrentEntity.LastDate != null)
                            {
                                fieldData.Value = ApplicationResources.Instance.GetString("Core.Breeding.Logs.Common.FilterPeriodTo", FilterModule.CurrentEntity.LastDate.Value.ToString("d", CultureInfo.CurrentCulture));
                            }
                            else
                            {
                                fieldData.Value = string.Empty;
                            }
                        }
                        else if (FilterModule.CurrentItem.IsGroupSelected == true)
                        {
                            // A group filter prints the group number together with the resource
                            // text of its group kind.
                            fieldData.Value = ApplicationResources.Instance.GetString("Core.Breeding.Logs.Common.FilterListFirstElement", FilterModule.CurrentEntity.GroupNumber, FilterModule.CurrentEntity.GroupKind.GetResourceString());
                        }
                        else if (FilterModule.CurrentItem.IsBatchSelected == true)
                        {
                            var batchesSelected = string.Empty;
                            foreach (Guid batchId in FilterModule.CurrentEntity.BatchIds)
                            {
                                // Every batch is loaded in the first production unit of the
                                // filter. A batch that fails to load is skipped without calling
                                // CheckBusinessResult, so it simply does not appear in the list.
                                var batchResult = InstanceFor<BatchDataProvider>().LoadBatch(UserContext.Current.Specification.Id, FilterModule.CurrentEntity.ProductionUnitIds[0], batchId);
                                if (batchResult.IsSuccess)
                                {
                                    batchesSelected += stringResourceSeparator + batchResult.Value.Name;
                                }
                            }

                            // The batch text starts with a separator before the first name, so
                            // Substring drops it. Example: with separator ", " and batches "B1"
                            // and "B2", ", B1, B2" becomes "B1, B2". If no batch loads,
                            // batchesSelected is empty and an empty list is printed.
                            fieldData.Value += ApplicationResources.Instance.GetString("Core.Breeding.Logs.Common.FilterListFirstElement", ApplicationResources.Instance.GetString("Core.Breeding.Results.BodyConditions.FilterBodyConditionControl.Batch"), batchesSelected.Length >= stringResourceSeparator.Length ? batchesSelected.Substring(stringResourceSeparator.Length) : string.Empty);
                        }

                        break;
                    // The second line starts either with the present sows text or empty. Each
                    // filter below that is set then appends a labelled part, so the parts appear
                    // in a fixed order: breed, sows group, localization, birth third, origin
                    // third, parity.
                    case "UF_DETAIL_LINE2":
                        // Displays filter on advanced (second line).
                        if (FilterModule.CurrentItem.ExcludedToOutput == true)
                        {
                            fieldData.Value = ApplicationResources.Instance.GetString("Core.Breeding.Results.BodyConditions.FilterBodyConditionControl.PresentSows");
                        }
                        else
                        {
                            fieldData.Value = string.Empty;
                        }

                        if (FilterModule.CurrentItem.BreedIds.IsEmpty() == false)
                        {
                            var breedsSelected = string.Empty;
                            foreach (Guid breedId in FilterModule.CurrentEntity.BreedIds)
                            {
                                BusinessResult<Breed> breedResult = InstanceFor<BreedDataProvider>().LoadBreed(breedId);
                                CheckBusinessResult(breedResult);
                                breedsSelected += stringResourceSeparator + (breedResult.IsSuccess && breedResult.Value != null ? breedResult.Value.Code : breedId.ToString("D", CultureInfo.CurrentCulture));
                            }

                            // The first-element key is used only while the field is still empty.
                            // Example: with ExcludedToOutput true the present sows text is already
                            // there, so the breed part uses the next-element key.
                            stringResourceListSymbol = string.IsNullOrEmpty(fieldData.Value as string) ? "Core.Breeding.Logs.Common.FilterListFirstElement" : "Core.Breeding.Logs.Common.FilterListNextElement";
                            // The loop above ran at least once, because the list was checked as
                            // not empty, so the text starts with the separator. Substring drops
                            // that leading copy, turning ", A, B" into "A, B" for a ", "
                            // separator.
                            fieldData.Value += ApplicationResources.Instance.GetString(stringResourceListSymbol, ApplicationResources.Instance.GetString("Core.Breeding.Results.BodyConditions.FilterBodyConditionControl.Breed"), breedsSelected.Substring(stringResourceSeparator.Length));
                        }

                        if (FilterModule.CurrentItem.SowsGroupIds.IsEmpty() == false)
                        {
                            var sowsGroupSelected = string.Empty;
                            foreach (Guid sowsGroupId in FilterModule.CurrentEntity.SowsGroupIds)
                            {
                                // Sows groups are looked up in the production unit of the
                                // navigation context, not in the units chosen in the filter. A
                                // group that fails to load is shown by its id in "D" format.
                                BusinessResult<SowsGroup> sowsGroupResult = InstanceFor<SowsGroupDataProvider>().LoadSowsGroup(context.ProductionUnitId.GetValueOrDefault(), sowsGroupId);
                                CheckBusinessResult(sowsGroupResult);
                                sowsGroupSelected += stringResourceSeparator + (sowsGroupResult.IsSuccess && sowsGroupResult.Value != null ? sowsGroupResult.Value.Code : sowsGroupId.ToString("D", CultureInfo.CurrentCulture));
                            }

                            stringResourceListSymbol = string.IsNullOrEmpty(fieldData.Value as string) ? "Core.Breeding.Logs.Common.FilterListFirstElement" : "Core.Breeding.Logs.Common.FilterListNextElement";
                            fieldData.Value += ApplicationResources.Instance.GetString(stringResourceListSymbol, ApplicationResources.Instance.GetString("Core.Breeding.Results.BodyConditions.FilterBodyConditionControl.Group"), sowsGroupSelected.Substring(stringResourceSeparator.Length));
                        }

                        if (FilterModule.CurrentItem.LocalizationIds.IsNullOrEmpty() == false)
                        {
                            var localizationSelected = string.Empty;
                            // The provider joins the localization texts with the same separator,
                            // so no leading separator has to be cut here. If it fails, the label
                            // is still appended with an empty value.
                            BusinessResult<string> keys = InstanceFor<LocalizationDataProvider>().KeysToText(FilterModule.CurrentEntity.LocalizationIds, stringResourceSeparator);
                            CheckBusinessResult(keys);
                            if (keys.IsSuccess)
                            {
                                localizationSelected = keys.Value;
                            }

                            stringResourceListSymbol = string.IsNullOrEmpty(fieldData.Value as string) ? "Core.Breeding.Logs.Common.FilterListFirstElement" : "Core.Breeding.Logs.Common.FilterListNextElement";
                            fieldData.Value += ApplicationResources.Instance.GetString(stringResourceListSymbol, ApplicationResources.Instance.GetString("Core.Breeding.Results.BodyConditions.FilterBodyConditionControl.Localization"), localizationSelected);
                        }

                        if (FilterModule.CurrentItem.BirthThirdIds.IsEmpty() == false)
                        {
                            var thirdsSelected = string.Empty;
                            foreach (Guid thirdId in FilterModule.CurrentEntity.BirthThirdIds)
                            {
                                // Birth thirds are loaded by the farm of the context, so this
                                // block needs context.FarmId to have a value; a third that fails
                                // to load is shown by its id.
                                BusinessResult<Third> thirdBirthdResult = InstanceFor<ThirdDataProvider>().LoadThird(context.FarmId.Value, thirdId);
                                CheckBusinessResult(thirdBirthdResult);
                                thirdsSelected += stringResourceSeparator + (thirdBirthdResult.IsSuccess && thirdBirthdResult.Value != null ? thirdBirthdResult.Value.Name : thirdId.ToString("D", CultureInfo.CurrentCulture));
                            }

                            stringResourceListSymbol = string.IsNullOrEmpty(fieldData.Value as string) ? "Core.Breeding.Logs.Common.FilterListFirstElement" : "Core.Breeding.Logs.Common.FilterListNextElement";
                            fieldData.Value += ApplicationResources.Instance.GetString(stringResourceListSymbol, ApplicationResources.Instance.GetString("Core.Breeding.Results.BodyConditions.FilterBodyConditionControl.BirthThird"), thirdsSelected.Substring(stringResourceSeparator.Length));
                        }

                        if (FilterModule.CurrentItem.OriginThirdIds.IsEmpty() == false)
                        {
                            var originSelected = string.Empty;
                            foreach (Guid thirdId in FilterModule.CurrentEntity.OriginThirdIds)
                            {
                                // Origin thirds follow the same lookup and fallback as birth
                                // thirds, but they get their own label and are appended after
                                // them.
                                BusinessResult<Third> thirdOriginResult = InstanceFor<ThirdDataProvider>().LoadThird(context.FarmId.Value, thirdId);
                                CheckBusinessResult(thirdOriginResult);
                                originSelected += stringResourceSeparator + (thirdOriginResult.IsSuccess && thirdOriginResult.Value != null ? thirdOriginResult.Value.Name : thirdId.ToString("D", CultureInfo.CurrentCulture));
                            }

                            stringResourceListSymbol = string.IsNullOrEmpty(fieldData.Value as string) ? "Core.Breeding.Logs.Common.FilterListFirstElement" : "Core.Breeding.Logs.Common.FilterListNextElement";
                            fieldData.Value += ApplicationResources.Instance.GetString(stringResourceListSymbol, ApplicationResources.Instance.GetString("Core.Breeding.Results.BodyConditions.FilterBodyConditionControl.OriginThird"), originSelected.Substring(stringResourceSeparator.Length));
                        }

                        // A parity part is written only when both the operator and the parity
                        // value are set; the maximum is optional.
                        if (FilterModule.CurrentItem.ParityOperator != null && FilterModule.CurrentEntity.Parity != null)
                        {
                            stringResourceListSymbol = string.IsNullOrEmpty(fieldData.Value as string) ? "Core.Breeding.Logs.Common.FilterListFirstElement" : "Core.Breeding.Logs.Common.FilterListNextElement";
                            var stringResourceOperator = FilterModule.CurrentEntity.ParityOperator.GetResourceString();
                            // The value text starts with a space so that it reads after the
                            // operator text. Example: parity 2 with maximum 4 gives the operator
                            // text followed by " 2 ", the localized "And" word, then " 4"; without
                            // a maximum only " 2" follows.
                            var stringResourceValueParity = " ";
                            stringResourceValueParity += FilterModule.CurrentEntity.Parity;
                            if (FilterModule.CurrentEntity.ParityMax != null)
                            {
                                stringResourceValueParity += " " + ApplicationResources.Instance.GetString("Core.Breeding.Results.BodyConditions.FilterBodyConditionControl.And") + " " + FilterModule.CurrentEntity.ParityMax;
                            }

                            fieldData.Value += ApplicationResources.Instance.GetString(stringResourceListSymbol, ApplicationResources.Instance.GetString("Core.Breeding.Results.BodyConditions.FilterBodyConditionControl.ReportFilterParity"), stringResourceOperator + stringResourceValueParity);
                        }

                        break;
                    case "UF_DETAIL_LINE3":
                        // The summary kind is printed only on tab 0 in grid mode; in any other
                        // state the field is not written.
                        if (CurrentTabItem == 0 && IsGrid)
                        {
                            fieldData.Value = SummaryBodyConditionKind.GetResourceString();
                        }

                        break;
                    case "UF_DETAIL_CHART1":
                        // The subtitle comes from the distribution graph key's kind and event; the
                        // event's Value is read directly, so this key needs an event set whenever
                        // this field is requested.
                        subtitle = BodyConditionRule.GetBodyConditionHeader(PreferenceBodyConditionRemarks, Remarks, DistributionGraphKey.BodyConditionKind, DistributionGraphKey.BodyConditionEvent.Value, false);
                        fieldData.Value = ApplicationResources.Instance.GetString("Core.Breeding.Results.BodyConditions.ResultBodyConditionForm.ReportChartBodyConditionDistributionClassTitle", subtitle);
                        break;
                    case "UF_DETAIL_CHART2":
                        // Same header rule as the first chart, but driven by the by-parity graph
                        // key, so the two chart titles can show different kinds and events.
                        subtitle = BodyConditionRule.GetBodyConditionHeader(PreferenceBodyConditionRemarks, Remarks, ByParityGraphKey.BodyConditionKind, ByParityGraphKey.BodyConditionEvent.Value, false);
                        fieldData.Value = ApplicationResources.Instance.GetString("Core.Breeding.Results.BodyConditions.ResultBodyConditionForm.ReportChartBodyConditionByParityChartTitle", subtitle);
                        break;
                    case "UF_DETAIL_CHART3":
                        // The performance entity for the current graph key is fetched and its Name
                        // is placed in the chart title.
                        var bodyConditionPerformance = InstanceFor<BodyConditionPerformanceDataProvider>().GetEntity(PerformanceGraphKey);
                        fieldData.Value = ApplicationResources.Instance.GetString("Core.Breeding.Results.BodyConditions.ResultBodyConditionForm.ReportChartBodyConditionPerformanceTitle", bodyConditionPerformance.Name);
                        break;
                    case "UF_DETAIL_CHART4":
                        // The evolution chart title embeds the localized text of the current
                        // evolution graph kind.
                        fieldData.Value = ApplicationResources.Instance.GetString("Core.Breeding.Results.BodyConditions.ResultBodyConditionForm.ReportChartBodyConditionEvolutionTitle", EvolutionGraphKind.GetResourceString());
                        break;
                    case "UF_CHART1":
                    case "UF_CHART2":
                    case "UF_CHART3":
                    case "UF_CHART4":
                        // Only fields that are actually ImageFieldData are changed; a chart field
                        // of any other type is left as it is.
                        ImageFieldData imageFieldData = fieldData as ImageFieldData;

                        if (imageFieldData == null)
                        {
                            break;
                        }

                        // This only tells the report to read the image from a memory stream; the
                        // chart itself comes from GetChartDataField, matched by the same field
                        // name.
                        imageFieldData.Source = ImageFieldDataSource.MemoryStream;

                        break;
                    case "UF_APPNAME":
                        // The footer combines the localized application name with the Millesime
                        // value of the running application in one resource format.
                        fieldData.Value = ApplicationResources.Instance.GetString("Application.Main.ReportFooter", ApplicationResources.Instance.GetString("Application.Main.ApplicationName"), Lanlavik.Progiciel.Windows.Application.Current.Millesime);
                        break;
                }
            }
        }

        /// <summary>
        /// Gets chart data field value.
        /// </summary>
        protected Visifire.Charts.Chart GetChartDataField(NeedTileDataFieldEventArgs e)
        {
            // Rejects a null argument before its ImageField name is read.
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            // Stays null for any image field name other than the four chart names, and that null
            // is returned to the caller.
            Visifire.Charts.Chart chart = null;
            switch (e.ImageField.Name)
            {
                case "UF_CHART1":
                    // Each call creates a new control whose DataContext is the module's
                    // CurrentItem, so the chart reflects the analysis shown at that moment. Only
                    // the control's named chart element is returned.
                    var main = new ChartBodyConditionDistributionClassControl { DataContext = CurrentItem };
                    chart = main.xUIBodyConditionDistributionClassesChart;
                    break;
                case "UF_CHART2":
                    // Same pattern for the by-parity chart: a new control bound to CurrentItem,
                    // returning its named chart.
                    var byParity = new ChartBodyConditionByParityControl { DataContext = CurrentItem };
                    chart = byParity.xUIBodyConditionByParityChart;
                    break;
                case "UF_CHART3":
                    // The performance chart control is built the same way and bound to the current
                    // item.
                    var performance = new ChartBodyConditionPerformanceControl { DataContext = CurrentItem };
                    chart = performance.xUIBodyConditionPerformanceChart;
                    break;
                case "UF_CHART4":
                    // The evolution chart control follows the same pattern; its chart is returned
                    // for the fourth chart field.
                    var chartBodyConditionEvolutionChart = new ChartBodyConditionEvolutionControl { DataContext = CurrentItem };
                    chart = chartBodyConditionEvolutionChart.xUIBodyConditionEvolutionChart;
                    break;
            }

            return chart;
        }
        #endregion
    }
}
