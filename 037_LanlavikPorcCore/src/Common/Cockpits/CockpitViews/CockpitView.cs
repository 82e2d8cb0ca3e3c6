/*
 * Adds the computed members of the cockpit form view: localized tooltips for six fixed reporting
 * periods, plus selection state for a criterion, a chart and a week-of-work entry. Each computed
 * property reads stored view values through GetValue and is tagged with DependOn naming the value
 * it derives from, linking it to LastBreedingEventDate, CockpitCriterionId, CockpitChartId or
 * CockpitWeekWorkIndex. Tooltips stay empty until a last breeding event date exists. The current
 * chart is found either directly by chart id or indirectly through the selected criterion's
 * CockpitChartId.
 */
using System;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common.Results;
using Lanlavik.Progiciel.Data.Licence;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Common.Cockpits.CockpitViews
{
    /// <summary>
    /// Représente la métadata du formulaire pour l'entité <see cref="Cockpit"/>.
    /// </summary>
    public partial class CockpitView
    {
        #region Properties Formatting

        /// <summary>
        /// Each period tooltip follows the same pattern: it fetches the period's display name from
        /// the application resources and passes it, with the matching CockpitPeriod, to
        /// GetPeriodTooltip.
        /// </summary>
        [DependOn("LastBreedingEventDate")]
        public string Period1WTooltip
        {
            get
            {
                var periodName = ApplicationResources.Instance.GetString("//Core.Common.Cockpits.CockpitForm.Period1WName");
                return GetPeriodTooltip(CockpitPeriod.Period1W, periodName);
            }
        }

        [DependOn("LastBreedingEventDate")]
        public string Period1MTooltip
        {
            get
            {
                var periodName = ApplicationResources.Instance.GetString("//Core.Common.Cockpits.CockpitForm.Period1MName");
                return GetPeriodTooltip(CockpitPeriod.Period1M, periodName);
            }
        }

        [DependOn("LastBreedingEventDate")]
        public string Period3MTooltip
        {
            get
            {
                var periodName = ApplicationResources.Instance.GetString("//Core.Common.Cockpits.CockpitForm.Period3MName");
                return GetPeriodTooltip(CockpitPeriod.Period3M, periodName);
            }
        }

        [DependOn("LastBreedingEventDate")]
        public string Period6MTooltip
        {
            get
            {
                var periodName = ApplicationResources.Instance.GetString("//Core.Common.Cockpits.CockpitForm.Period6MName");
                return GetPeriodTooltip(CockpitPeriod.Period6M, periodName);
            }
        }

        [DependOn("LastBreedingEventDate")]
        public string Period1YTooltip
        {
            get
            {
                var periodName = ApplicationResources.Instance.GetString("//Core.Common.Cockpits.CockpitForm.Period1YName");
                return GetPeriodTooltip(CockpitPeriod.Period1Y, periodName);
            }
        }

        [DependOn("LastBreedingEventDate")]
        public string Period2YTooltip
        {
            get
            {
                var periodName = ApplicationResources.Instance.GetString("//Core.Common.Cockpits.CockpitForm.Period2YName");
                return GetPeriodTooltip(CockpitPeriod.Period2Y, periodName);
            }
        }

        private string GetPeriodTooltip(CockpitPeriod period, string periodName)
        {
            // A null name means the resource lookup returned nothing, and the method throws
            // instead of formatting an incomplete tooltip.
            if (periodName == null) throw new ArgumentNullException("periodName");

            var periodTooltip = string.Empty;
            // Without a last breeding event date there is no anchor for the period, so the tooltip
            // stays an empty string.
            if (LastBreedingEventDate != null)
            {
                // The period end is derived from the last breeding event date and the country of
                // the installed licence, so the same period can end on different dates for
                // different countries.
                var periodDateEnd = CockpitRule.GetPeriodDateEnd(period, LastBreedingEventDate.Value, ((InstalledLicenceBase)ClientContext.Current.InstalledLicence).Country);
                // The start is computed from the end, so the end must be calculated first; the
                // tooltip resource is then formatted with name, start and end in that order.
                var periodDateStart = CockpitRule.GetPeriodDateStart(period, periodDateEnd);
                periodTooltip = ApplicationResources.Instance.GetString("//Core.Common.Cockpits.CockpitForm.PeriodTooltip", periodName, periodDateStart, periodDateEnd);
            }

            return periodTooltip;
        }

        public Result CockpitCriterionId
        {
            get { return GetValue(CockpitCriterionIdProperty); }
            set { SetValue(CockpitCriterionIdProperty, value); }
        }
        /// <summary>
        /// The registered name must match the DependOn strings on the computed properties that
        /// depend on this value.
        /// </summary>
        public static readonly ViewBase<Cockpit>.ViewValueProperty<CockpitView, Result> CockpitCriterionIdProperty = new ViewBase<Cockpit>.ViewValueProperty<CockpitView, Result>("CockpitCriterionId");

        [DependOn("CockpitCriterionId")]
        public CockpitChartView CurrentCockpitCriterionChart
        {
            get
            {
                CockpitChartView currentCockpitCriterionChartView = null;
                // Takes the first criterion whose Criterion.Id equals the selected id; if none
                // matches, the result is null and no chart lookup is made.
                var currentCockpitCriterionView = CockpitCriterias.FirstOrDefault(view => view.Criterion.Id == CockpitCriterionId);
                if (currentCockpitCriterionView != null)
                {
                    // The criterion stores only a chart id, so the chart is resolved against
                    // CockpitCharts; a dangling id also yields null.
                    currentCockpitCriterionChartView = CockpitCharts.FirstOrDefault(view => view.Id == currentCockpitCriterionView.CockpitChartId);
                }

                return currentCockpitCriterionChartView;
            }
        }

        public int CockpitChartId
        {
            get { return GetValue(CockpitChartIdProperty); }
            set { SetValue(CockpitChartIdProperty, value); }
        }
        public static readonly ViewBase<Cockpit>.ViewValueProperty<CockpitView, int> CockpitChartIdProperty = new ViewBase<Cockpit>.ViewValueProperty<CockpitView, int>("CockpitChartId");

        [DependOn("CockpitChartId")]
        public CockpitChartView CurrentCockpitChart
        {
            get
            {
                // Returns null when no chart in CockpitCharts has the selected id.
                return CockpitCharts.FirstOrDefault(view => view.Id == CockpitChartId);
            }
        }

        public int CockpitWeekWorkIndex
        {
            get
            {
                return GetValue(CockpitWeekWorkIndexProperty);
            }
            set
            {
                SetValue(CockpitWeekWorkIndexProperty, value);
            }
        }
        
        [DependOn("CockpitWeekWorkIndex")]
        public CockpitWeekWorkView CurrentCockpitWeekWork
        {
            get
            {
                // The index is used directly on the list, so it must lie between 0 and
                // CockpitWeeksWorks.Count - 1.
                return CockpitWeeksWorks[CockpitWeekWorkIndex];
            }
        }

        [DependOn("CockpitWeekWorkIndex")]
        public bool IsNotFirstCockpitWeekWork
        {
            get
            {
                return CockpitWeekWorkIndex > 0;
            }
        }

        [DependOn("CockpitWeekWorkIndex")]
        public bool IsNotLastCockpitWeekWork
        {
            get
            {
                // With three entries, index 0 gives IsNotFirst false and IsNotLast true, while
                // index 2 gives IsNotFirst true and IsNotLast false because 2 < 2 fails. With an
                // empty list, Count - 1 is -1, so IsNotLast is false for any index of 0 or more.
                return CockpitWeekWorkIndex < CockpitWeeksWorks.Count - 1;
            }
        }

        /// <summary>
        /// The name "CockpitWeekWorkIndex" is the one used in DependOn by the current entry and the
        /// two navigation flags.
        /// </summary>
        public static readonly ViewBase<Cockpit>.ViewValueProperty<CockpitView, int> CockpitWeekWorkIndexProperty = new ViewBase<Cockpit>.ViewValueProperty<CockpitView, int>("CockpitWeekWorkIndex");

        #endregion
    }
}
