/*
 * Wraps a scheduled health treatment for editing and display, with the base treatment view
 * supplying the inherited fields. The static constructor sets input formats, attaches lookup
 * initializers for health reason, medication interval, operator and prescriber, and attaches the
 * instance and property handlers. On initialization the preventive and curative flags are derived
 * from Kind, and setting either flag to true clears the other and rewrites Kind. The read-only
 * helper properties call a data provider on every get and fall back to an empty string or a new
 * empty object when there is no id or the load fails. The detail command edits a deep copy in a
 * modal form and copies a non-null result back into the view and the provider cache.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Diagnostics;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Preferences;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Health;
using Lanlavik.Porc.Core.Health.Inputs;
using Lanlavik.Porc.Core.Health.Lists;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Rights;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Rights;

namespace Lanlavik.Porc.Core.Health.Inputs.ScheduledHealthTreatments.InputScheduledHealthTreatmentDetail
{
    #region ScheduledHealthTreatmentView
    /// <summary>
    /// View of ScheduledHealthTreatment.
    /// </summary>
    public class ScheduledHealthTreatmentView : HealthTreatmentView<ScheduledHealthTreatment>
    {
        #region NavigationContext

        /// <summary>
        /// Gets the current navigation context.
        /// </summary>
        /// <returns>The current <see cref="NavigationContext"/>.</returns>
        public NavigationContext CurrentNavigationContext
        {
            // Read through the navigation provider on every access and never stored in the view,
            // so it always reflects the context the provider currently holds.
            get { return Module.InstanceFor<NavigationDataProvider>().CurrentNavigationContext; }
        }

        #endregion

        #region TreatmentRightType

        /// <summary>
        /// Gets treatment right type.
        /// </summary>
        /// <returns>A <see cref="RightType"/>.</returns>
        public RightType TreatmentRightType
        {
            // Passes true for every kind except Vaccination. Vaccinations therefore map to the
            // right type for false, and all other kinds map to the one for true.
            get { return RightTypeHelper.VisibilityToRightType(Kind != TreatmentKind.Vaccination); }
        }

        #endregion

        #region ExtraText

        /// <summary>
        /// Gets and sets a value indicating whether this instance is preventive treatment.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is preventive treatment; otherwise, <c>false</c>.
        /// </value>
        public bool IsPreventiveTreatment
        {
            // Backed by a view-only value property, not by an entity field. Initialization sets it
            // from Kind, and setting it to true runs IsPreventiveTreatmentProperty_Changed.
            get { return GetValue<bool>(IsPreventiveTreatmentProperty); }
            set { SetValue(IsPreventiveTreatmentProperty, value); }
        }

        /// <summary>
        /// Gets and sets a value indicating whether this instance is curative treatment.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is curative treatment; otherwise, <c>false</c>.
        /// </value>
        public bool IsCurrativeTreatment
        {
            // Same pattern as IsPreventiveTreatment: view-only, set from Kind at initialization,
            // and setting it to true runs IsCurrativeTreatmentProperty_Changed.
            get { return GetValue<bool>(IsCurrativeTreatmentProperty); }
            set { SetValue(IsCurrativeTreatmentProperty, value); }
        }

        /// <summary>
        /// The property and lookup handlers are static and are hooked once in the static
        /// constructor; each works on the view that raised the event.
        /// </summary>
        public ScheduledHealthTreatmentView()
        {
        }
        #endregion

        #region Commands
        /// <summary>
        /// Gets the Treatment Detail command.
        /// </summary>
        /// <returns>The <see cref="ViewCommand"/>.</returns>
        public ViewCommand TreatmentDetailCommand
        {
            // Returns the command registered with TreatmentDetailCommandProperty, whose execute
            // handler is TreatmentDetailCommandProperty_Execute.
            get { return GetValue(TreatmentDetailCommandProperty); }
        }

        /// <summary>
        /// Called to handle the command TreatmentDetail.
        /// </summary>
        /// <param name="sender">Sender of the execute command</param>
        /// <param name="e">Execution data</param>
        private static void TreatmentDetailCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ScheduledHealthTreatmentView> e)
        {
            // The form is built from the view's own module and disposed by the using block once
            // the modal call returns.
            using (InputScheduledHealthTreatmentDetailForm form = new InputScheduledHealthTreatmentDetailForm(e.EntityView.Module))
            {
                // The form gets a deep copy, so edits made in it do not reach UpdatingEntity
                // directly. When the result is null, the view and the cache stay as they were.
                ScheduledHealthTreatment result = form.ShowModal(CloneableManager.DeepCopy(e.EntityView.UpdatingEntity));
                if (result != null)
                {
                    // The returned entity's values are pushed into the view, the row is marked
                    // selected, and the same object is written to the provider cache, in that
                    // order.
                    e.EntityView.SetValues(result, true);
                    e.EntityView.IsSelected = true;
                    e.EntityView.Module.InstanceFor<ScheduledHealthTreatmentDataProvider>().UpdateToCache(result);
                }
            }
        }

        /// <summary>
        /// Both flag properties exist only on the view, are named by string and carry the ReadOnly
        /// option. They do not appear among the entity properties declared further down.
        /// </summary>
        public static readonly ViewBase<ScheduledHealthTreatment>.ViewValueProperty<ScheduledHealthTreatmentView, bool> IsPreventiveTreatmentProperty = new ViewBase<Lanlavik.Porc.Core.Health.Inputs.ScheduledHealthTreatments.ScheduledHealthTreatment>.ViewValueProperty<ScheduledHealthTreatmentView, bool>("IsPreventiveTreatment", ViewPropertyOptions.ReadOnly);
        public static readonly ViewBase<ScheduledHealthTreatment>.ViewValueProperty<ScheduledHealthTreatmentView, bool> IsCurrativeTreatmentProperty = new ViewBase<Lanlavik.Porc.Core.Health.Inputs.ScheduledHealthTreatments.ScheduledHealthTreatment>.ViewValueProperty<ScheduledHealthTreatmentView, bool>("IsCurrativeTreatment", ViewPropertyOptions.ReadOnly);

        /// <summary>
        /// Links the command name to the static execute handler, which reaches the clicked view
        /// through e.EntityView.
        /// </summary>
        public static readonly ViewBase<ScheduledHealthTreatment>.ViewCommandProperty<ScheduledHealthTreatmentView> TreatmentDetailCommandProperty = new ViewBase<ScheduledHealthTreatment>.ViewCommandProperty<ScheduledHealthTreatmentView>("TreatmentDetailCommand", TreatmentDetailCommandProperty_Execute);

        #endregion

        #region Additional fonctions

        /// <summary>
        /// Gets the scheduled week.
        /// </summary>
        /// <returns>The <see cref="string"/>.</returns>
        public string ScheduledWeek
        {
            get
            {
                // Starts empty, so a treatment with no scheduled date yields an empty week.
                string scheduledWeek = string.Empty;

                if (ScheduledDate.HasValue)
                {
                    // The week number depends on the country of the installed licence, not on the
                    // current UI culture.
                    scheduledWeek = PODateHelper.GetWeekNumber(ScheduledDate.Value, ClientContext.Current.InstalledLicence.Country);
                }

                // An empty string is returned as is. Otherwise only the characters after the first
                // four are kept, which requires the helper's string to be at least four characters
                // long.
                return string.IsNullOrEmpty(scheduledWeek) ? scheduledWeek : scheduledWeek.Substring(4);
            }
        }

        /// <summary>
        /// Gets the day of the sanitation
        /// </summary>
        public string ScheduledDay
        {
            // With no date set the result is an empty string, as in ScheduledWeek. The day name
            // follows the current UI culture.
            get { return ScheduledDate.HasValue ? ScheduledDate.Value.ToString("dddd", CultureInfo.CurrentCulture.DateTimeFormat) : string.Empty; }
        }

        /// <summary>
        /// Gets the batch name.
        /// </summary>
        /// <returns>The <see cref="string"/>.</returns>
        public string BatchName
        {
            get
            {
                string name = string.Empty;

                // With no batch id the name stays empty and no load is made. The batch is reloaded
                // on every get, because the view caches nothing.
                if (BatchId != null)
                {
                    // The load uses the current user's specification id, the current production
                    // unit (0 when the context has none, via GetValueOrDefault) and the batch id.
                    BusinessResult<Batch> businessResult = Module.InstanceFor<BatchDataProvider>().LoadBatch(
                        UserContext.Current.Specification.Id,
                        CurrentNavigationContext.ProductionUnitId.GetValueOrDefault(),
                        BatchId.GetValueOrDefault());

                    // A failed result or a null value leaves the empty name. Messages in a failed
                    // result are not passed on anywhere.
                    if (businessResult.IsSuccess && businessResult.Value != null)
                    {
                        name = businessResult.Value.Name;
                    }
                }

                return name;
            }
        }

        /// <summary>
        /// Never returns null. When there is no product id, or the load fails or returns null, a
        /// new empty VeterinaryProduct is returned instead, and each get triggers a new load.
        /// </summary>
        public VeterinaryProduct VeterinaryProduct
        {
            get
            {
                VeterinaryProduct value = new VeterinaryProduct();
                if (VeterinaryProductId != null)
                {
                    BusinessResult<VeterinaryProduct> businessResult = this.Module.InstanceFor<VeterinaryProductDataProvider>()
                                                                               .LoadVeterinaryProduct(VeterinaryProductId.Value);
                    if (businessResult.IsSuccess && businessResult.Value != null)
                    {
                        value = businessResult.Value;
                    }
                }

                return value;
            }
        }

        /// <summary>
        /// Gets the TherapeuticClass
        /// </summary>
        public TherapeuticClass TherapeuticClass
        {
            get
            {
                TherapeuticClass therapeuticClass = new TherapeuticClass();
                // Each read of VeterinaryProduct here triggers its own provider load, so this
                // getter loads the product twice. A product without a therapeutic class id yields
                // a new empty TherapeuticClass.
                if (!String.IsNullOrEmpty(VeterinaryProduct.TherapeuticClassId))
                {
                    BusinessResult<TherapeuticClass> businessResult = this.Module.InstanceFor<TherapeuticClassDataProvider>()
                                                                                 .GetTherapeuticClass(VeterinaryProduct.TherapeuticClassId);
                    if (businessResult.IsSuccess && businessResult.Value != null)
                    {
                        therapeuticClass = businessResult.Value;
                    }
                }

                return therapeuticClass;
            }
        }

        /// <summary>
        /// Gets the protocol.
        /// </summary>
        /// <returns>The <see cref="HealthProtocol"/>.</returns>
        public HealthProtocol Protocol
        {
            get
            {
                HealthProtocol protocol = new HealthProtocol();

                // Unlike the other getters, this one has no guard. ProductionUnitId.Value requires
                // a production unit in the current context, and ProtocolId is passed even when it
                // is Guid.Empty.
                BusinessResult<HealthProtocol> bsProtocol = Module.InstanceFor<HealthProtocolDataProvider>().GetHealthProtocol(CurrentNavigationContext.ProductionUnitId.Value, ProtocolId);

                if (bsProtocol.IsSuccess && bsProtocol.Value != null)
                {
                    protocol = bsProtocol.Value;
                }

                // Falls back to a new empty HealthProtocol when the load fails or returns null, so
                // callers never receive null.
                return protocol;
            }
        }

        /// <summary>
        /// Gets the breeder number.
        /// </summary>
        /// <returns>The <see cref="int"/>.</returns>
        public int BreederNumber
        {
            // Counts every breeder row whether or not it is selected, whereas the tooltip counts
            // only the selected rows.
            get { return Breeders.Count; }
        }

        /// <summary>
        /// Gets the health reason.
        /// </summary>
        /// <returns>The <see cref="HealthReason"/>.</returns>
        public HealthReason HealthReason
        {
            get
            {
                HealthReason healthReason = new HealthReason();

                // With no health reason id, or when the load fails, the result is a new empty
                // HealthReason rather than null.
                if (HealthReasonId != null)
                {
                    BusinessResult<HealthReason> businessResult = Module.InstanceFor<HealthReasonDataProvider>().LoadHealthReason(HealthReasonId.Value);

                    if (businessResult.IsSuccess && businessResult.Value != null)
                    {
                        healthReason = businessResult.Value;
                    }
                }

                return healthReason;
            }
        }

        /// <summary>
        /// Gets the treatment detail tool tip.
        /// </summary>
        /// <returns>The <see cref="string"/>.</returns>
        [DependOn("Breeders[AnyItems].IsSelect")]
        public string TreatmentDetailToolTip
        {
            // The DependOn attribute names Breeders[AnyItems].IsSelect as the dependency of this
            // text. A null IsBreeder is treated as false and produces the piglet wording.
            get
            {
                if (IsBreeder.GetValueOrDefault(false))
                {
                    // The count includes only rows whose IsSelect is true; a null IsSelect counts
                    // as not selected.
                    return ApplicationResources.Instance.GetString(
                        "Core.Health.Lookup.TreatmentDetailBreederToolTip",
                        Breeders.Where(item => item.IsSelect.GetValueOrDefault(false)).Count());
                }
                else
                {
                    // Counts the selected rows and sums their PigletsNumber. For example, three
                    // selected rows with 10, 12 and 0 piglets give 3 and 22.
                    return ApplicationResources.Instance.GetString(
                        "Core.Health.Lookup.TreatmentDetailPigletToolTip",
                        Breeders.Where(item => item.IsSelect.GetValueOrDefault(false)).Count(),
                        Breeders.Where(item => item.IsSelect.GetValueOrDefault(false)).Sum(item => item.PigletsNumber));
                }
            }
        }

        /// <summary>
        /// Called when [scheduled health treatment instance initialized].
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EntityInstancePropertyInitializedEventArgs{TEntity,TView}" />
        /// instance containing the event data.</param>
        private static void ScheduledHealthTreatmentViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<ScheduledHealthTreatment, ScheduledHealthTreatmentView> e)
        {
            // Any kind other than Prophylactic or Curative, such as Vaccination, leaves both flags
            // false.
            e.EntityView.IsPreventiveTreatment = e.EntityView.Kind == TreatmentKind.Prophylactic;
            e.EntityView.IsCurrativeTreatment = e.EntityView.Kind == TreatmentKind.Curative;
        }

        /// <summary>
        /// Validates a proposed scheduled date before it is applied. Every message is merged into
        /// e.BusinessResult, which is how the caller sees the outcome.
        /// </summary>
        private static void ScheduledDateProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<ScheduledHealthTreatment, ScheduledHealthTreatmentView, DateTime?> e)
        {
            DateTime? newValue = e.ProposedValue;
            // A null date skips all checks, so clearing the date is never validated.
            if (e.ProposedValue != null)
            {
                BusinessResult<PreferenceSpecification> bsPreferenceSpecification = e.EntityView.Module.InstanceFor<PreferenceDataProvider>()
                                                                                            .LoadPreferenceSpecification();
                // The preference load result is merged first, so a load failure is reported, and
                // the date rule is then skipped because no tolerances are available.
                e.BusinessResult.Merge(bsPreferenceSpecification);
                if (bsPreferenceSpecification.IsSuccess)
                {
                    newValue = e.ProposedValue.Value;

                    int healthTreatmentDateToleranceMax = bsPreferenceSpecification.Value.HealthTreatmentDateToleranceMax;
                    int healthTreatmentDateToleranceMaxWarning = bsPreferenceSpecification.Value.HealthTreatmentDateToleranceMaxWarning;
                    // No second reference date is supplied, so the check relies only on the new
                    // date and the two tolerance values from the preferences.
                    DateTime? otherDate = null;
                    BusinessResult result = CheckRule.CheckCurrentDate(newValue.Value, healthTreatmentDateToleranceMax, healthTreatmentDateToleranceMaxWarning, otherDate);
                    e.BusinessResult.Merge(result);
                }
            }
        }

        #region ExtraText

        private static void IsPreventiveTreatmentProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ScheduledHealthTreatment, ScheduledHealthTreatmentView, bool> e)
        {
            // Only a change to true has an effect. Setting the flag to false leaves the other flag
            // and Kind unchanged, so both flags can be false while Kind keeps its last value.
            if (e.CurrentValue == true)
            {
                // Clearing the other flag raises its own Changed handler, which ignores false, so
                // the two handlers do not call each other in a loop.
                e.EntityView.IsCurrativeTreatment = false;
                e.EntityView.Kind = TreatmentKind.Prophylactic;
            }
        }

        private static void IsCurrativeTreatmentProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ScheduledHealthTreatment, ScheduledHealthTreatmentView, bool> e)
        {
            // Mirrors the preventive handler: true clears IsPreventiveTreatment and sets Kind to
            // Curative, while false does nothing.
            if (e.CurrentValue)
            {
                e.EntityView.IsPreventiveTreatment = false;
                e.EntityView.Kind = TreatmentKind.Curative;
            }
        }

        private static void MedicationIntervalLookupInitialize(object sender, InitializeLookupModuleEventArgs<MedicationIntervalLookupParams> e)
        {
            // The lookup event is registered statically, so the view is recovered from the sender.
            // Any other sender leaves the parameters untouched.
            var view = sender as ScheduledHealthTreatmentView;
            if (view == null)
            {
                return;
            }
            // Gives the medication interval lookup the treatment's current duration.
            e.Params.Duration = view.Duration;
        }

        private static void HealthReasonLookupInitialize(object sender, InitializeLookupModuleEventArgs<HealthReasonParams> e)
        {
            // The health reason lookup lists only visible reasons. The sender is not needed, so
            // there is no cast here.
            e.Params.OnlyVisible = true;
        }

        private static void OperatorLookupInitialize(object sender, InitializeLookupModuleEventArgs<ThirdParam> e)
        {
            var view = sender as ScheduledHealthTreatmentView;
            if (view == null)
            {
                return;
            }
            // FarmId.Value requires a current farm in the navigation context.
            e.Params.FarmId = view.Module.InstanceFor<NavigationDataProvider>().CurrentNavigationContext.FarmId.Value;
            e.Params.ShowSiteNumber = false;
            e.Params.ShowFirstName = true;
            e.Params.OnlyVisible = true;
            // Operators may be of either site type, whereas the prescriber lookup below is limited
            // to SiteFarm.
            e.Params.ThirdTypes = new List<ThirdType>() { ThirdType.SitePig, ThirdType.SiteFarm };
        }

        private static void PrescriberLookupInitialize(object sender, InitializeLookupModuleEventArgs<ThirdParam> e)
        {
            var view = sender as ScheduledHealthTreatmentView;
            if (view == null)
            {
                return;
            }
            // Prescriber parameters match the operator's except for the narrower third type and
            // the Veterinarian function filter.
            e.Params.FarmId = view.Module.InstanceFor<NavigationDataProvider>().CurrentNavigationContext.FarmId.Value;
            e.Params.ShowSiteNumber = false;
            e.Params.ShowFirstName = true;
            e.Params.OnlyVisible = true;
            e.Params.ThirdTypes = new List<ThirdType>() { ThirdType.SiteFarm };
            e.Params.ThirdFunctions = new List<ThirdFunction>() { ThirdFunction.Veterinarian};
        }

        #endregion

        /// <summary>
        /// Runs once for the type. All static readonly property fields, including those declared
        /// further down, are initialized before this body runs, so every property referenced here
        /// already exists.
        /// </summary>
        static ScheduledHealthTreatmentView()
        {
            // These property fields are inherited from the base view. Each one gets the input type
            // that controls its entry format.
            POValuePropertyDescriptorHelper.SetInputProperty(DoseLevelProperty, POPropertyType.DoseLevel);
            POValuePropertyDescriptorHelper.SetInputProperty(DurationProperty, POPropertyType.PositiveThreeDigitsIntegerValue);
            POValuePropertyDescriptorHelper.SetInputProperty(MedicationIntervalProperty, POPropertyType.PositiveThreeDigitsIntegerValue);
            POValuePropertyDescriptorHelper.SetInputProperty(WithdrawalPeriodProperty, POPropertyType.PositiveThreeDigitsIntegerValue);
            POValuePropertyDescriptorHelper.SetInputProperty(ChineWithdrawalPeriodProperty, POPropertyType.PositiveThreeDigitsIntegerValue);
            POValuePropertyDescriptorHelper.SetInputProperty(CommentProperty, POPropertyType.Comment);
            // PrescriptionNo has no input type set; its length is capped at 20 characters instead.
            PrescriptionNoProperty.MaxLength = 20;

            // Lookup events are keyed by the view property, so each initializer runs only for the
            // lookup attached to that property.
            LookupHealthReasonModule.LookupEvents[HealthReasonIdProperty].Initialize += HealthReasonLookupInitialize;
            LookupMedicationIntervalModule.LookupEvents[MedicationIntervalProperty].Initialize += MedicationIntervalLookupInitialize;
            LookupThirdModule.LookupEvents[OperatorThirdIdProperty].Initialize += OperatorLookupInitialize;
            LookupThirdModule.LookupEvents[PrescriberThirdIdProperty].Initialize += PrescriberLookupInitialize;

            // Instance initialization sets the two flags, the date change is validated, and each
            // flag change keeps the flags and Kind consistent.
            ScheduledHealthTreatmentViewInstance.Initialized += ScheduledHealthTreatmentViewInstance_Initialized;
            ScheduledDateProperty.Changing += ScheduledDateProperty_Changing;
            IsPreventiveTreatmentProperty.Changed += IsPreventiveTreatmentProperty_Changed;
            IsCurrativeTreatmentProperty.Changed += IsCurrativeTreatmentProperty_Changed;
        }
        #endregion

        #region Entity properties

        /// <summary>
        /// Instance-level property whose Initialized event sets the treatment flags from Kind.
        /// </summary>
        public static readonly EntityInstanceProperty<ScheduledHealthTreatment, ScheduledHealthTreatmentView> ScheduledHealthTreatmentViewInstance = new EntityInstanceProperty<ScheduledHealthTreatment, ScheduledHealthTreatmentView>();
        public static readonly EntityValueProperty<ScheduledHealthTreatment, ScheduledHealthTreatmentView, ScheduledHealthTreatmentKey> KeyProperty = new EntityValueProperty<ScheduledHealthTreatment, ScheduledHealthTreatmentView, ScheduledHealthTreatmentKey>("Key");
        public static readonly EntityValueProperty<ScheduledHealthTreatment, ScheduledHealthTreatmentView, bool?> IsBreederProperty = new EntityValueProperty<ScheduledHealthTreatment, ScheduledHealthTreatmentView, bool?>("IsBreeder");
        public static readonly EntityValueProperty<ScheduledHealthTreatment, ScheduledHealthTreatmentView, DateTime?> ScheduledDateProperty = new EntityValueProperty<ScheduledHealthTreatment, ScheduledHealthTreatmentView, DateTime?>("ScheduledDate");
        public static readonly EntityValueProperty<ScheduledHealthTreatment, ScheduledHealthTreatmentView, Guid> ProtocolIdProperty = new EntityValueProperty<ScheduledHealthTreatment, ScheduledHealthTreatmentView, Guid>("ProtocolId");
        /// <summary>
        /// List property holding the detail views that back Breeders.
        /// </summary>
        public static readonly EntityListProperty<ScheduledHealthTreatment, ScheduledHealthTreatmentView, ScheduledHealthTreatmentDetail, ScheduledHealthTreatmentDetailView> BreedersProperty = new EntityListProperty<ScheduledHealthTreatment, ScheduledHealthTreatmentView, ScheduledHealthTreatmentDetail, ScheduledHealthTreatmentDetailView>("Breeders");

        /// <summary>
        /// Gets and sets the key.
        /// </summary>
        public ScheduledHealthTreatmentKey Key
        {
            get { return GetValue<ScheduledHealthTreatmentKey>(KeyProperty); }
            set { SetValue(KeyProperty, value); }
        }

        /// <summary>
        /// Gets and sets a value indicating whether the treatment concerns breeders.
        /// </summary>
        public bool? IsBreeder
        {
            get { return GetValue<bool?>(IsBreederProperty); }
            set { SetValue(IsBreederProperty, value); }
        }

        /// <summary>
        /// Gets and sets the scheduled date.
        /// </summary>
        public DateTime? ScheduledDate
        {
            get { return GetValue<DateTime?>(ScheduledDateProperty); }
            set { SetValue(ScheduledDateProperty, value); }
        }

        /// <summary>
        /// Gets and sets the protocol identifier.
        /// </summary>
        public Guid ProtocolId
        {
            get { return GetValue<Guid>(ProtocolIdProperty); }
            set { SetValue(ProtocolIdProperty, value); }
        }

        /// <summary>
        /// Gets the breeders.
        /// </summary>
        public ListView<ScheduledHealthTreatmentDetailView> Breeders
        {
            // There is no setter; the list is obtained through BreedersProperty, and rows are
            // changed in place.
            get { return GetValue<ListView<ScheduledHealthTreatmentDetailView>>(BreedersProperty); }
        }

        #endregion
    }
    #endregion
}
