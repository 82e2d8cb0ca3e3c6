/*
 * Exposes the filter criteria of a FilterWorkSheetBreedingHeatReturn entity as typed properties,
 * each backed by a static property descriptor and read or written through the base view's GetValue
 * and SetValue. The static constructor attaches the event handlers once for the type, so they act
 * on every view instance. These handlers keep the batch, week and period selection modes
 * exclusive: switching one on clears the criteria of the other two, and switching one off clears
 * its own criteria. Whole-entity validation is delegated to WorkSheetBreedingHeatReturnRule.Check.
 * Each proposed DateFrom is passed through CheckRule.IsLowerThanToday. The instance constructor
 * sets input formats on four numeric fields.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Windows.Data;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Breeding.WorkSheets.HeatReturns.ResultWorkSheetBreedingHeatReturn
{
    /// <summary>
    /// Vue de l'entité FilterWorkSheetBreedingHeatReturn
    /// </summary>
    public class FilterWorkSheetBreedingHeatReturnView : EntityViewBase<FilterWorkSheetBreedingHeatReturn>
    {
        /// <summary>
        /// Descriptor for the view as a whole, used only to hook entity-level validation; like the
        /// other static descriptors, it is shared by all instances of the view.
        /// </summary>
        public static readonly EntityInstanceProperty<FilterWorkSheetBreedingHeatReturn, FilterWorkSheetBreedingHeatReturnView> FilterWorkSheetBreedingHeatReturnViewInstance = new EntityInstanceProperty<FilterWorkSheetBreedingHeatReturn, FilterWorkSheetBreedingHeatReturnView>();
        /// <summary>
        /// ProductionUnitId is a non-nullable Guid, so it always holds a value; none of the
        /// handlers below reset it.
        /// </summary>
        public static readonly EntityValueProperty<FilterWorkSheetBreedingHeatReturn, FilterWorkSheetBreedingHeatReturnView, Guid> ProductionUnitIdProperty = new EntityValueProperty<FilterWorkSheetBreedingHeatReturn, FilterWorkSheetBreedingHeatReturnView, Guid>("ProductionUnitId");
        /// <summary>
        /// The three selection flags are nullable; every handler reads them with GetValueOrDefault,
        /// so null behaves exactly like false.
        /// </summary>
        public static readonly EntityValueProperty<FilterWorkSheetBreedingHeatReturn, FilterWorkSheetBreedingHeatReturnView, bool?> IsBatchSelectedProperty = new EntityValueProperty<FilterWorkSheetBreedingHeatReturn, FilterWorkSheetBreedingHeatReturnView, bool?>("IsBatchSelected");
        /// <summary>
        /// The list descriptors hold the ids chosen for the batch mode (Guid), the week mode
        /// (string), sow groups and localizations; the selection handlers empty these lists in
        /// place rather than replacing them.
        /// </summary>
        public static readonly EntityListPrimitiveProperty<FilterWorkSheetBreedingHeatReturn, FilterWorkSheetBreedingHeatReturnView, Guid> BatchIdsProperty = new EntityListPrimitiveProperty<FilterWorkSheetBreedingHeatReturn, FilterWorkSheetBreedingHeatReturnView, Guid>("BatchIds");
        public static readonly EntityValueProperty<FilterWorkSheetBreedingHeatReturn, FilterWorkSheetBreedingHeatReturnView, bool?> IsWeekSelectedProperty = new EntityValueProperty<FilterWorkSheetBreedingHeatReturn, FilterWorkSheetBreedingHeatReturnView, bool?>("IsWeekSelected");
        public static readonly EntityListPrimitiveProperty<FilterWorkSheetBreedingHeatReturn, FilterWorkSheetBreedingHeatReturnView, string> WeekIdsProperty = new EntityListPrimitiveProperty<FilterWorkSheetBreedingHeatReturn, FilterWorkSheetBreedingHeatReturnView, string>("WeekIds");
        public static readonly EntityValueProperty<FilterWorkSheetBreedingHeatReturn, FilterWorkSheetBreedingHeatReturnView, bool?> IsPeriodSelectedProperty = new EntityValueProperty<FilterWorkSheetBreedingHeatReturn, FilterWorkSheetBreedingHeatReturnView, bool?>("IsPeriodSelected");
        /// <summary>
        /// DateFrom has a Changing handler that checks the proposed value before it is stored;
        /// DateTo has no handler in this view.
        /// </summary>
        public static readonly EntityValueProperty<FilterWorkSheetBreedingHeatReturn, FilterWorkSheetBreedingHeatReturnView, DateTime?> DateFromProperty = new EntityValueProperty<FilterWorkSheetBreedingHeatReturn, FilterWorkSheetBreedingHeatReturnView, DateTime?>("DateFrom");
        public static readonly EntityValueProperty<FilterWorkSheetBreedingHeatReturn, FilterWorkSheetBreedingHeatReturnView, DateTime?> DateToProperty = new EntityValueProperty<FilterWorkSheetBreedingHeatReturn, FilterWorkSheetBreedingHeatReturnView, DateTime?>("DateTo");
        /// <summary>
        /// Min and max are both optional; no handler here compares them, and the batch and week
        /// handlers, plus the period handler's off branch, null them both.
        /// </summary>
        public static readonly EntityValueProperty<FilterWorkSheetBreedingHeatReturn, FilterWorkSheetBreedingHeatReturnView, int?> CoveringFarrowingValueMinProperty = new EntityValueProperty<FilterWorkSheetBreedingHeatReturn, FilterWorkSheetBreedingHeatReturnView, int?>("CoveringFarrowingValueMin");
        public static readonly EntityValueProperty<FilterWorkSheetBreedingHeatReturn, FilterWorkSheetBreedingHeatReturnView, int?> CoveringFarrowingValueMaxProperty = new EntityValueProperty<FilterWorkSheetBreedingHeatReturn, FilterWorkSheetBreedingHeatReturnView, int?>("CoveringFarrowingValueMax");
        public static readonly EntityListPrimitiveProperty<FilterWorkSheetBreedingHeatReturn, FilterWorkSheetBreedingHeatReturnView, Guid> SowsGroupIdsProperty = new EntityListPrimitiveProperty<FilterWorkSheetBreedingHeatReturn, FilterWorkSheetBreedingHeatReturnView, Guid>("SowsGroupIds");
        public static readonly EntityValueProperty<FilterWorkSheetBreedingHeatReturn, FilterWorkSheetBreedingHeatReturnView, int?> FreeLineNumberProperty = new EntityValueProperty<FilterWorkSheetBreedingHeatReturn, FilterWorkSheetBreedingHeatReturnView, int?>("FreeLineNumber");
        /// <summary>
        /// ExcludedDelay drives DelayExceedingTo through ExcludedDelayProperty_Changed further
        /// down.
        /// </summary>
        public static readonly EntityValueProperty<FilterWorkSheetBreedingHeatReturn, FilterWorkSheetBreedingHeatReturnView, bool?> ExcludedDelayProperty = new EntityValueProperty<FilterWorkSheetBreedingHeatReturn, FilterWorkSheetBreedingHeatReturnView, bool?>("ExcludedDelay");
        public static readonly EntityValueProperty<FilterWorkSheetBreedingHeatReturn, FilterWorkSheetBreedingHeatReturnView, int?> DelayExceedingToProperty = new EntityValueProperty<FilterWorkSheetBreedingHeatReturn, FilterWorkSheetBreedingHeatReturnView, int?>("DelayExceedingTo");
        public static readonly EntityValueProperty<FilterWorkSheetBreedingHeatReturn, FilterWorkSheetBreedingHeatReturnView, string> CountryCodeProperty = new EntityValueProperty<FilterWorkSheetBreedingHeatReturn, FilterWorkSheetBreedingHeatReturnView, string>("CountryCode");
        public static readonly EntityListPrimitiveProperty<FilterWorkSheetBreedingHeatReturn, FilterWorkSheetBreedingHeatReturnView, Guid> LocalizationIdsProperty = new EntityListPrimitiveProperty<FilterWorkSheetBreedingHeatReturn, FilterWorkSheetBreedingHeatReturnView, Guid>("LocalizationIds");

        /// <summary>
        /// Constructeur
        /// </summary>
        static FilterWorkSheetBreedingHeatReturnView()
        {
            // Propriété entité
            FilterWorkSheetBreedingHeatReturnViewInstance.Validating += new EventHandler<EntityInstancePropertyValidatingEventArgs<FilterWorkSheetBreedingHeatReturn, FilterWorkSheetBreedingHeatReturnView>>(FilterWorkSheetBreedingHeatReturnViewInstance_Validating);
            // Subscribing in the static constructor means each handler is added exactly once per
            // process, not once per view instance.
            IsBatchSelectedProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<FilterWorkSheetBreedingHeatReturn, FilterWorkSheetBreedingHeatReturnView, bool?>>(IsBatchSelectedProperty_Changed);
            IsWeekSelectedProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<FilterWorkSheetBreedingHeatReturn, FilterWorkSheetBreedingHeatReturnView, bool?>>(IsWeekSelectedProperty_Changed);
            IsPeriodSelectedProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<FilterWorkSheetBreedingHeatReturn, FilterWorkSheetBreedingHeatReturnView, bool?>>(IsPeriodSelectedProperty_Changed);
            // Changing is subscribed for DateFrom so the check sees the proposed value; the flag
            // handlers use Changed and react to the stored value.
            DateFromProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<FilterWorkSheetBreedingHeatReturn, FilterWorkSheetBreedingHeatReturnView, DateTime?>>(DateFromProperty_Changing);
            ExcludedDelayProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<FilterWorkSheetBreedingHeatReturn, FilterWorkSheetBreedingHeatReturnView, bool?>>(ExcludedDelayProperty_Changed);
        }

        /// <summary>
        /// Runs for each new view and sets the numeric input formats on the shared descriptors.
        /// </summary>
        public FilterWorkSheetBreedingHeatReturnView()
        {
            // The covering-farrowing bounds and DelayExceedingTo accept positive three-digit
            // integers; FreeLineNumber accepts only two digits.
            POValuePropertyDescriptorHelper.SetInputProperty(CoveringFarrowingValueMinProperty, POPropertyType.PositiveThreeDigitsIntegerValue);
            POValuePropertyDescriptorHelper.SetInputProperty(CoveringFarrowingValueMaxProperty, POPropertyType.PositiveThreeDigitsIntegerValue);
            POValuePropertyDescriptorHelper.SetInputProperty(FreeLineNumberProperty, POPropertyType.PositiveTwoDigitsIntegerValue);
            POValuePropertyDescriptorHelper.SetInputProperty(DelayExceedingToProperty, POPropertyType.PositiveThreeDigitsIntegerValue);
        }

        /// <summary>
        /// None of these wrappers keeps a field; every value goes to and from the base view's
        /// storage under its descriptor.
        /// </summary>
        public Guid ProductionUnitId
        {
            get { return GetValue<Guid>(ProductionUnitIdProperty); }
            set { SetValue<Guid>(ProductionUnitIdProperty, value); }
        }

        public bool? IsBatchSelected
        {
            get { return GetValue<bool?>(IsBatchSelectedProperty); }
            set { SetValue<bool?>(IsBatchSelectedProperty, value); }
        }

        /// <summary>
        /// The selection handlers call Clear on BatchIds, WeekIds and their counterparts directly,
        /// so each list must be non-null whenever a selection flag changes.
        /// </summary>
        public IList<Guid> BatchIds
        {
            get { return GetValue<IList<Guid>>(BatchIdsProperty); }
            set { SetValue<IList<Guid>>(BatchIdsProperty, value); }
        }

        public bool? IsWeekSelected
        {
            get { return GetValue<bool?>(IsWeekSelectedProperty); }
            set { SetValue<bool?>(IsWeekSelectedProperty, value); }
        }

        public IList<string> WeekIds
        {
            get { return GetValue<IList<string>>(WeekIdsProperty); }
            set { SetValue<IList<string>>(WeekIdsProperty, value); }
        }

        public bool? IsPeriodSelected
        {
            get { return GetValue<bool?>(IsPeriodSelectedProperty); }
            set { SetValue<bool?>(IsPeriodSelectedProperty, value); }
        }

        public DateTime? DateFrom
        {
            get { return GetValue<DateTime?>(DateFromProperty); }
            set { SetValue<DateTime?>(DateFromProperty, value); }
        }

        public DateTime? DateTo
        {
            get { return GetValue<DateTime?>(DateToProperty); }
            set { SetValue<DateTime?>(DateToProperty, value); }
        }

        public int? CoveringFarrowingValueMin
        {
            get { return GetValue<int?>(CoveringFarrowingValueMinProperty); }
            set { SetValue<int?>(CoveringFarrowingValueMinProperty, value); }
        }

        public int? CoveringFarrowingValueMax
        {
            get { return GetValue<int?>(CoveringFarrowingValueMaxProperty); }
            set { SetValue<int?>(CoveringFarrowingValueMaxProperty, value); }
        }

        /// <summary>
        /// Sow groups are never touched by the selection handlers and survive any change of mode.
        /// </summary>
        public IList<Guid> SowsGroupIds
        {
            get { return GetValue<IList<Guid>>(SowsGroupIdsProperty); }
            set { SetValue<IList<Guid>>(SowsGroupIdsProperty, value); }
        }

        public int? FreeLineNumber
        {
            get { return GetValue<int?>(FreeLineNumberProperty); }
            set { SetValue<int?>(FreeLineNumberProperty, value); }
        }

        public bool? ExcludedDelay
        {
            get { return GetValue<bool?>(ExcludedDelayProperty); }
            set { SetValue<bool?>(ExcludedDelayProperty, value); }
        }

        public int? DelayExceedingTo
        {
            get { return GetValue<int?>(DelayExceedingToProperty); }
            set { SetValue<int?>(DelayExceedingToProperty, value); }
        }

        /// <summary>
        /// CountryCode and LocalizationIds have no handlers or input formats in this view.
        /// </summary>
        public string CountryCode
        {
            get { return GetValue<string>(CountryCodeProperty); }
            set { SetValue<string>(CountryCodeProperty, value); }
        }

        public IList<Guid> LocalizationIds
        {
            get { return GetValue<IList<Guid>>(LocalizationIdsProperty); }
            set { SetValue<IList<Guid>>(LocalizationIdsProperty, value); }
        }
      
        /// <summary>
        /// Verification des rêgles métiers
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">Arguments</param>
        private static void FilterWorkSheetBreedingHeatReturnViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<FilterWorkSheetBreedingHeatReturn, FilterWorkSheetBreedingHeatReturnView> e)
        {
            // Validation runs against UpdatingEntity, the entity being edited, and the rule's
            // result is passed to CheckBusinessResult on the same view.
            e.EntityView.CheckBusinessResult(WorkSheetBreedingHeatReturnRule.Check(e.EntityView.UpdatingEntity));
        }

        /// <summary>
        /// Turning batch mode on empties the week and period criteria; turning it off only empties
        /// BatchIds and leaves the other modes as they are.
        /// </summary>
        private static void IsBatchSelectedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<FilterWorkSheetBreedingHeatReturn, FilterWorkSheetBreedingHeatReturnView, bool?> e)
        {
            // A change to null is handled like a change to false, so it takes the else branch.
            if (e.CurrentValue.GetValueOrDefault())
            {
                // These assignments can raise the other flags' Changed handlers; the off branches
                // of those handlers clear the same week and period data again, so the repeated
                // clearing is harmless.
                e.EntityView.IsWeekSelected = false;
                e.EntityView.WeekIds.Clear();
                e.EntityView.IsPeriodSelected = false;
                // Setting DateFrom to null also goes through DateFromProperty_Changing, so the
                // date check also sees a null proposed value.
                e.EntityView.DateFrom = null;
                e.EntityView.DateTo = null;
                e.EntityView.CoveringFarrowingValueMin = null;
                e.EntityView.CoveringFarrowingValueMax = null;
            }
            else
            {
                // Only the batch list is emptied; if week or period mode was active it stays
                // active.
                e.EntityView.BatchIds.Clear();
            }
        }

        /// <summary>
        /// Mirror of the batch handler: week mode on clears batch and period criteria, including
        /// the covering-farrowing bounds; week mode off empties only WeekIds.
        /// </summary>
        private static void IsWeekSelectedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<FilterWorkSheetBreedingHeatReturn, FilterWorkSheetBreedingHeatReturnView, bool?> e)
        {
            if (e.CurrentValue.GetValueOrDefault())
            {
                e.EntityView.IsBatchSelected = false;
                e.EntityView.BatchIds.Clear();
                e.EntityView.IsPeriodSelected = false;
                e.EntityView.DateFrom = null;
                e.EntityView.DateTo = null;
                e.EntityView.CoveringFarrowingValueMin = null;
                e.EntityView.CoveringFarrowingValueMax = null;
            }
            else
            {
                e.EntityView.WeekIds.Clear();
            }
        }

        /// <summary>
        /// Period mode on clears the batch and week selections and opens a default seven-day
        /// window, for example day D to day D+6 inclusive. Period mode off nulls both dates and
        /// both covering-farrowing bounds.
        /// </summary>
        private static void IsPeriodSelectedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<FilterWorkSheetBreedingHeatReturn, FilterWorkSheetBreedingHeatReturnView, bool?> e)
        {
            if (e.CurrentValue.GetValueOrDefault())
            {
                e.EntityView.IsBatchSelected = false;
                e.EntityView.BatchIds.Clear();
                e.EntityView.IsWeekSelected = false;
                e.EntityView.WeekIds.Clear();
                // Assigning DateFrom raises DateFromProperty_Changing with today as the proposed
                // value, so the default window passes through the same date check as user input.
                e.EntityView.DateFrom = DateTime.Today;
                // AddDays(6) on Today makes the window seven calendar days counting both ends, and
                // DateTo keeps midnight as its time of day.
                e.EntityView.DateTo = DateTime.Today.AddDays(6);
            }
            else
            {
                // Unlike the batch and week off branches, this one also clears the
                // covering-farrowing bounds, so switching period mode off leaves no range criteria
                // behind.
                e.EntityView.DateFrom = null;
                e.EntityView.DateTo = null;
                e.EntityView.CoveringFarrowingValueMin = null;
                e.EntityView.CoveringFarrowingValueMax = null;
            }
        }

        private static void DateFromProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<FilterWorkSheetBreedingHeatReturn, FilterWorkSheetBreedingHeatReturnView, DateTime?> e)
        {
            // The proposed value is compared with DateTime.Today at the moment of the change, so
            // the outcome for the same date can differ from one day to the next.
            e.EntityView.CheckBusinessResult(CheckRule.IsLowerThanToday(e.ProposedValue, DateTime.Today));
        }

        /// <summary>
        /// ExcludedDelay switched on starts DelayExceedingTo at 0; switched off or set to null, it
        /// clears DelayExceedingTo back to null.
        /// </summary>
        private static void ExcludedDelayProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<FilterWorkSheetBreedingHeatReturn, FilterWorkSheetBreedingHeatReturnView, bool?> e)
        {
            if (e.CurrentValue.GetValueOrDefault())
            {
                // Setting 0 rather than leaving the value null gives the three-digit input a
                // concrete starting number whenever the delay exclusion is active.
                e.EntityView.DelayExceedingTo = 0;
            }
            else
            {
                e.EntityView.DelayExceedingTo = null;
            }
        }
    }
}
