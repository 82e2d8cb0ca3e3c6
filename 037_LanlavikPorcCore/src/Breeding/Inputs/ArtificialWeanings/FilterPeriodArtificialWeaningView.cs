/*
 * Holds the filter for artificial weaning entries: a date range or a single batch, plus a list of
 * nursing robot ids. Static change handlers keep the date range and the batch apart: a non-null
 * date clears the batch, and a non-empty batch clears both dates. Validation flags a DateTo that
 * is earlier than DateFrom. When the batch lookup gets focus, it lists the current production
 * unit's batches that the artificial weaning service also reports, newest event date first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.ServiceModel;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Rights;

namespace Lanlavik.Porc.Core.Breeding.Inputs.ArtificialWeanings
{
    /// <summary>
    /// Représente la vue des saisies de période de filtre.
    /// </summary>
    public class FilterPeriodArtificialWeaningView : EntityViewBase<FilterPeriodArtificialWeaning>
	{
		#region Static

		/// <summary>
		/// Id du Batch.
		/// </summary>
		public static readonly EntityValueProperty<FilterPeriodArtificialWeaning, FilterPeriodArtificialWeaningView, Nullable<Guid>> BatchIdProperty = new EntityValueProperty<FilterPeriodArtificialWeaning, FilterPeriodArtificialWeaningView, Nullable<Guid>>("BatchId");

		/// <summary>
		/// Date vers.
		/// </summary>
		public static readonly EntityValueProperty<FilterPeriodArtificialWeaning, FilterPeriodArtificialWeaningView, Nullable<DateTime>> DateFromProperty = new EntityValueProperty<FilterPeriodArtificialWeaning, FilterPeriodArtificialWeaningView, Nullable<DateTime>>("DateFrom");

		/// <summary>
		/// Date jusqu'à.
		/// </summary>
		public static readonly EntityValueProperty<FilterPeriodArtificialWeaning, FilterPeriodArtificialWeaningView, Nullable<DateTime>> DateToProperty = new EntityValueProperty<FilterPeriodArtificialWeaning, FilterPeriodArtificialWeaningView, Nullable<DateTime>>("DateTo");

		/// <summary>
		/// Ids des robots d'allaitement.
		/// </summary>
		public static readonly EntityListPrimitiveProperty<FilterPeriodArtificialWeaning, FilterPeriodArtificialWeaningView, Guid> NursingRobotIdsProperty = new EntityListPrimitiveProperty<FilterPeriodArtificialWeaning, FilterPeriodArtificialWeaningView, Guid>("NursingRobotIds");

		/// <summary>
		/// Description de ce composant.
		/// </summary>
		public static readonly EntityInstanceProperty<FilterPeriodArtificialWeaning, FilterPeriodArtificialWeaningView> FilterPeriodArtificialWeaningViewInstance
            = new EntityInstanceProperty<FilterPeriodArtificialWeaning, FilterPeriodArtificialWeaningView>();
        #endregion

        #region Constructors

        /// <summary>
        /// Constructeur statique.
        /// </summary>
        static FilterPeriodArtificialWeaningView()
		{
			// Runs once per type, so each handler is subscribed once and serves every view
			// instance; the handlers are static and reach the affected view through e.EntityView.
			FilterPeriodArtificialWeaningViewInstance.Validating += FilterPeriodArtificialWeaningViewInstance_Validating;
			DateFromProperty.Changed += DateFromProperty_Changed;
			DateToProperty.Changed += DateToProperty_Changed;
			BatchIdProperty.Changed += BatchIdProperty_Changed;
        }

		/// <summary>
		/// Constructeur par défaut.
		/// </summary>
        public FilterPeriodArtificialWeaningView()
            : base()
		{
			#region Construction
			// Unlike the static subscriptions, this one is made per view instance, on the lookup
			// event registered for BatchIdProperty, so each view fills its own lookup parameters.
			UILookupModuleBase<LookupBatchModule, Batch, EntityViewBase<Batch>, Guid, BatchParams, EntityViewBase<BatchParams>>.LookupEvents[BatchIdProperty].Initialize += this.BatchLookup_Initialize;
			#endregion

        }
        #endregion

        #region Properties

        /// <summary>
        /// Contexte de navigation courant.
        /// </summary>
        public NavigationContext CurrentNavigationContext
        {
            get
            {
                // Re-read from the module's navigation provider on every access, so lookups always
                // use the production unit that is current at that moment.
                return this.Module.InstanceFor(NavigationDataProvider.Description).CurrentNavigationContext;
            }
        }

        /// <summary>
        /// Date de début.
        /// </summary>
        public Nullable<DateTime> DateFrom
        {
            get { return this.GetValue<Nullable<DateTime>>(DateFromProperty); }
            set { this.SetValue<Nullable<DateTime>>(DateFromProperty, value); }
        }

        /// <summary>
        /// Date de fin.
        /// </summary>
        public Nullable<DateTime> DateTo
        {
            get { return this.GetValue<Nullable<DateTime>>(DateToProperty); }
            set { this.SetValue<Nullable<DateTime>>(DateToProperty, value); }
        }

        /// <summary>
        /// Id du Batch.
        /// </summary>
        public Nullable<Guid> BatchId
        {
            get { return this.GetValue<Nullable<Guid>>(BatchIdProperty); }
            set { this.SetValue<Nullable<Guid>>(BatchIdProperty, value); }
        }

        /// <summary>
        /// Ids des robots d'allaitement.
        /// </summary>
        public IList<Guid> NursingRobotIds
        {
            get { return this.GetValue<IList<Guid>>(NursingRobotIdsProperty); }
            set { this.SetValue<IList<Guid>>(NursingRobotIdsProperty, value); }
        }

        #endregion

        /// <summary>
        /// Evènement d'Initialize
        /// </summary>
        private void BatchLookup_Initialize(object sender, InitializeLookupModuleEventArgs<BatchParams> e)
        {
            // The batch lookup is shown without batch dates for this filter.
            e.Params.IsBatchDateShow = false;
            // With no production unit selected, the default id is used.
            e.Params.ProductionUnitId = CurrentNavigationContext.ProductionUnitId.GetValueOrDefault();
            // Starts empty so the lookup offers no batches unless the trigger is GotFocus and both
            // loads below succeed with at least one item.
            e.Params.Batches = new List<Batch>();
            if (e.CurrentTrigger == InitializeTrigger.GotFocus)
            {
                // Loads every batch for the current user's specification and production unit; a
                // failed or empty result leaves the list empty.
                var batches = this.Module.InstanceFor(BatchDataProvider.Description).LoadBatches(UserContext.Current.Specification.Id, CurrentNavigationContext.ProductionUnitId.GetValueOrDefault());
                if (batches.IsSuccess && !batches.Value.IsNullOrEmpty())
                {
                    // Loads the ids of batches in this production unit that have artificial
                    // weanings, used only to narrow the batches above.
                    var artificialWeaningBatchIds = ServiceProviderHelper<IArtificialWeaningService>.Instance.LoadArtificialWeaningBatches(CurrentNavigationContext.ProductionUnitId.GetValueOrDefault());
                    if (artificialWeaningBatchIds.IsSuccess && !artificialWeaningBatchIds.Value.IsNullOrEmpty())
                    {
                        // Keeps the loaded batches whose id is in the weaning list, newest
                        // EventDate first; for example, loaded batches 1, 2, 3 and weaning ids {2,
                        // 3, 9} give batches 2 and 3, and id 9 is ignored because no loaded batch
                        // has it.
                        e.Params.Batches = batches.Value.Where(item => artificialWeaningBatchIds.Value.Contains(item.Id)).OrderByDescending(item => item.EventDate).ToList();
                    }
                }
            }
        }

        #region Event

        private static void DateFromProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<FilterPeriodArtificialWeaning, FilterPeriodArtificialWeaningView, Nullable<DateTime>> e)
		{
			#region DateFromProperty_Changed
            // Only a date that has a value clears the batch. When BatchIdProperty_Changed nulls
            // the dates, this handler runs with no value and leaves the new batch in place, so the
            // two handlers do not undo each other.
            if (e.CurrentValue.HasValue)
            {
                e.EntityView.BatchId = null;
            }
			#endregion
		}

        private static void DateToProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<FilterPeriodArtificialWeaning, FilterPeriodArtificialWeaningView, Nullable<DateTime>> e)
		{
			#region DateToProperty_Changed
            // Same rule as for DateFrom: setting an end date drops any chosen batch, and clearing
            // the end date changes nothing.
            if (e.CurrentValue.HasValue)
            {
                e.EntityView.BatchId = null;
            }
			#endregion
		}

        private static void BatchIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<FilterPeriodArtificialWeaning, FilterPeriodArtificialWeaningView, Nullable<Guid>> e)
		{
			#region BatchIdProperty_Changed
            // A batch id that GuidHelper.IsNullOrEmpty reports as empty leaves the dates alone;
            // this is the case when a date handler resets BatchId to null, so no loop occurs.
            if (!GuidHelper.IsNullOrEmpty(e.CurrentValue))
            {
                e.EntityView.DateFrom = null;
                e.EntityView.DateTo = null;
            }
			#endregion
		}

		private static void FilterPeriodArtificialWeaningViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<FilterPeriodArtificialWeaning, FilterPeriodArtificialWeaningView> e)
		{
			#region FilterPeriodArtificialWeaningViewInstance_Validating
            // Both dates must be set for the check to apply; a range open at either end always
            // passes.
            if (e.EntityView.DateFrom.HasValue && e.EntityView.DateTo.HasValue &&
                DateHelper.IsLessThan(e.EntityView.DateTo.Value, e.EntityView.DateFrom.Value))
            {
                // The error is attached to DateTo, so the invalid end date is the field that gets
                // flagged, using the FilterPeriodDateInvalid kind and its resource key.
                e.EntityView.CheckBusinessError(() => e.EntityView.DateTo, BusinessErrorKindsCore.FilterPeriodDateInvalid, "Core.Breeding.Filters.FilterPeriod.InvalidDateTo");
            }
			#endregion
		}

        #endregion
	}
}
