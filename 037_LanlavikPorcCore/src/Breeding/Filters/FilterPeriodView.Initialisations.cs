using Lanlavik.Data;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Batches.LookupBatchResultBlue;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.Porc.Core.Breeding.Filters
{
    /// <summary>
    /// Class representing a filter period value
    /// </summary>
    public partial class FilterPeriodView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FilterPeriodView"/> class.
        /// </summary>
        public FilterPeriodView()
        {
        }

        /// <summary>
        /// Static Constructor
        /// </summary>
        static FilterPeriodView()
        {
            FilterPeriodViewInstance = new EntityInstanceProperty<FilterPeriod,FilterPeriodView>();
            DateFromProperty = new EntityValueProperty<FilterPeriod,FilterPeriodView,System.Nullable<System.DateTime>>("DateFrom");
            DateToProperty = new EntityValueProperty<FilterPeriod,FilterPeriodView,System.Nullable<System.DateTime>>("DateTo");
            BatchIdProperty = new EntityValueProperty<FilterPeriod, FilterPeriodView, System.Guid?>("BatchId");
            // Handlers are attached once in the static constructor and receive the view through
            // the event arguments, so they are static and keep no per-instance state.
            FilterPeriodViewInstance.Validating +=new System.EventHandler<EntityInstancePropertyValidatingEventArgs<FilterPeriod, FilterPeriodView>>(FilterPeriodViewInstance_Validating);
            DateFromProperty.Changed += new System.EventHandler<UpdatablePropertyChangedEventArgs<FilterPeriod, FilterPeriodView, System.DateTime?>>(DateFromProperty_Changed);
            DateToProperty.Changed += new System.EventHandler<UpdatablePropertyChangedEventArgs<FilterPeriod, FilterPeriodView, System.DateTime?>>(DateToProperty_Changed);
            BatchIdProperty.Changed += new System.EventHandler<UpdatablePropertyChangedEventArgs<FilterPeriod, FilterPeriodView, System.Guid?>>(BatchIdProperty_Changed);
            // The BatchId lookup is raised with the view it is bound to as sender, whose navigation
            // context chooses the production unit.
            LookupBatchResultModule.LookupEvents[BatchIdProperty].Initialize += new System.EventHandler<InitializeLookupModuleEventArgs<BatchResultParams>>(LookupBatchResult_Initialize);


        }

        #region Methods

        /// <summary>
        /// Handles the Initialize event of the LookupBatchResult control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs{BatchResultParams}"/> instance containing the event data.</param>
        private static void LookupBatchResult_Initialize(object sender, InitializeLookupModuleEventArgs<BatchResultParams> e)
        {
            var view = sender as FilterPeriodView;
            if (view == null)
                return;
            e.Params.Used = true;
            e.Params.Sort = true;
            // Value is read without a check, so a production unit must be selected in the current
            // navigation context before the batch lookup opens.
            e.Params.ProductionUnitId = view.CurrentNavigationContext.ProductionUnitId.Value;
            // Sows that are covered, farrowing or weaned are left out, so the lookup only lists
            // batches.
            e.Params.ShowCoveredSow = false;
            e.Params.ShowFarrowingSow = false;
            e.Params.ShowWeanedSow = false;
        }

        /// <summary>
        /// Handles the Changed event of the DateFromProperty control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs{FilterPeriod, FilterPeriodView, T}"/> instance containing the event data.</param>
        private static void DateFromProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<FilterPeriod, FilterPeriodView, System.DateTime?> e)
        {
            // Date range and batch are mutually exclusive criteria: setting either date clears the
            // batch. Clearing a date leaves the batch untouched.
            if (e.CurrentValue.HasValue)
            {
                e.EntityView.BatchId = null;
            }
        }

        /// <summary>
        /// Handles the Changed event of the DateToProperty control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs{FilterPeriod, FilterPeriodView, T}"/> instance containing the event data.</param>
        private static void DateToProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<FilterPeriod, FilterPeriodView, System.DateTime?> e)
        {
            // Same rule as for DateFrom: a new end date drops the batch criterion.
            if (e.CurrentValue.HasValue)
            {
                e.EntityView.BatchId = null;
            }
        }

        /// <summary>
        /// Handles the Changed event of the BatchIdProperty control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs{FilterPeriod, FilterPeriodView, T}"/> instance containing the event data.</param>
        private static void BatchIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<FilterPeriod, FilterPeriodView, System.Guid?> e)
        {
            // Picking a batch clears both dates. The two directions do not loop, because clearing
            // a date to null fails the HasValue test and so leaves the batch as it is.
            if (!e.CurrentValue.IsNullOrEmpty())
            {
                e.EntityView.DateFrom = null;
                e.EntityView.DateTo = null;
            }
        }
        /// <summary>
        /// Handles the FilterPeriodViewInstance Validating event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyValidatingEventArgs{FilterPeriod, FilterPeriodView}"/> instance containing the event data.</param>
        private static void FilterPeriodViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<FilterPeriod, FilterPeriodView> e)
        {
            // A range is only checked when both ends are set; an open-ended range on either side
            // is accepted.
            if (e.EntityView.DateFrom != null)
            {
                // Check date end has valid value according to the value of the fromDate
                if (e.EntityView.DateTo != null && e.EntityView.DateTo.Value.IsLessThan(e.EntityView.DateFrom.Value))
                {
                    // The error is attached to DateTo, so the end date is flagged. For example,
                    // from 10 March to 5 March fails, while equal dates pass as long as IsLessThan
                    // is strict.
                    e.EntityView.CheckBusinessError(() => e.EntityView.DateTo, BusinessErrorKindsCore.FilterPeriodDateInvalid, "Core.Breeding.Filters.FilterPeriod.InvalidDateTo");
                }
            }
        }
        #endregion Methods
    }
}
