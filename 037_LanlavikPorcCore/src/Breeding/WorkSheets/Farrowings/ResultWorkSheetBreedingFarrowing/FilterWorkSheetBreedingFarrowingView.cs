/*
 * Holds the editable filter for the farrowing work sheet as a view over a
 * FilterWorkSheetBreedingFarrowing entity. Each filter field has a static descriptor, and each
 * public property reads and writes through that descriptor with GetValue and SetValue. The static
 * constructor attaches handlers to the shared descriptors once. When one of the batch, week or
 * period modes is turned on, the handlers switch off the other two and clear their data. They also
 * check a proposed DateFrom, tie DelayExceedingTo to ExcludedDelay and run the whole-filter rule
 * on validation. Each instance constructor then sets the numeric input limits for three fields.
 */
using System;
using System.Collections.Generic;

using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Porc.Core.Common;

namespace Lanlavik.Porc.Core.Breeding.WorkSheets.Farrowings.ResultWorkSheetBreedingFarrowing
{
    /// <summary>
    /// Librairie graphique des filtres sur la feuille de relevés des mises bas
    /// </summary>
    public class FilterWorkSheetBreedingFarrowingView : EntityViewBase<FilterWorkSheetBreedingFarrowing>
    {
        #region PROPERTIES DESCRIPTION

        /// <summary>
        /// Descriptor for the view as a whole rather than a single field; the static constructor
        /// hangs the whole-filter validation on its Validating event.
        /// </summary>
        public static readonly EntityInstanceProperty<FilterWorkSheetBreedingFarrowing, FilterWorkSheetBreedingFarrowingView> FilterWorkSheetBreedingFarrowingViewInstance =
            new EntityInstanceProperty<FilterWorkSheetBreedingFarrowing, FilterWorkSheetBreedingFarrowingView>();

        /// <summary>
        /// Unlike the other value fields, ProductionUnitId is a non-nullable Guid, so it always
        /// holds a value, Guid.Empty at the least, and none of the handlers here touches it.
        /// </summary>
        public static readonly EntityValueProperty<FilterWorkSheetBreedingFarrowing, FilterWorkSheetBreedingFarrowingView, Guid> ProductionUnitIdProperty =
            new EntityValueProperty<FilterWorkSheetBreedingFarrowing, FilterWorkSheetBreedingFarrowingView, Guid>("ProductionUnitId");

        /// <summary>
        /// Nullable flag for the batch selection mode; the handlers read it with GetValueOrDefault,
        /// so null behaves like false.
        /// </summary>
        public static readonly EntityValueProperty<FilterWorkSheetBreedingFarrowing, FilterWorkSheetBreedingFarrowingView, bool?> IsBatchSelectedProperty =
            new EntityValueProperty<FilterWorkSheetBreedingFarrowing, FilterWorkSheetBreedingFarrowingView, bool?>("IsBatchSelected");

        /// <summary>
        /// Batch ids chosen in batch mode; the week and period handlers empty this list in place
        /// with Clear instead of replacing it.
        /// </summary>
        public static readonly EntityListPrimitiveProperty<FilterWorkSheetBreedingFarrowing, FilterWorkSheetBreedingFarrowingView, Guid> BatchIdsProperty =
            new EntityListPrimitiveProperty<FilterWorkSheetBreedingFarrowing, FilterWorkSheetBreedingFarrowingView, Guid>("BatchIds");

        public static readonly EntityValueProperty<FilterWorkSheetBreedingFarrowing, FilterWorkSheetBreedingFarrowingView, bool?> IsWeekSelectedProperty =
            new EntityValueProperty<FilterWorkSheetBreedingFarrowing, FilterWorkSheetBreedingFarrowingView, bool?>("IsWeekSelected");

        /// <summary>
        /// Week ids are kept as strings, unlike the Guid lists around them.
        /// </summary>
        public static readonly EntityListPrimitiveProperty<FilterWorkSheetBreedingFarrowing, FilterWorkSheetBreedingFarrowingView, string> WeekIdsProperty =
            new EntityListPrimitiveProperty<FilterWorkSheetBreedingFarrowing, FilterWorkSheetBreedingFarrowingView, string>("WeekIds");

        public static readonly EntityValueProperty<FilterWorkSheetBreedingFarrowing, FilterWorkSheetBreedingFarrowingView, bool?> IsPeriodSelectedProperty =
            new EntityValueProperty<FilterWorkSheetBreedingFarrowing, FilterWorkSheetBreedingFarrowingView, bool?>("IsPeriodSelected");

        public static readonly EntityValueProperty<FilterWorkSheetBreedingFarrowing, FilterWorkSheetBreedingFarrowingView, DateTime?> DateFromProperty =
            new EntityValueProperty<FilterWorkSheetBreedingFarrowing, FilterWorkSheetBreedingFarrowingView, DateTime?>("DateFrom");

        public static readonly EntityValueProperty<FilterWorkSheetBreedingFarrowing, FilterWorkSheetBreedingFarrowingView, DateTime?> DateToProperty =
            new EntityValueProperty<FilterWorkSheetBreedingFarrowing, FilterWorkSheetBreedingFarrowingView, DateTime?>("DateTo");

        /// <summary>
        /// Reset to null whenever batch or week mode is turned on and whenever period mode is
        /// turned off, so it survives only while period mode stays on.
        /// </summary>
        public static readonly EntityValueProperty<FilterWorkSheetBreedingFarrowing, FilterWorkSheetBreedingFarrowingView, int?> CoveringFarrowingValueFromProperty =
            new EntityValueProperty<FilterWorkSheetBreedingFarrowing, FilterWorkSheetBreedingFarrowingView, int?>("CoveringFarrowingValueFrom");

        public static readonly EntityListPrimitiveProperty<FilterWorkSheetBreedingFarrowing, FilterWorkSheetBreedingFarrowingView, Guid> SowsGroupIdsProperty =
            new EntityListPrimitiveProperty<FilterWorkSheetBreedingFarrowing, FilterWorkSheetBreedingFarrowingView, Guid>("SowsGroupIds");

        public static readonly EntityListPrimitiveProperty<FilterWorkSheetBreedingFarrowing, FilterWorkSheetBreedingFarrowingView, Guid> LocalizationIdsProperty =
            new EntityListPrimitiveProperty<FilterWorkSheetBreedingFarrowing, FilterWorkSheetBreedingFarrowingView, Guid>("LocalizationIds");

        /// <summary>
        /// The instance constructor limits entry to the input type named for positive two-digit
        /// integers.
        /// </summary>
        public static readonly EntityValueProperty<FilterWorkSheetBreedingFarrowing, FilterWorkSheetBreedingFarrowingView, int?> FreeLineNumberProperty =
             new EntityValueProperty<FilterWorkSheetBreedingFarrowing, FilterWorkSheetBreedingFarrowingView, int?>("FreeLineNumber");

        /// <summary>
        /// Option d'exclusion des truies en retard
        /// </summary>
        public static readonly EntityValueProperty<FilterWorkSheetBreedingFarrowing, FilterWorkSheetBreedingFarrowingView, bool?> ExcludedDelayProperty =
            new EntityValueProperty<FilterWorkSheetBreedingFarrowing, FilterWorkSheetBreedingFarrowingView, bool?>("ExcludedDelay");

        /// <summary>
        /// Option retard à la mise basepour inclure les truies de date de mise epoter &lt; date du jour - DelayExceedingTo dans le calcul du nombre de Porcelets à naitre.
        /// </summary>
        public static readonly EntityValueProperty<FilterWorkSheetBreedingFarrowing, FilterWorkSheetBreedingFarrowingView, int?> DelayExceedingToProperty =
            new EntityValueProperty<FilterWorkSheetBreedingFarrowing, FilterWorkSheetBreedingFarrowingView, int?>("DelayExceedingTo");

        /// <summary>
        /// No handler in this class reads or writes CountryCode; it is only carried with the
        /// filter.
        /// </summary>
        public static readonly EntityValueProperty<FilterWorkSheetBreedingFarrowing, FilterWorkSheetBreedingFarrowingView, string> CountryCodeProperty =
            new EntityValueProperty<FilterWorkSheetBreedingFarrowing, FilterWorkSheetBreedingFarrowingView, string>("CountryCode");

        /// <summary>
        /// The handlers here use DateTime.Today, not this property, so setting Today does not
        /// change the default period or the DateFrom check.
        /// </summary>
        public static readonly EntityValueProperty<FilterWorkSheetBreedingFarrowing, FilterWorkSheetBreedingFarrowingView, DateTime?> TodayProperty =
            new EntityValueProperty<FilterWorkSheetBreedingFarrowing, FilterWorkSheetBreedingFarrowingView, DateTime?>("Today");

        #endregion

        #region PROPERTIES

        /// <summary>
        /// No backing field exists: every property from here on stores and fetches its value
        /// through the matching descriptor with GetValue and SetValue.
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
        /// The handlers call Clear on the list this getter returns, so the list must already exist
        /// whenever a selection flag changes.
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

        public int? CoveringFarrowingValueFrom
        {
            get { return GetValue<int?>(CoveringFarrowingValueFromProperty); }
            set { SetValue<int?>(CoveringFarrowingValueFromProperty, value); }
        }

        public IList<Guid> SowsGroupIds
        {
            get { return GetValue<IList<Guid>>(SowsGroupIdsProperty); }
            set { SetValue<IList<Guid>>(SowsGroupIdsProperty, value); }
        }

        public IList<Guid> LocalizationIds
        {
            get { return GetValue<IList<Guid>>(LocalizationIdsProperty); }
            set { SetValue<IList<Guid>>(LocalizationIdsProperty, value); }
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

        /// <summary>
        /// Set by the ExcludedDelay handler to 0 when late sows are excluded and to null otherwise;
        /// the instance constructor caps manual entry to the three-digit input type.
        /// </summary>
        public int? DelayExceedingTo
        {
            get { return GetValue<int?>(DelayExceedingToProperty); }
            set { SetValue<int?>(DelayExceedingToProperty, value); }
        }

        public string CountryCode
        {
            get { return GetValue<string>(CountryCodeProperty); }
            set { SetValue<string>(CountryCodeProperty, value); }
        }

        /// <summary>
        /// Kept on the filter alongside DateFrom and DateTo but independent of them; nothing in
        /// this class derives the period from it.
        /// </summary>
        public DateTime? Today
        {
            get { return GetValue<DateTime?>(TodayProperty); }
            set { SetValue<DateTime?>(TodayProperty, value); }
        }

        #endregion

        #region CONSTRUCTOR

        /// <summary>
        /// Wires the mutually exclusive selection modes, the DateFrom check, the late-sow option
        /// and the validation of the whole filter, once for every view.
        /// </summary>
        static FilterWorkSheetBreedingFarrowingView()
        {
            // The handlers are attached once to the static property descriptors. Each handler works
            // on e.EntityView, which keeps the outcome tied to the instance being changed.
            IsBatchSelectedProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<FilterWorkSheetBreedingFarrowing, FilterWorkSheetBreedingFarrowingView, bool?>>(IsBatchSelectedProperty_Changed);
            IsWeekSelectedProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<FilterWorkSheetBreedingFarrowing, FilterWorkSheetBreedingFarrowingView, bool?>>(IsWeekSelectedProperty_Changed);
            IsPeriodSelectedProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<FilterWorkSheetBreedingFarrowing, FilterWorkSheetBreedingFarrowingView, bool?>>(IsPeriodSelectedProperty_Changed);
            // DateFrom uses Changing rather than Changed, so its handler sees the proposed value
            // before it is stored.
            DateFromProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<FilterWorkSheetBreedingFarrowing, FilterWorkSheetBreedingFarrowingView, DateTime?>>(DateFromProperty_Changing);
            ExcludedDelayProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<FilterWorkSheetBreedingFarrowing, FilterWorkSheetBreedingFarrowingView, bool?>>(ExcludedDelayProperty_Changed);

            // Whole-filter validation is attached to the instance descriptor, so it runs on the
            // entity as a whole rather than on a single field.
            FilterWorkSheetBreedingFarrowingViewInstance.Validating += new EventHandler<EntityInstancePropertyValidatingEventArgs<FilterWorkSheetBreedingFarrowing, FilterWorkSheetBreedingFarrowingView>>(FilterWorkSheetBreedingFarrowingViewInstance_Validating);
        }

        /// <summary>
        /// Sets the numeric input limits.
        /// </summary>
        public FilterWorkSheetBreedingFarrowingView()
        {
            // numeric entries
            CoveringFarrowingValueFromProperty.SetInputProperty(Common.POPropertyType.PositiveThreeDigitsIntegerValue);
            // SetInputProperty is applied to the shared static descriptors, so every new view sets
            // the same limits on them again.
            FreeLineNumberProperty.SetInputProperty(Common.POPropertyType.PositiveTwoDigitsIntegerValue);
            DelayExceedingToProperty.SetInputProperty(Common.POPropertyType.PositiveThreeDigitsIntegerValue);
        }

        /// <summary>
        /// Runs WorkSheetBreedingFarrowingRule.Check against UpdatingEntity, the entity being
        /// edited through this view, and passes the resulting business result to
        /// CheckBusinessResult.
        /// </summary>
        static void FilterWorkSheetBreedingFarrowingViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<FilterWorkSheetBreedingFarrowing, FilterWorkSheetBreedingFarrowingView> e)
        {
            e.EntityView.CheckBusinessResult(WorkSheetBreedingFarrowingRule.Check(e.EntityView.UpdatingEntity));
        }
        
        /// <summary>
        /// Turning batch mode on switches week and period modes off, empties WeekIds, nulls both
        /// dates and clears CoveringFarrowingValueFrom. Turning it off, or setting it to null,
        /// empties only BatchIds. For example, with week mode on and two week ids chosen, setting
        /// IsBatchSelected to true leaves IsWeekSelected false and WeekIds empty.
        /// </summary>
        static void IsBatchSelectedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<FilterWorkSheetBreedingFarrowing, FilterWorkSheetBreedingFarrowingView, bool?> e)
        {
            if (e.CurrentValue.GetValueOrDefault())
            {
                //********** Resetting data
                // Selection de la semaine n'est pas précisée
                e.EntityView.IsWeekSelected = false;
                // On réinitialise les WeekIds
                e.EntityView.WeekIds.Clear();

                // La période n'est pas sélectionnée
                e.EntityView.IsPeriodSelected = false;
                // On réinitialise DateFrom et DateTo
                e.EntityView.DateFrom = null;
                // Both period dates are nulled together, so DateFrom and DateTo never keep one
                // bound of a period that has been dropped.
                e.EntityView.DateTo = null;

                // On réinistialise la prise de bande début
                e.EntityView.CoveringFarrowingValueFrom = null;
            }
            // Si le lot n'est pas sélectionné
            else
                // On réinitialise aussi les lots selectionnés
                e.EntityView.BatchIds.Clear();
        }

        /// <summary>
        /// Mirror of the batch handler. Turning week mode on switches batch and period modes off,
        /// empties BatchIds, nulls both dates and clears CoveringFarrowingValueFrom. Turning it
        /// off, or setting it to null, empties only WeekIds.
        /// </summary>
        static void IsWeekSelectedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<FilterWorkSheetBreedingFarrowing, FilterWorkSheetBreedingFarrowingView, bool?> e)
        {
            if (e.CurrentValue.GetValueOrDefault())
            {
                //********** Resetting data
                // Selection du lot n'est pas précisée
                e.EntityView.IsBatchSelected = false;
                // On réinitialise les BatchIds
                e.EntityView.BatchIds.Clear();

                // La période n'est pas sélectionnée
                e.EntityView.IsPeriodSelected = false;
                // On réinitialise DateFrom et DateTo
                e.EntityView.DateFrom = null;
                // Clearing the dates here means a later switch back to period mode starts from the
                // default week set by the period handler, not from stale dates.
                e.EntityView.DateTo = null;

                // On réinistialise la prise de bande début
                e.EntityView.CoveringFarrowingValueFrom = null;
            }
            // Si la semaine n'est pas sélectionnée
            else
                // On réinitialise aussi les semaines selectionnées
                e.EntityView.WeekIds.Clear();
        }

        /// <summary>
        /// Turning period mode on switches batch and week modes off and empties both id lists, then
        /// fills in a default seven-day period. Turning it off, or setting it to null, nulls both
        /// dates and clears CoveringFarrowingValueFrom, unlike the batch and week handlers, which
        /// clear only their own list on the false branch.
        /// </summary>
        static void IsPeriodSelectedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<FilterWorkSheetBreedingFarrowing, FilterWorkSheetBreedingFarrowingView, bool?> e)
        {
            if (e.CurrentValue.GetValueOrDefault())
            {
                //********** Resetting data
                // Selection du lot n'est pas précisée
                e.EntityView.IsBatchSelected = false;
                // On réinitialise les BatchIds
                e.EntityView.BatchIds.Clear();

                // Selection de la semaine n'est pas précisée
                e.EntityView.IsWeekSelected = false;
                // On réinitialise les WeekIds
                e.EntityView.WeekIds.Clear();

                // Si période affichée par défaut, à savoir du jour c'est a dire DateFrom et Dateto
                e.EntityView.DateFrom = DateTime.Today;
                // DateTo is the last millisecond of the seventh day counted from today. For
                // example, with today at midnight on the 10th, DateFrom is the 10th at 00:00 and
                // DateTo is the 16th at 23:59:59.999, covering exactly seven whole days.
                e.EntityView.DateTo = DateTime.Today.AddDays(+7).AddMilliseconds(-1);
            }
            else
            {
                //Si la période n'est pas sélectionnée
                // On réinitialise aussi les périodes

                e.EntityView.DateFrom = null;
                // CoveringFarrowingValueFrom is cleared along with the dates, so a covering value
                // is kept only while period mode is on.
                e.EntityView.DateTo = null;

                // On réinistialise la prise de bande début
                e.EntityView.CoveringFarrowingValueFrom = null;
            }
        }

        /// <summary>
        /// The proposed DateFrom and DateTime.Today go to CheckRule.IsLowerThanToday, and the
        /// returned business result is passed to the view's CheckBusinessResult.
        /// </summary>
        static void DateFromProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<FilterWorkSheetBreedingFarrowing, FilterWorkSheetBreedingFarrowingView, DateTime?> e)
        {
            e.EntityView.CheckBusinessResult(CheckRule.IsLowerThanToday(e.ProposedValue, DateTime.Today));
        }

        /// <summary>
        /// A true flag sets DelayExceedingTo to 0, while false or null sets it to null. Every
        /// change to ExcludedDelay therefore overwrites any delay typed by hand, such as 15 days
        /// becoming 0 or null.
        /// </summary>
        static void ExcludedDelayProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<FilterWorkSheetBreedingFarrowing, FilterWorkSheetBreedingFarrowingView, bool?> e)
        {
            // On exclut ou non les truies en retard du calcul du nombre de porcelets à naitre
            if (e.CurrentValue.GetValueOrDefault())
                e.EntityView.DelayExceedingTo = 0; // On ne tient pas compte des truies en retard
            else
                e.EntityView.DelayExceedingTo = null; // On tient compte de toutes les truies sans limite dans le temps
        }
        #endregion
    }
}
