/*
 * Adds navigation-based rights and mutual exclusion to the filter view's generated properties.
 * Both rights come from whether the module's current navigation context has a farm group. Two
 * static change handlers keep period selection and date selection exclusive: turning one on turns
 * the other off and clears its values.
 */
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Rights;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Breeding.Results.CollectivePeriodResults.ResultCollectivePeriodResult
{
    public partial class UIFilterCollectivePeriodResultView
    {
        /// <summary>
        /// Each read resolves the provider from Module again, so the result always follows the
        /// current navigation.
        /// </summary>
        public NavigationContext CurrentNavigationContext
        {
            get
            {
                NavigationDataProvider myDataProvider = Module.InstanceFor(NavigationDataProvider.Description);
                return myDataProvider.CurrentNavigationContext;
            }
        }

        /// <summary>
        /// Without a farm group this returns None; with one it returns ReadWrite, whatever the
        /// other filter values are.
        /// </summary>
        public RightType IsSelectPeriodRightType
        {
            get
            {
                if (!this.CurrentNavigationContext.FarmGroupId.HasValue)
                {
                    return RightType.None;
                }
                else
                {
                    return RightType.ReadWrite;
                }
            }
        }

        [DependOn("IsSelectPeriod")]
        public RightType IsSelectPeriodChoiceRightType
        {
            get
            {
                // The farm group check comes first, so with no farm group the result is None even
                // when IsSelectPeriod is true. With a farm group and IsSelectPeriod null or false,
                // it is ReadOnly.
                if (!this.CurrentNavigationContext.FarmGroupId.HasValue)
                {
                    return RightType.None;
                }
                else if (!(this.IsSelectPeriod ?? false))
                {
                    return RightType.ReadOnly;
                }
                else
                {
                    return RightType.ReadWrite;
                }
            }
        }

        #region Construct

        /// <summary>
        /// Runs once for the type, so the handlers are static and reach the affected view through
        /// e.EntityView.
        /// </summary>
        static UIFilterCollectivePeriodResultView()
        {
            IsSelectPeriodProperty.Changed += IsSelectPeriodProperty_Changed;
            IsSelectDateProperty.Changed += IsSelectDateProperty_Changed;
        }

        /// <summary>
        /// Gestion du changement de valeur de la propriété IsSelectPeriod
        /// </summary>
        private static void IsSelectPeriodProperty_Changed(object sender, Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<UIFilterCollectivePeriodResult, UIFilterCollectivePeriodResultView, bool?> e)
        {
            // Only true clears the date fields; false or null leaves them as they are. Setting
            // IsSelectDate to false then runs its own handler, which does nothing for false, so
            // the handlers do not loop.
            if (e.CurrentValue ?? false)
            {
                e.EntityView.IsSelectDate = false;
                e.EntityView.DateFrom = null;
                e.EntityView.DateTo = null;
            }
        }

        /// <summary>
        /// Gestion du changement de valeur de la propriété IsSelectDate
        /// </summary>
        private static void IsSelectDateProperty_Changed(object sender, Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<UIFilterCollectivePeriodResult, UIFilterCollectivePeriodResultView, bool?> e)
        {
            if (e.CurrentValue ?? false)
            {
                // Mirrors the period handler: choosing dates clears the period flag, the period
                // bounds and the selected period id.
                e.EntityView.IsSelectPeriod = false;
                e.EntityView.PeriodDateFrom = null;
                e.EntityView.PeriodDateTo = null;
                e.EntityView.SelectPeriodId = null;
            }
        }

        #endregion
    }
}
