/*
 * Backs a filter form for scheduled health treatments with a view over a
 * ScheduledHealthTreatmentParams entity. Static descriptors bind each filter field to that entity,
 * and the constructors attach lookup-initialisation handlers and per-property changing or changed
 * handlers to those descriptors. The lookup handlers narrow the choices offered (protocols,
 * products, batches, sow groups, compartments, populations) using the current IsVaccine,
 * IsTreatment, IsBreeder and ProductionUnitId, so those values shape what each lookup shows when
 * it opens. Each non-null proposed date is checked against tolerance preferences loaded on every
 * change. Whole-instance validation checks date ordering and that vaccine or treatment is chosen,
 * then stores the entity as the current user's last filter.
 */
using Lanlavik.Data;
using Lanlavik.Porc.Core;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.SowsGroups;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Common.Preferences;
using Lanlavik.Porc.Core.Health.Lists;
using Lanlavik.ServiceModel;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System;
using System.Collections.Generic;

namespace Lanlavik.Porc.Core.Health.Inputs.ScheduledHealthTreatments.InputScheduledHealthTreatmentDetail
{
    public class ScheduledHealthTreatmentParamsView : EntityViewBase<ScheduledHealthTreatmentParams>
	{
        /// <summary>
        /// Descriptor for the whole entity. Its Validating event carries the cross-field checks and
        /// the last-filter save done in ScheduledHealthTreatmentParamsViewInstance_Validating.
        /// </summary>
        public static readonly EntityInstanceProperty<ScheduledHealthTreatmentParams, ScheduledHealthTreatmentParamsView> ScheduledHealthTreatmentParamsViewInstance = new EntityInstanceProperty<ScheduledHealthTreatmentParams, ScheduledHealthTreatmentParamsView>();
        /// <summary>
        /// The production unit drives the three preference properties below, plus the batch and
        /// localization lookups.
        /// </summary>
        public static readonly EntityValueProperty<ScheduledHealthTreatmentParams, ScheduledHealthTreatmentParamsView, Guid> ProductionUnitIdProperty = new EntityValueProperty<ScheduledHealthTreatmentParams, ScheduledHealthTreatmentParamsView, Guid>("ProductionUnitId");
        public static readonly EntityValueProperty<ScheduledHealthTreatmentParams, ScheduledHealthTreatmentParamsView, bool?> IsBreederProperty = new EntityValueProperty<ScheduledHealthTreatmentParams, ScheduledHealthTreatmentParamsView, bool?>("IsBreeder");
        public static readonly EntityValueProperty<ScheduledHealthTreatmentParams, ScheduledHealthTreatmentParamsView, DateTime?> TreatmentStartDateProperty = new EntityValueProperty<ScheduledHealthTreatmentParams, ScheduledHealthTreatmentParamsView, DateTime?>("TreatmentStartDate");
        public static readonly EntityValueProperty<ScheduledHealthTreatmentParams, ScheduledHealthTreatmentParamsView, DateTime?> TreatmentEndDateProperty = new EntityValueProperty<ScheduledHealthTreatmentParams, ScheduledHealthTreatmentParamsView, DateTime?>("TreatmentEndDate");
        public static readonly EntityValueProperty<ScheduledHealthTreatmentParams, ScheduledHealthTreatmentParamsView, bool?> IsVaccineProperty = new EntityValueProperty<ScheduledHealthTreatmentParams, ScheduledHealthTreatmentParamsView, bool?>("IsVaccine");
        public static readonly EntityValueProperty<ScheduledHealthTreatmentParams, ScheduledHealthTreatmentParamsView, bool?> IsTreatmentProperty = new EntityValueProperty<ScheduledHealthTreatmentParams, ScheduledHealthTreatmentParamsView, bool?>("IsTreatment");
        public static readonly EntityListPrimitiveProperty<ScheduledHealthTreatmentParams, ScheduledHealthTreatmentParamsView, Guid> ProtocolIdsProperty = new EntityListPrimitiveProperty<ScheduledHealthTreatmentParams, ScheduledHealthTreatmentParamsView, Guid>("ProtocolIds");
        public static readonly EntityListPrimitiveProperty<ScheduledHealthTreatmentParams, ScheduledHealthTreatmentParamsView, Guid> VeterinaryProductIdsProperty = new EntityListPrimitiveProperty<ScheduledHealthTreatmentParams, ScheduledHealthTreatmentParamsView, Guid>("VeterinaryProductIds");
        public static readonly EntityValueProperty<ScheduledHealthTreatmentParams, ScheduledHealthTreatmentParamsView, Guid?> BatchIdProperty = new EntityValueProperty<ScheduledHealthTreatmentParams, ScheduledHealthTreatmentParamsView, Guid?>("BatchId");
        /// <summary>
        /// Clearing this operator, or setting it to None, empties SowsGroupIds through
        /// OperatorGroupProperty_Changed.
        /// </summary>
        public static readonly EntityValueProperty<ScheduledHealthTreatmentParams, ScheduledHealthTreatmentParamsView, CompareOperator?> OperatorGroupProperty = new EntityValueProperty<ScheduledHealthTreatmentParams, ScheduledHealthTreatmentParamsView, CompareOperator?>("OperatorGroup");
        public static readonly EntityListPrimitiveProperty<ScheduledHealthTreatmentParams, ScheduledHealthTreatmentParamsView, Guid> SowsGroupIdsProperty = new EntityListPrimitiveProperty<ScheduledHealthTreatmentParams, ScheduledHealthTreatmentParamsView, Guid>("SowsGroupIds");
        public static readonly EntityListPrimitiveProperty<ScheduledHealthTreatmentParams, ScheduledHealthTreatmentParamsView, Guid> LocalizationIdsProperty = new EntityListPrimitiveProperty<ScheduledHealthTreatmentParams, ScheduledHealthTreatmentParamsView, Guid>("LocalizationIds");
        public static readonly EntityListPrimitiveProperty<ScheduledHealthTreatmentParams, ScheduledHealthTreatmentParamsView, HealthProtocolPopulation> PopulationsProperty = new EntityListPrimitiveProperty<ScheduledHealthTreatmentParams, ScheduledHealthTreatmentParamsView, HealthProtocolPopulation>("Populations");
        public static readonly EntityValueProperty<ScheduledHealthTreatmentParams, ScheduledHealthTreatmentParamsView, bool?> ExcludeToCullProperty = new EntityValueProperty<ScheduledHealthTreatmentParams, ScheduledHealthTreatmentParamsView, bool?>("ExcludeToCull");
        public static readonly EntityValueProperty<ScheduledHealthTreatmentParams, ScheduledHealthTreatmentParamsView, DateTime?> EntryStartDateProperty = new EntityValueProperty<ScheduledHealthTreatmentParams, ScheduledHealthTreatmentParamsView, DateTime?>("EntryStartDate");
        public static readonly EntityValueProperty<ScheduledHealthTreatmentParams, ScheduledHealthTreatmentParamsView, DateTime?> EntryEndDateProperty = new EntityValueProperty<ScheduledHealthTreatmentParams, ScheduledHealthTreatmentParamsView, DateTime?>("EntryEndDate");

        /// <summary>
        /// True when the unit's batch management mode is anything other than None. The preference
        /// is fetched for the current ProductionUnitId on every read, so the value follows that
        /// property without caching.
        /// </summary>
        public bool PreferenceBatches
        {
            get { return (BreedingPreferenceContext.DefaultContext.GetPreferenceBatchesManagement(ProductionUnitId).BatchesManagementMode != global::Lanlavik.Porc.Core.Breeding.Preferences.BatchesManagementMode.None); }
        }
        /// <summary>
        /// Reads the unit's input preference directly. Unlike PreferenceInputLocalization, it
        /// queries even when ProductionUnitId is empty.
        /// </summary>
        public bool PreferenceInputSowGroup
        {
            get { return BreedingPreferenceContext.DefaultContext.GetPreferenceInputProductionUnit(ProductionUnitId).IsInputSowGroup; }
        }
        public bool PreferenceInputLocalization
        {
            // Short-circuits to false for a null or empty unit id, so no preference lookup is made
            // until a unit is set.
            get { return ((!GuidHelper.IsNullOrEmpty(ProductionUnitId)) && (BreedingPreferenceContext.DefaultContext.GetPreferenceInputProductionUnit(ProductionUnitId).IsInputLocalization)); }
        }

        /// <summary>
        /// Declares a dependency on OperatorGroup, tying this derived flag to that property's
        /// changes. It is true for any non-null operator, None included.
        /// </summary>
        [global::Lanlavik.Data.DependOnAttribute("OperatorGroup")]
        public bool IsCompareOperatorGroup { get { return (OperatorGroup != null); } }

		/// <summary>
		/// The operator lookup is wired once per type because its handler is static and its value
		/// list uses no instance state.
		/// </summary>
		static ScheduledHealthTreatmentParamsView()
        {
            LookupOperatorModule.LookupEvents[OperatorGroupProperty].Initialize += new EventHandler<global::Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<CompareOperatorParams>>(LookupOperatorModule_Initialize);
        }

        /// <summary>
		///		Initialises une nouvelle instance de la classe <see cref="ScheduledHealthTreatmentParamsView"/> pour afficher le paramètres des traitement plannifié .
		/// </summary>
        public ScheduledHealthTreatmentParamsView() : base()
        {
            // Whole-entity validation: date ordering, the vaccine-or-treatment rule, then the
            // last-filter save.
            ScheduledHealthTreatmentParamsViewInstance.Validating += ScheduledHealthTreatmentParamsViewInstance_Validating;
            // The handlers registered here are instance methods, so each lookup is shaped from
            // this view's current values when it initialises.
            LookupVeterinaryProductModule.LookupEvents[VeterinaryProductIdsProperty].Initialize += new EventHandler<global::Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<VeterinaryProductParams>>(LookupVeterinaryProductModule_Initialize);
            LookupHealthProtocolModule.LookupEvents[ProtocolIdsProperty].Initialize += new EventHandler<global::Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<HealthProtocolParams>>(LookupHealthProtocolModule_Initialize);
            LookupBatchResultModule.LookupEvents[BatchIdProperty].Initialize += new EventHandler<global::Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<BatchResultParams>>(LookupBatchModule_Initialize);
            LookupSowsGroupModule.LookupEvents[SowsGroupIdsProperty].Initialize += new EventHandler<global::Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<SowsGroupParams>>(LookupSowsGroupModule_Initialize);
            LookupHierarchicalLocalizationModule.LookupEvents[LocalizationIdsProperty].Initialize += new EventHandler<global::Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<HierarchicalLocalizationParams>>(LookupHierarchicalLocalizationModule_Initialize);
            LookupHealthProtocolPopulationModule.LookupEvents[PopulationsProperty].Initialize += new EventHandler<global::Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<HealthProtocolPopulationParams>>(LookupHealthProtocolPopulationModule_Initialize);

            // The Changing handlers see the proposed value and can add messages to
            // e.BusinessResult. The Changed handler below acts on the value after it is set.
            TreatmentStartDateProperty.Changing += TreatmentStartDateProperty_Changing;
            TreatmentEndDateProperty.Changing += TreatmentEndDateProperty_Changing;
            OperatorGroupProperty.Changed += OperatorGroupProperty_Changed;
            EntryStartDateProperty.Changing += EntryStartDateProperty_Changing;
            EntryEndDateProperty.Changing += EntryEndDateProperty_Changing;
        }

        /// <summary>
        /// Keeps the sow-group selection consistent with the group operator.
        /// </summary>
        private void OperatorGroupProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ScheduledHealthTreatmentParams, ScheduledHealthTreatmentParamsView, CompareOperator?> e)
        {
            // Null and None are both treated as having no group operator. For example, switching
            // from Intersection to None empties the chosen sow groups.
            if (e.CurrentValue == null || e.CurrentValue == CompareOperator.None)
            {
                SowsGroupIds.Clear();
            }
        }

        /// <summary>
        /// Validates one proposed date against the health-treatment date tolerances, returning the
        /// combined result for the caller to merge.
        /// </summary>
        private BusinessResult CheckDate(DateTime proposedValue)
        {
            BusinessResult b = new BusinessResult();

            // The preference specification is loaded again on every date change rather than
            // cached.
            BusinessResult<PreferenceSpecification> resultPrefSpecif = Module.InstanceFor<PreferenceDataProvider>(PreferenceDataProvider.Description).LoadPreferenceSpecification();
            // The load result is merged first so a failed load is reported and the date check is
            // skipped.
            b.Merge(resultPrefSpecif);
            // If the load succeeds but returns no specification, the result stays a success and
            // the date is not checked.
            if (b.IsSuccess && resultPrefSpecif.Value != null)
            {
                // The maximum tolerance and its warning threshold are passed together, so one call
                // can produce either an error or a warning for the proposed date.
                b.Merge(CheckRule.CheckCurrentDate(proposedValue
                                                    , resultPrefSpecif.Value.HealthTreatmentDateToleranceMax
                                                    , resultPrefSpecif.Value.HealthTreatmentDateToleranceMaxWarning));
            }

            return b;
        }

        /// <summary>
        /// All four date handlers share this pattern: a non-null proposed date goes through
        /// CheckDate and its messages join the change's business result.
        /// </summary>
        private void TreatmentStartDateProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<ScheduledHealthTreatmentParams, ScheduledHealthTreatmentParamsView, DateTime?> e)
        {
            // A null proposed value skips the check, so clearing a date never triggers a tolerance
            // message.
            if (e.ProposedValue != null)
            {
                e.BusinessResult.Merge(CheckDate(e.ProposedValue.Value));
            }
        }

        private void TreatmentEndDateProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<ScheduledHealthTreatmentParams, ScheduledHealthTreatmentParamsView, DateTime?> e)
        {
            if (e.ProposedValue != null)
            {
                e.BusinessResult.Merge(CheckDate(e.ProposedValue.Value));
            }
        }

        private void EntryStartDateProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<ScheduledHealthTreatmentParams, ScheduledHealthTreatmentParamsView, DateTime?> e)
        {
            if (e.ProposedValue != null)
            {
                e.BusinessResult.Merge(CheckDate(e.ProposedValue.Value));
            }
        }

        private void EntryEndDateProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<ScheduledHealthTreatmentParams, ScheduledHealthTreatmentParamsView, DateTime?> e)
        {
            if (e.ProposedValue != null)
            {
                e.BusinessResult.Merge(CheckDate(e.ProposedValue.Value));
            }
        }

        /// <summary>
        /// Runs when the whole entity is validated and adds field-level business errors for
        /// inconsistent combinations.
        /// </summary>
        void ScheduledHealthTreatmentParamsViewInstance_Validating(object sender, global::Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyValidatingEventArgs<ScheduledHealthTreatmentParams, ScheduledHealthTreatmentParamsView> e)
		{
            // The ordering check only applies when both treatment dates are set. A missing start
            // or end date passes.
            if(e.EntityView.TreatmentStartDate != null)
            {
                if (e.EntityView.TreatmentEndDate != null && DateHelper.IsGreaterThan(e.EntityView.TreatmentStartDate, e.EntityView.TreatmentEndDate, DateComparisonType.Short))
                {
                    // The error is attached to the end-date field, so that is where the form shows
                    // it.
                    e.EntityView.CheckBusinessError(() => this.TreatmentEndDate, BusinessErrorKindsCore.Health.TreatmentDateError, "Core.Health.Inputs.ScheduledHealthTreatments.InputScheduledHealthTreatmentDetailForm.TreatmentDateError");
                }
            }

            // Same rule for the entry date range: the error lands on EntryEndDate when the start
            // is later than the end.
            if (e.EntityView.EntryStartDate != null)
            {
                if (e.EntityView.EntryEndDate != null && DateHelper.IsGreaterThan(e.EntityView.EntryStartDate, e.EntityView.EntryEndDate, DateComparisonType.Short))
                {
                    e.EntityView.CheckBusinessError(() => this.EntryEndDate, BusinessErrorKindsCore.Health.EntryDateError, "Core.Health.Inputs.ScheduledHealthTreatments.InputScheduledHealthTreatmentDetailForm.EntryDateError");
                }
            }

            // Null counts as false for both flags. For example, IsVaccine null with IsTreatment
            // false leaves neither chosen, and both fields get the same error.
            if (!e.EntityView.IsVaccine.GetValueOrDefault(false))
            {
                if (!e.EntityView.IsTreatment.GetValueOrDefault(false))
                {
                    e.EntityView.CheckBusinessError(() => this.IsVaccine, BusinessErrorKindsCore.Health.IsVaccineTreatmentError, "Core.Health.Inputs.ScheduledHealthTreatments.InputScheduledHealthTreatmentDetailForm.IsVaccineTreatmentError");
                    e.EntityView.CheckBusinessError(() => this.IsTreatment, BusinessErrorKindsCore.Health.IsVaccineTreatmentError, "Core.Health.Inputs.ScheduledHealthTreatments.InputScheduledHealthTreatmentDetailForm.IsVaccineTreatmentError");
                }
            }

            // Reached whatever the checks above found. The entity is saved as the current user's
            // last filter, and the service result is folded into the view's business result.
            this.CheckBusinessResult(ServiceProviderHelper<IScheduledHealthTreatmentService>.Instance.SaveLastFilter(UserContext.Current.Id, e.EntityView.UpdatingEntity));
		}

        /// <summary>
        /// Sets the protocol lookup's vaccine and non-vaccine filters and its populations from this
        /// view's flags.
        /// </summary>
        private void LookupHealthProtocolModule_Initialize(object sender, global::Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<HealthProtocolParams> e)
        {
            // With neither flag set, both vaccine and non-vaccine protocols are requested, so the
            // lookup is not narrowed.
            if (IsVaccine == null && IsTreatment == null)
            {
                e.Params.IsVaccine = true;
                e.Params.IsNotVaccine = true;
            }
            else
            {
                // Otherwise each set flag is copied on its own, and an unset one leaves the
                // lookup's default. For example, IsVaccine true and IsTreatment null sets only
                // IsVaccine on the lookup.
                if (IsVaccine != null)
                {
                    e.Params.IsVaccine = IsVaccine.GetValueOrDefault(false);
                }
                if (IsTreatment != null)
                {
                    e.Params.IsNotVaccine = IsTreatment.GetValueOrDefault(false);
                }
            }

            // Breeder units get All, Young and Sow protocols. False or null gets Weaner only.
            if (IsBreeder.GetValueOrDefault(false))
            {
                e.Params.Populations = new List<HealthProtocolPopulation>() { HealthProtocolPopulation.All, HealthProtocolPopulation.Young, HealthProtocolPopulation.Sow };
            }
            else
            {
                e.Params.Populations = new List<HealthProtocolPopulation>() { HealthProtocolPopulation.Weaner};
            }
        }

        /// <summary>
        /// Unlike the protocol lookup, both flags null leaves both product filters at their
        /// defaults, with no explicit "both" case.
        /// </summary>
        private void LookupVeterinaryProductModule_Initialize(object sender, global::Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<VeterinaryProductParams> e)
        {
            if (IsVaccine != null)
            {
                e.Params.IsVaccine = IsVaccine.GetValueOrDefault();
            }
            if (IsTreatment != null)
            {
                e.Params.IsNoVaccine = IsTreatment.GetValueOrDefault();
            }
        }
        /// <summary>
        /// Restricts batches to this production unit, sets the Used and Sort flags, and switches
        /// off the covered, farrowing and weaned sow flags.
        /// </summary>
        private void LookupBatchModule_Initialize(object sender, global::Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<BatchResultParams> e)
        {
            e.Params.Used = true;
            e.Params.Sort = true;
            // ProductionUnitId is read when the lookup initialises, so a unit change is picked up
            // the next time the lookup opens.
            e.Params.ProductionUnitId = ProductionUnitId;

            e.Params.ShowCoveredSow = false;
            e.Params.ShowFarrowingSow = false;
            e.Params.ShowWeanedSow = false;
		}
		
		// Filtrage des groupes de truies
		private void LookupSowsGroupModule_Initialize(object sender, Windows.Lookups.InitializeLookupModuleEventArgs<Breeding.SowsGroups.SowsGroupParams> e)
		{
			// Only active sow groups are offered for selection.
			e.Params.IsActive = true;
		}
        /// <summary>
        /// Gère les liste des opérateurs.
        /// </summary>
        private static void LookupOperatorModule_Initialize(object sender, global::Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<CompareOperatorParams> e)
        {
            // None is offered among the operators, and choosing it clears the sow-group selection
            // through OperatorGroupProperty_Changed.
            e.Params.Values = new List<CompareOperator> { CompareOperator.ExceptIntersection,
                                                        CompareOperator.Intersection,
                                                        CompareOperator.None };
        }
        /// <summary>
        /// Shapes the localization lookup for the current unit at compartment level.
        /// </summary>
        private void LookupHierarchicalLocalizationModule_Initialize(object sender, global::Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<HierarchicalLocalizationParams> e)
        {
            e.Params.ProductionUnitId = ProductionUnitId;
            e.Params.SubStageTypes = new List<SubStageType> { SubStageType.Compartment };
            // Preselects the IDs already stored on the updating entity, so the lookup opens with
            // the current selection checked.
            e.Params.SelectedIds = this.UpdatingEntity.LocalizationIds; 
        }

        /// <summary>
        /// Builds the population choices from IsBreeder. The breeder list here uses All2 where the
        /// protocol lookup uses Young.
        /// </summary>
        private void LookupHealthProtocolPopulationModule_Initialize(object sender, global::Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<HealthProtocolPopulationParams> e)
        {
            // False and null both fall through to the Weaner-only list.
            if (IsBreeder.GetValueOrDefault(false))
            {
                e.Params.Populations = new List<HealthProtocolPopulation>() { HealthProtocolPopulation.All, HealthProtocolPopulation.All2, HealthProtocolPopulation.Sow };
            }
            else
            {
                e.Params.Populations = new List<HealthProtocolPopulation>() { HealthProtocolPopulation.Weaner };
            }
        }

        /// <summary>
        /// Every property below reads and writes through its static descriptor via GetValue and
        /// SetValue. These are the same descriptors whose Changing and Changed events the
        /// constructor handles.
        /// </summary>
        public Guid ProductionUnitId
        {
            get { return GetValue<Guid>(ProductionUnitIdProperty); }
            set { SetValue<Guid>(ProductionUnitIdProperty, value); }
        }

        /// <summary>
        /// Nullable. Only an explicit true selects the breeder population lists in both
        /// population-related lookups.
        /// </summary>
        public bool? IsBreeder
        {
            get { return GetValue<bool?>(IsBreederProperty); }
            set { SetValue<bool?>(IsBreederProperty, value); }
        }

        /// <summary>
        /// Each set of this and the other three date properties passes through CheckDate when the
        /// value is not null.
        /// </summary>
        public DateTime? TreatmentStartDate
        {
            get { return GetValue<DateTime?>(TreatmentStartDateProperty); }
            set { SetValue<DateTime?>(TreatmentStartDateProperty, value); }
        }

        public DateTime? TreatmentEndDate
        {
            get { return GetValue<DateTime?>(TreatmentEndDateProperty); }
            set { SetValue<DateTime?>(TreatmentEndDateProperty, value); }
        }

        /// <summary>
        /// Together with IsTreatment, at least one must be true for entity validation to pass
        /// without errors.
        /// </summary>
        public bool? IsVaccine
        {
            get { return GetValue<bool?>(IsVaccineProperty); }
            set { SetValue<bool?>(IsVaccineProperty, value); }
        }

        public bool? IsTreatment
        {
            get { return GetValue<bool?>(IsTreatmentProperty); }
            set { SetValue<bool?>(IsTreatmentProperty, value); }
        }

        /// <summary>
        /// Filled from the protocol lookup, whose choices depend on IsVaccine, IsTreatment and
        /// IsBreeder.
        /// </summary>
        public IList<Guid> ProtocolIds
        {
            get { return GetValue<IList<Guid>>(ProtocolIdsProperty); }
            set { SetValue<IList<Guid>>(ProtocolIdsProperty, value); }
        }

        public IList<Guid> VeterinaryProductIds
        {
            get { return GetValue<IList<Guid>>(VeterinaryProductIdsProperty); }
            set { SetValue<IList<Guid>>(VeterinaryProductIdsProperty, value); }
        }

        /// <summary>
        /// A single nullable batch, chosen through the batch lookup limited to this production
        /// unit.
        /// </summary>
        public Guid? BatchId
        {
            get { return GetValue<Guid?>(BatchIdProperty); }
            set { SetValue<Guid?>(BatchIdProperty, value); }
        }

        /// <summary>
        /// Nullable operator combining the selected sow groups. Null or None empties SowsGroupIds.
        /// </summary>
        public CompareOperator? OperatorGroup
        {
            get { return GetValue<CompareOperator?>(OperatorGroupProperty); }
            set { SetValue<CompareOperator?>(OperatorGroupProperty, value); }
        }

        public IList<Guid> SowsGroupIds
        {
            get { return GetValue<IList<Guid>>(SowsGroupIdsProperty); }
            set { SetValue<IList<Guid>>(SowsGroupIdsProperty, value); }
        }

        /// <summary>
        /// Also read back through UpdatingEntity.LocalizationIds to preselect entries in the
        /// localization lookup.
        /// </summary>
        public IList<Guid> LocalizationIds
        {
            get { return GetValue<IList<Guid>>(LocalizationIdsProperty); }
            set { SetValue<IList<Guid>>(LocalizationIdsProperty, value); }
        }

        /// <summary>
        /// Choices come from the population lookup, whose list depends on IsBreeder.
        /// </summary>
        public IList<HealthProtocolPopulation> Populations
        {
            get { return GetValue<IList<HealthProtocolPopulation>>(PopulationsProperty); }
            set { SetValue<IList<HealthProtocolPopulation>>(PopulationsProperty, value); }
        }

        public bool? ExcludeToCull
        {
            get { return GetValue<bool?>(ExcludeToCullProperty); }
            set { SetValue<bool?>(ExcludeToCullProperty, value); }
        }

        public DateTime? EntryStartDate
        {
            get { return GetValue<DateTime?>(EntryStartDateProperty); }
            set { SetValue<DateTime?>(EntryStartDateProperty, value); }
        }

        public DateTime? EntryEndDate
        {
            get { return GetValue<DateTime?>(EntryEndDateProperty); }
            set { SetValue<DateTime?>(EntryEndDateProperty, value); }
        }
    }
}
