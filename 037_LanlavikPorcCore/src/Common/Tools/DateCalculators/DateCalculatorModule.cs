/*
 * Drives a breeding date calculator form in three parts. Covering, farrowing and weaning dates are
 * linked by two day counts: a covering-to-farrowing interval and a weaning age. Both counts are
 * seeded from the production unit's average-value preferences in OnInitialized. A user edit to any
 * of these five fields recomputes the other dates, and a label naming the default batch is then
 * rebuilt through BatchDataProvider. A second part adds or subtracts days from an operation date,
 * and a third splits the span between two dates into years, months, weeks or days. Static Changing
 * handlers check the two counts against preference maxima, while instance Changed handlers, the
 * compute command and the production-unit selector drive recalculation.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Lanlavik;
using Lanlavik.Data;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Input;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Windows.Data.PropertyDescription;
using UpdatablePropertyChangedEventArgs=Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.Porc.Core.Common.Tools.DateCalculators.DateCalculator, Lanlavik.Porc.Core.Common.Tools.DateCalculators.Views.DateCalculatorView, System.Nullable<int>>;
using Lanlavik.Porc.Core.Common.Tools.DateCalculators.Views;
using Lanlavik.Windows.Rights;


namespace Lanlavik.Porc.Core.Common.Tools.DateCalculators
{
    public class DateCalculatorModule : Lanlavik.Windows.Data.UIItemModule<Lanlavik.Porc.Core.Common.Tools.DateCalculators.DateCalculator, Lanlavik.Porc.Core.Common.Tools.DateCalculators.Views.DateCalculatorView, Lanlavik.Windows.Data.UIItemModuleManager>
    {
        /// <summary>
        /// Created on the first read of ExecuteComputeCommand and reused after that.
        /// </summary>
        private DelegateCommand _ExecuteComputeCommand;
        /// <summary>
        /// Backing field for NavigationManager; it stays null until OnInitialized creates the
        /// manager.
        /// </summary>
        private NavigationManager _navigationManager;

        /// <summary>
        /// Runs once per type, so the two range checks are attached a single time for all forms,
        /// unlike the Changed handlers the instance constructor attaches for each module.
        /// </summary>
        static DateCalculatorModule()
        {
            DateCalculatorView.CoveringFarrowingValueProperty.Changing += CoveringFarrowingValueProperty_Changing;
            DateCalculatorView.AgeInTheWeaningProperty.Changing += AgeInTheWeaningProperty_Changing;
        }

        /// <summary>
        /// Reports a proposed covering-to-farrowing interval above the preference maximum and
        /// passes that maximum to the message. A limit left unset reads as 0 through
        /// GetValueOrDefault, so any positive value is then reported. Example: with a maximum of
        /// 120, a proposed 125 raises CoveringFarrowingValueInvalid, while 120 passes.
        /// </summary>
        private static void CoveringFarrowingValueProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<DateCalculator, DateCalculatorView, int?> e)
        {
            if (e.ProposedValue.Value > BreedingPreferenceContext.DefaultContext.PreferenceLimit.CoveringFarrowingIntervalMax.GetValueOrDefault())
            {
                e.EntityView.CheckBusinessError(
                    BusinessErrorKindsCore.ErrorUtils.CoveringFarrowingValueInvalid,
                    "Core.Common.Tools.DateCalculators.Errors.CoveringFarrowingValueInvalid",
                    BreedingPreferenceContext.DefaultContext.PreferenceLimit.CoveringFarrowingIntervalMax.GetValueOrDefault());
            }
        }

        /// <summary>
        /// Same check for the weaning age against WeaningPigletsAgeMax. Example: a maximum of 35
        /// with a proposed 40 raises AgeInTheWeaningInvalid.
        /// </summary>
        private static void AgeInTheWeaningProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<DateCalculator, DateCalculatorView, int?> e)
        {
            if (e.ProposedValue.Value > BreedingPreferenceContext.DefaultContext.PreferenceLimit.WeaningPigletsAgeMax.GetValueOrDefault())
            {
                e.EntityView.CheckBusinessError(
                    BusinessErrorKindsCore.ErrorUtils.AgeInTheWeaningInvalid,
                    "Core.Common.Tools.DateCalculators.Errors.AgeInTheWeaningInvalid",
                    BreedingPreferenceContext.DefaultContext.PreferenceLimit.WeaningPigletsAgeMax.GetValueOrDefault());
            }
        }

        /// <summary>
        /// A fresh DateCalculator becomes the edited entity before any handler can fire. The
        /// Changed handlers are added through the view's static property descriptors each time a
        /// module is built.
        /// </summary>
        public DateCalculatorModule() : base(UIModuleBaseOptions.NotNotifyEditing)
		{
			CurrentEntity = new DateCalculator();

			DateCalculatorView.CoveringDateProperty.Changed += CoveringDateProperty_Changed;
            DateCalculatorView.FarrowingDateProperty.Changed += FarrowingDateProperty_Changed;
            DateCalculatorView.WeaningDateProperty.Changed += WeaningDateProperty_Changed;
            DateCalculatorView.CoveringFarrowingValueProperty.Changed += CoveringFarrowingValueProperty_Changed;
            DateCalculatorView.AgeInTheWeaningProperty.Changed += AgeInTheWeaningProperty_Changed;
            DateCalculatorView.OperationDateProperty.Changed += OperationDateProperty_Changed;
            DateCalculatorView.OperationKindProperty.Changed += OperationKindProperty_Changed;
            DateCalculatorView.OperationScalarValueProperty.Changed += OperationScalarValueProperty_Changed;
            DateCalculatorView.IntervalDateBeginProperty.Changed += IntervalDateBeginProperty_Changed;
            DateCalculatorView.IntervalDateEndProperty.Changed += IntervalDateEndProperty_Changed;
            DateCalculatorView.ResultKindProperty.Changed += ResultKindProperty_Changed;            
		}

        /// <summary>
        /// Contexte de navigation
        /// </summary>
        public NavigationContext CurrentNavigationContext
        {
            // Fetched from the NavigationDataProvider instance on every access, so the preference
            // properties below follow the unit currently selected there.
            get { return InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext; }
        }

        /// <summary>
        /// Gestionnaire de NavigationManager
        /// Choix multiple possible
        /// </summary>
        public NavigationManager NavigationManager
        {
            get { return _navigationManager; }
            private set { _navigationManager = value; }
        }

        private Lanlavik.Porc.Core.Breeding.Preferences.PreferenceBatchesManagement PreferenceBatchesManagement
        {
            // Preferences are looked up per production unit on each access; ProductionUnitId.Value
            // requires the navigation context to have a unit selected.
            get { return BreedingPreferenceContext.DefaultContext.GetPreferenceBatchesManagement(CurrentNavigationContext.ProductionUnitId.Value); }
        }

        private Lanlavik.Porc.Core.Breeding.Preferences.PreferenceAverageValue PreferenceAverageValue
        {
            // Supplies the two day counts that link the three dates. It is read again whenever the
            // production unit changes.
            get { return BreedingPreferenceContext.DefaultContext.GetPreferenceAverageValue(CurrentNavigationContext.ProductionUnitId.Value); }
        }


        /// <summary>
        /// Builds the unit selector, then seeds the form. Covering starts today and the other dates
        /// are derived forward from it with the unit's average counts.
        /// </summary>
        public override void OnInitialized()
        {
            NavigationManager = new NavigationManager();
            NavigationManager.ProductionUnitId = CurrentNavigationContext.ProductionUnitId;
            // The selector allows a single choice when the user has several breeding units, and no
            // selection otherwise.
            NavigationManager.NavigationRightType = (CurrentNavigationContext.HasManyBreedingProductionUnit)
                                                        ? RightType.MonoSelection
                                                        : RightType.NoSelection;
            NavigationManager.ChangeExecute += NavigationManager_ChangeExecute;

            CurrentItem.BeginEdit();

            // A missing average falls back to 0 days, which makes the derived date equal to the
            // date it is derived from.
            CurrentItem.CoveringFarrowingValue = PreferenceAverageValue.CoveringFarrowingAverageValue ?? default(int);
            CurrentItem.AgeInTheWeaning = PreferenceAverageValue.AverageAgeInTheWeaning ?? default(int);
            // Example: an interval of 115 and an age of 28 give covering today, farrowing today
            // plus 115 days and weaning today plus 143 days.
            CurrentItem.CoveringDate = DateTime.Today;
            CurrentItem.FarrowingDate = CurrentItem.CoveringDate.Value.AddDays(CurrentItem.CoveringFarrowingValue.Value);
            CurrentItem.WeaningDate = CurrentItem.FarrowingDate.Value.AddDays(CurrentItem.AgeInTheWeaning.Value);
            // No batch is looked up when the unit's batch mode is None; the label is then empty.
            CurrentItem.BatchManagementLabel = (PreferenceBatchesManagement.BatchesManagementMode == BatchesManagementMode.None) ? string.Empty : InitBatchManagementLabel();
        }
#region Calcul automatique des dates prévisionnelles

        /// <summary>
        /// Only user edits are handled, and a cleared value changes nothing. Weaning moves to
        /// farrowing plus the new age, while covering and farrowing stay.
        /// </summary>
        private void AgeInTheWeaningProperty_Changed(object sender, UpdatablePropertyChangedEventArgs e)
        {
            if (e.PropertyChangeTrigger == PropertyChangeTrigger.UserInteraction)
            { 
            if (e.CurrentValue.HasValue)
            {
                    CurrentItem.WeaningDate = CurrentItem.FarrowingDate.Value.AddDays(e.CurrentValue.Value);
                    // The label depends on the dates, so it is rebuilt after every recomputation
                    // in these handlers.
                    CurrentItem.BatchManagementLabel = (PreferenceBatchesManagement.BatchesManagementMode == BatchesManagementMode.None)
                                                           ? string.Empty
                                                           : InitBatchManagementLabel();
                }
            }
        }

        /// <summary>
        /// Covering stays fixed. Farrowing moves to covering plus the new interval, and weaning
        /// follows from it with the unchanged age.
        /// </summary>
        private void CoveringFarrowingValueProperty_Changed(object sender, UpdatablePropertyChangedEventArgs e)
        {
            if (e.PropertyChangeTrigger == PropertyChangeTrigger.UserInteraction)
            { 
            if (e.CurrentValue.HasValue)
            {
                    CurrentItem.FarrowingDate = CurrentItem.CoveringDate.Value.AddDays(e.CurrentValue.Value);
                    CurrentItem.WeaningDate = CurrentItem.FarrowingDate.Value.AddDays(CurrentItem.AgeInTheWeaning.Value);
                    CurrentItem.BatchManagementLabel = (PreferenceBatchesManagement.BatchesManagementMode == BatchesManagementMode.None)
                                                           ? string.Empty
                                                           : InitBatchManagementLabel();
                }
            }
        }

        /// <summary>
        /// Works backward from the new weaning date. Example: weaning on day D with age 28 and
        /// interval 115 gives farrowing on D-28 and covering on D-143. Farrowing must be set first,
        /// because covering is derived from it.
        /// </summary>
        private void WeaningDateProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<DateCalculator, DateCalculatorView, Nullable<DateTime>> e)
        {
            if (e.PropertyChangeTrigger == PropertyChangeTrigger.UserInteraction)
            { 
            if (e.CurrentValue.HasValue)
            {
                    CurrentItem.FarrowingDate = e.CurrentValue.Value.AddDays(-CurrentItem.AgeInTheWeaning.Value);
                    CurrentItem.CoveringDate = CurrentItem.FarrowingDate.Value.AddDays(-CurrentItem.CoveringFarrowingValue.Value);
                    CurrentItem.BatchManagementLabel = (PreferenceBatchesManagement.BatchesManagementMode == BatchesManagementMode.None)
                                                           ? string.Empty
                                                           : InitBatchManagementLabel();
                }
            }
        }

        /// <summary>
        /// Farrowing is the middle date. Covering is set interval days before the edited value and
        /// weaning age days after it.
        /// </summary>
        private void FarrowingDateProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<DateCalculator, DateCalculatorView, Nullable<DateTime>> e)
        {
            if (e.PropertyChangeTrigger == PropertyChangeTrigger.UserInteraction)
            { 
            if (e.CurrentValue.HasValue)
            {
                    CurrentItem.CoveringDate = e.CurrentValue.Value.AddDays(-CurrentItem.CoveringFarrowingValue.Value);                    
                    CurrentItem.WeaningDate = e.CurrentValue.Value.AddDays(CurrentItem.AgeInTheWeaning.Value); 
                    CurrentItem.BatchManagementLabel = (PreferenceBatchesManagement.BatchesManagementMode == BatchesManagementMode.None)
                                                           ? string.Empty
                                                           : InitBatchManagementLabel(); 
                }
            }
        }

        /// <summary>
        /// Works forward from the new covering date. Farrowing is covering plus the interval, and
        /// weaning is the new farrowing plus the age.
        /// </summary>
        private void CoveringDateProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<DateCalculator, DateCalculatorView, Nullable<DateTime>> e)
        {
            if (e.PropertyChangeTrigger == PropertyChangeTrigger.UserInteraction)
            { 
            if (e.CurrentValue.HasValue)
            {
                    CurrentItem.FarrowingDate = e.CurrentValue.Value.AddDays(CurrentItem.CoveringFarrowingValue.Value);                     
                    CurrentItem.WeaningDate = CurrentItem.FarrowingDate.Value.AddDays(CurrentItem.AgeInTheWeaning.Value);                    
                    CurrentItem.BatchManagementLabel = (PreferenceBatchesManagement.BatchesManagementMode == BatchesManagementMode.None)
                                                           ? string.Empty
                                                           : InitBatchManagementLabel();
                }
            }
        }
        #endregion

        /// <summary>
        /// Initialisation du label de Gestion des lots
        /// </summary>
        private string InitBatchManagementLabel()
        {
            string eventLabel = string.Empty;
            string batchLabel = string.Empty;
            BreedingEventKind kind = default(BreedingEventKind);
            BreedingEventNature nature = BreedingEventNature.None;

            // The batch mode sets the event name in the label. Kind and nature come from the first
            // date that is set, starting with the mode's own event and then the others in the
            // order written. With all three dates set, as after OnInitialized, this is the mode's
            // own event. A farrowing keeps nature None, and with no date set the kind stays
            // default.
            switch (PreferenceBatchesManagement.BatchesManagementMode)
            {
                case BatchesManagementMode.ByCovering:
                    eventLabel = ApplicationResources.Instance.GetString("Core.Breeding.Event.Covering");
                    if (CurrentItem.CoveringDate.HasValue)
                    {
                        kind = BreedingEventKind.Covering;
                        nature = BreedingEventNature.Service;
                    }
                    else if (CurrentItem.FarrowingDate.HasValue)
                    {
                        kind = BreedingEventKind.Farrowing;
                    }
                    else if (CurrentItem.WeaningDate.HasValue)
                    {
                        kind = BreedingEventKind.Weaning;
                        nature = BreedingEventNature.Weaning;                        
                    }                    
                    break;
                case BatchesManagementMode.ByFarrowing:
                    eventLabel = ApplicationResources.Instance.GetString("Core.Breeding.Event.Farrowing");
                    if (CurrentItem.FarrowingDate.HasValue)
                    {
                        kind = BreedingEventKind.Farrowing;
                    }
                    else if (CurrentItem.CoveringDate.HasValue)
                    {
                        kind = BreedingEventKind.Covering;
                        nature = BreedingEventNature.Service;
                    }
                    else if (CurrentItem.WeaningDate.HasValue)
                    {
                        kind = BreedingEventKind.Weaning;
                        nature = BreedingEventNature.Weaning;
                    }                    
                    break;
                case BatchesManagementMode.ByWeaning:
                    eventLabel = ApplicationResources.Instance.GetString("Core.Breeding.Event.Weaning");
                    if (CurrentItem.WeaningDate.HasValue)
                    {
                        kind = BreedingEventKind.Weaning;
                        nature = BreedingEventNature.Weaning;
                    }
                    else if (CurrentItem.FarrowingDate.HasValue)
                    {
                        kind = BreedingEventKind.Farrowing;
                    }
                    else if (CurrentItem.CoveringDate.HasValue)
                    {
                        kind = BreedingEventKind.Covering;
                        nature = BreedingEventNature.Service;                        
                    }                    
                    break;
            }

            BusinessResult<Guid?> result;
            // Id is Guid.Empty and all three dates are sent, whichever kind was chosen.
            BatchBreedingEventParams eventParams = new BatchBreedingEventParams
            {
                Id = Guid.Empty,
                Kind = kind,
                Nature = nature,
                CoveringDate = CurrentItem.CoveringDate,
                FarrowingDate = CurrentItem.FarrowingDate,
                WeaningDate = CurrentItem.WeaningDate
            };
            // Asks for a default batch id for these event parameters, the current user and the
            // unit. A missing unit is sent as its default value.
            result = this.InstanceFor<BatchDataProvider>(BatchDataProvider.Description).GetDefaultBatch(
                UserContext.Current.Specification.Id,
                CurrentNavigationContext.ProductionUnitId.GetValueOrDefault(),
                eventParams);
            // The batch is loaded only when an id came back. Otherwise batchLabel stays empty and
            // the label shows the event name alone.
            if (result.IsSuccess && result.Value.HasValue)
            {
                BusinessResult<Batch> batchResult = this.InstanceFor<BatchDataProvider>(BatchDataProvider.Description).LoadBatch(UserContext.Current.Specification.Id, 
                    CurrentNavigationContext.ProductionUnitId.Value, 
                    result.Value.Value);
                // Merging lets CheckBusinessResult judge both calls together, and the batch name
                // is used only when that check passes.
                result.Merge(batchResult);
                if (this.CheckBusinessResult(result))
                {
                    batchLabel = batchResult.Value.Name;
                }
            }

            // The resource is formatted with the event name first and the batch name second.
            return ApplicationResources.Instance.GetString("Core.Common.Tools.DateCalculators.DateCalculatorForm.BatchManagementLabel", new object[] { eventLabel, batchLabel} );
        }

        /// <summary>
        /// Stores the chosen unit in the navigation context and pushes it globally. The two day
        /// counts are then reloaded, because the averages are per unit. Covering stays the anchor:
        /// farrowing and weaning are recomputed forward only where the date before them is set.
        /// </summary>
        private void NavigationManager_ChangeExecute(object sender, NavigationExecuteEventArgs e)
        {
            CurrentNavigationContext.ProductionUnitId = e.ProductionUnit;
            this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).UpdateGlobalNavigationContext(CurrentNavigationContext);
            
            CurrentItem.CoveringFarrowingValue = PreferenceAverageValue.CoveringFarrowingAverageValue ?? default(int);
            CurrentItem.AgeInTheWeaning = PreferenceAverageValue.AverageAgeInTheWeaning ?? default(int);
            if (CurrentItem.CoveringDate.HasValue)
            {
                CurrentItem.FarrowingDate = CurrentItem.CoveringDate.Value.AddDays(CurrentItem.CoveringFarrowingValue.Value);
            }
            if (CurrentItem.FarrowingDate.HasValue)
            {
                CurrentItem.WeaningDate = CurrentItem.FarrowingDate.Value.AddDays(CurrentItem.AgeInTheWeaning.Value);                
            }
            CurrentItem.BatchManagementLabel = (PreferenceBatchesManagement.BatchesManagementMode == BatchesManagementMode.None) ? string.Empty : InitBatchManagementLabel();
        }

        /// <summary>
        /// Prefills the form from a known event. The given date goes to its matching field, and the
        /// other two dates are derived with the current day counts as the Changed handlers do. This
        /// must run after OnInitialized, which creates NavigationManager and sets the counts. A
        /// null argument leaves everything unchanged. Any other event kind leaves the dates alone
        /// but still refreshes the label and restricts rights.
        /// </summary>
        public void InitLastEvent(DateCalculatorParam lastEvent)
        {
            if (lastEvent == null)
            {
                return;
            }

            switch (lastEvent.EventKind)
            {
                case BreedingEventKind.Covering:
                    CurrentItem.CoveringDate = lastEvent.EventDate;                                        
                    CurrentItem.FarrowingDate = CurrentItem.CoveringDate.Value.AddDays(CurrentItem.CoveringFarrowingValue.Value);                    
                    CurrentItem.WeaningDate = CurrentItem.FarrowingDate.Value.AddDays(CurrentItem.AgeInTheWeaning.Value);
                    break;
                case BreedingEventKind.Farrowing:
                    CurrentItem.FarrowingDate = lastEvent.EventDate;                    
                    CurrentItem.CoveringDate = CurrentItem.FarrowingDate.Value.AddDays(-CurrentItem.CoveringFarrowingValue.Value);
                    CurrentItem.WeaningDate = CurrentItem.FarrowingDate.Value.AddDays(CurrentItem.AgeInTheWeaning.Value);
                    break;
                case BreedingEventKind.Weaning:
                    CurrentItem.WeaningDate = lastEvent.EventDate;
                    CurrentItem.FarrowingDate = CurrentItem.WeaningDate.Value.AddDays(-CurrentItem.AgeInTheWeaning.Value);
                    CurrentItem.CoveringDate = CurrentItem.FarrowingDate.Value.AddDays(-CurrentItem.CoveringFarrowingValue.Value);
                    break;
            }
            CurrentItem.BatchManagementLabel = (PreferenceBatchesManagement.BatchesManagementMode == BatchesManagementMode.None) ? string.Empty : InitBatchManagementLabel();
            // Navigation rights become the more restrictive of the current right and ReadOnly, so
            // a stricter right already in place is kept.
            NavigationManager.NavigationRightType = RightTypeHelper.GetMoreRestritive(NavigationManager.NavigationRightType, RightType.ReadOnly);
        }

        #region Gestion du calcul de dates

        /// <summary>
        /// Exécution du calcul automatique des dates
        /// </summary>
        public DelegateCommand ExecuteComputeCommand
        {
            get
            {
                // Built once with no input gestures and cached in the field.
                if (_ExecuteComputeCommand == null)
                {
                    _ExecuteComputeCommand = new DelegateCommand("ExecuteComputeCommand", typeof(DateCalculatorModule), ExecuteComputeCommand_Execute, new IExtendedInputGesture[0]);
                }
                return _ExecuteComputeCommand;
            }
        }

        void ExecuteComputeCommand_Execute(object parameter)
        {
            // The focused editor's pending value is pushed to the source first, so a value still
            // being typed is included. Nothing is computed when that call returns false.
            if (BindingHelper.UpdateSourceFromFocusedElement())
            {
                CalculateDate();
                CalculateIntervalBetweenTwoDate();
            }
        }

        /// <summary>
        /// Calcul automatique des dates et des intervales entre deux dates préalablement renseigné par l'opérateur
        /// </summary>
        private void CalculateDate()
        {
            // Reads the edited values from UpdatingEntity and writes only OperationResultDate.
            // Nothing happens before an item exists.
            if (CurrentItem != null && CurrentItem.UpdatingEntity != null)
            {
                // Any kind other than Addition subtracts. Example: operation date D, value 10 and
                // Subtraction give a factor of -10, so the result is D minus 10 days.
                int operationScalarValue = CurrentItem.UpdatingEntity.OperationScalarValue * ((CurrentItem.UpdatingEntity.OperationKind == DateCalculatorOperationKind.Addition) ? 1 : -1);
                CurrentItem.OperationResultDate = CurrentItem.UpdatingEntity.OperationDate.AddDays(operationScalarValue);
            }
        }

        /// <summary>
        /// The interval is recomputed on any change of result kind or of either bound, whatever
        /// triggered it.
        /// </summary>
        void ResultKindProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<DateCalculator, DateCalculatorView, DateCalculatorResultKind> e)
        {
            CalculateIntervalBetweenTwoDate();
        }

        void IntervalDateEndProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<DateCalculator, DateCalculatorView, Nullable<DateTime>> e)
        {
            CalculateIntervalBetweenTwoDate();
        }

        void IntervalDateBeginProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<DateCalculator, DateCalculatorView, Nullable<DateTime>> e)
        {
            CalculateIntervalBetweenTwoDate();
        }

        /// <summary>
        /// Calcul de l'interval entre deux dates
        /// </summary>
        private void CalculateIntervalBetweenTwoDate()
        {
            // Builds IntervalResult from the largest unit to the smallest. Each unit consumes
            // whole periods from a running start date, so the next smaller unit counts only the
            // remainder. Nothing is shown until an end date exists.
            if (CurrentItem != null && CurrentItem.UpdatingEntity != null)
            {
                // Cleared first, because the text for each unit is appended.
                CurrentItem.IntervalResult = string.Empty;

                if (CurrentItem.UpdatingEntity.IntervalDateEnd.HasValue)
                {
                    // The bounds are swapped when begin is after end, so every count is zero or
                    // more; the order is decided with DateComparisonType.Date.
                    DateTime beginDate = (DateHelper.IsLessThanOrEqualTo(CurrentItem.UpdatingEntity.IntervalDateBegin, CurrentItem.UpdatingEntity.IntervalDateEnd.Value, DateComparisonType.Date) ? CurrentItem.UpdatingEntity.IntervalDateBegin : CurrentItem.UpdatingEntity.IntervalDateEnd.Value);
                    DateTime endDate = (DateHelper.IsLessThanOrEqualTo(CurrentItem.UpdatingEntity.IntervalDateBegin, CurrentItem.UpdatingEntity.IntervalDateEnd.Value, DateComparisonType.Date) ? CurrentItem.UpdatingEntity.IntervalDateEnd.Value : CurrentItem.UpdatingEntity.IntervalDateBegin);
                    int value;

                    if (CurrentItem.ResultKind == DateCalculatorResultKind.Year)
                    {
                        // Finds the largest whole number of years that still fits. The loop stops
                        // at the first count that overshoots, and the decrement steps back.
                        // Example: a span of 2 years, 3 months and 5 days tries 1, 2 and 3, stops
                        // at 3 and keeps 2.
                        value = 1;
                        while (DateHelper.IsLessThanOrEqualTo(beginDate.AddYears(value), endDate, DateComparisonType.Date))
                        {
                            value++;
                        }
                        value--;
                        CurrentItem.IntervalResult += string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0} ", ApplicationResources.Instance.GetString("Core.Common.Tools.DateCalculators.DateCalculatorForm.ResultInYears", value));
                        // The start moves past the counted years, so the months measure only what
                        // is left.
                        beginDate = beginDate.AddYears(value);
                    }
                    // Year mode also enters this block, so the remainder after whole years is
                    // given in months. DateTime.AddMonths clamps to the last day of a shorter
                    // month, so a start on the 31st counts a month as reached on such a month's
                    // final day.
                    if (CurrentItem.ResultKind == DateCalculatorResultKind.Year ||
                        CurrentItem.ResultKind == DateCalculatorResultKind.Month)
                    {
                        value = 1;
                        while (DateHelper.IsLessThanOrEqualTo(beginDate.AddMonths(value), endDate, DateComparisonType.Date))
                        {
                            value++;
                        }
                        value--;
                        CurrentItem.IntervalResult += string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0} ", ApplicationResources.Instance.GetString("Core.Common.Tools.DateCalculators.DateCalculatorForm.ResultInMonths", value));
                        beginDate = beginDate.AddMonths(value);
                    }
                    if (CurrentItem.ResultKind == DateCalculatorResultKind.Week)
                    {
                        value = 1;
                        // Weeks are counted as blocks of 7 days from the running start date. Only
                        // the week mode does this, so the year mode gives years, months and days
                        // and the month mode months and days.
                        while (DateHelper.IsLessThanOrEqualTo(beginDate.AddDays(value * 7), endDate, DateComparisonType.Date))
                        {
                            value++;
                        }
                        value--;
                        CurrentItem.IntervalResult += string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0} ", ApplicationResources.Instance.GetString("Core.Common.Tools.DateCalculators.DateCalculatorForm.ResultInWeeks", value));
                        // The start moves past the counted weeks, so only the leftover days
                        // remain.
                        beginDate = beginDate.AddDays(value * 7);
                    }

                    // Whole days left after the larger units; in any other result kind this is the
                    // full span. TimeSpan.Days drops a partial day.
                    value = (int)(endDate.Subtract(beginDate).Days);
                    CurrentItem.IntervalResult += ApplicationResources.Instance.GetString("Core.Common.Tools.DateCalculators.DateCalculatorForm.ResultInDays", value);
                }
            }
        }

        /// <summary>
        /// A change to the operation's kind, date or amount recomputes the result date at once. The
        /// compute command adds a pass after committing the focused editor.
        /// </summary>
        void OperationKindProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<DateCalculator, DateCalculatorView, DateCalculatorOperationKind> e)
        {
            CalculateDate();
        }

        void OperationDateProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<DateCalculator, DateCalculatorView, Nullable<DateTime>> e)
        {
            CalculateDate();
        }

        void OperationScalarValueProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<DateCalculator, DateCalculatorView, int?> e)
        {
            CalculateDate();
        }
        #endregion
    }
}
