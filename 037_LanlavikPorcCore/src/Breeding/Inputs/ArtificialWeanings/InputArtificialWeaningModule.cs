/*
 * Runs a list editor for artificial weaning records in the production unit of the current
 * navigation context. Rows are loaded through IArtificialWeaningService only when the filter
 * module holds at least one criterion. The filter module's clear and apply events empty or reload
 * the list, but only after pending edits have been saved. Per-user default values are loaded at
 * initialization and on navigation change, copied into new rows, used to derive total weight, and
 * edited in a modal dialog. Add and Update run the weaning rule and a batch check before calling
 * the service, and each successful write or delete asks the batch data provider to refresh its
 * statistics.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Rights;
using Lanlavik.Porc;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.NursingRobots;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Modules;

namespace Lanlavik.Porc.Core.Breeding.Inputs.ArtificialWeanings
{
	/// <summary>
	/// Module for input artificial weanings.
	/// </summary>
	public class InputArtificialWeaningModule : POInputListModule<ArtificialWeaning, InputArtificialWeaning.ArtificialWeaningView>
    {
        /// <summary>
        /// Backing property for BreedingPreferenceContext, created in the static constructor, which
        /// also attaches BreedingPreferenceContextProperty_Changed to its Changed event.
        /// </summary>
        private static UIContextValueProperty<ListOfEntities<ArtificialWeaning>, InputArtificialWeaningModule, BreedingPreferenceContext> _breedingPreferenceContextProperty;

        /// <summary>
        /// Breeding preference context property.
        /// </summary>
        public static readonly ViewBase<ListOfEntities<ArtificialWeaning>>.ViewValueProperty<InputArtificialWeaningModule, bool> BreedingPreferenceContextChangedProperty;

        /// <summary>
        /// Filter artificial weanings - Get FilterPeriodArtificialWeaningModule.
        /// </summary>
        public FilterPeriodArtificialWeaningModule FilterModule
        {
            // Resolved through InstanceFor on each access. OnInitialized attaches handlers to this
            // instance, and Load reads its current criteria from it.
            get { return InstanceFor(FilterPeriodArtificialWeaningModule.Description); }
        }

        /// <summary>
        /// Reloads only when SaveExecutedDefault succeeds, so a failed save of pending edits leaves
        /// the current rows and edits in place.
        /// </summary>
        private void FilterModule_ApplyFilters(object sender, System.EventArgs e)
        {
            if (Manager.SaveExecutedDefault(this))
                Manager.LoadExecutedDefault(this);
        }

        /// <summary>
        /// After a successful save, the rows are replaced by an empty list locally, without calling
        /// the service.
        /// </summary>
        private void FilterModule_ClearFilters(object sender, System.EventArgs e)
        {
            if (Manager.SaveExecutedDefault(this))
            {
                List<ArtificialWeaning> artificialWeanings = new List<ArtificialWeaning>();
                CurrentEntities.LoadFrom(artificialWeanings);
            }
        }

        /// <summary>
        /// Runs the filter module's clear command first, then reloads defaults so they match the
        /// new farm, production unit and user.
        /// </summary>
        protected override void OnNavigationContextChanged()
        {
            FilterModule.ClearFiltersCommand.Execute(null);
            LoadDefaultValues();
        }

        /// <summary>
        /// Breeding preference context for current navigation context.
        /// </summary>
        public BreedingPreferenceContext BreedingPreferenceContext
        {
            get { return GetValue(_breedingPreferenceContextProperty); }
            set
            {
                SetValue(_breedingPreferenceContextProperty, value);
                RaisePropertyChanged("BreedingPreferenceContext");
                // Flipping the flag is only a change signal. Its value means nothing, but the
                // change makes the properties marked DependOn("BreedingPreferenceContextChanged")
                // re-evaluate, namely PreferenceInputProductionUnit and WeaningBatchRightType.
                BreedingPreferenceContextChanged = !BreedingPreferenceContextChanged;
            }
        }

        private static void BreedingPreferenceContextProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ListOfEntities<ArtificialWeaning>, InputArtificialWeaningModule, BreedingPreferenceContext> e)
        {
            // Each change of the backing property reassigns
            // UIContextBase<BreedingPreferenceContext>.DefaultContext through the public setter,
            // which raises PropertyChanged and toggles the change flag.
            e.EntityView.BreedingPreferenceContext = UIContextBase<BreedingPreferenceContext>.DefaultContext;
        }

        /// <summary>
        /// Breeding preference context changed for current navigation context.
        /// </summary>
        public bool BreedingPreferenceContextChanged
        {
            get { return GetValue(BreedingPreferenceContextChangedProperty); }
            set { SetValue(BreedingPreferenceContextChangedProperty, value); }
        }

        /// <summary>
        /// Preference input production unit for current item.
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public PreferenceInputProductionUnit PreferenceInputProductionUnit
        {
            // Requires CurrentNavigationContext.ProductionUnitId to have a value, because .Value
            // throws when it is null.
            get { return BreedingPreferenceContext.GetPreferenceInputProductionUnit(CurrentNavigationContext.ProductionUnitId.Value); }
        }

        /// <summary>
        /// Replaced as a whole by LoadDefaultValues and saved by OpenDefaultValue.
        /// WeanedByNumberProperty_Changed still tests it for null.
        /// </summary>
        public DefaultValueArtificialWeaning InputDefaultValue { get; set; }

        /// <summary>
        /// Initialize an <see cref="ArtificialWeaning"/> with the specified default values.
        /// </summary>
        private void CopyDefaultValue(ArtificialWeaning artificialWeaning)
        {
            // Only fields that have a value overwrite the new row. For example, with only
            // WeaningDate set, AdoptionDate and BatchId keep whatever the new entity already held.
            if (InputDefaultValue.AdoptionDate.HasValue)
                artificialWeaning.AdoptionDate = InputDefaultValue.AdoptionDate.Value;
            if (InputDefaultValue.WeaningDate.HasValue)
                artificialWeaning.WeaningDate = InputDefaultValue.WeaningDate.Value;
            if (InputDefaultValue.BatchId.HasValue)
                artificialWeaning.BatchId = InputDefaultValue.BatchId.Value;
        }

        /// <summary>
        /// Gets the DefaultValueCommand
        /// </summary>
        public ViewCommand DefaultValueCommand
        {
            get { return GetValue(DefaultValueCommandProperty); }
        }

        /// <summary>
        /// Represents the DefaultValueCommand property, command for load default values entities in current module.
        /// </summary>
        public static readonly ViewBase<ListOfEntities<ArtificialWeaning>>.ViewCommandProperty<InputArtificialWeaningModule> DefaultValueCommandProperty;

        /// <summary>
        /// Shared across instances as a marker. It is included in a module's States only while the
        /// default-value dialog is shown.
        /// </summary>
        private static readonly State _isOpenDefaultValueForm = new State("IsOpenDefaultValueForm");

        /// <summary>
        /// Load default values entities.
        /// </summary>
        /// <param name="sender">Sender of the command.</param>
        /// <param name="e">Command arguments holding the module raising the command event.</param>
        private static void DefaultValueCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<InputArtificialWeaningModule> e)
        {
            // Opens the dialog only after pending edits are saved, and reports any service errors
            // from OpenDefaultValue through CheckBusinessResult.
            if (e.EntityView.Manager.SaveExecutedDefault(sender))
            {
                e.EntityView.CheckBusinessResult(OpenDefaultValue(e.EntityView));
            }

        }

        private static BusinessResult OpenDefaultValue(InputArtificialWeaningModule module)
        {
            BusinessResult businessResults = new BusinessResult();

            // Starts as Cancel, so the defaults are persisted only when ShowDialog returns Ok.
            DialogResult dialogResult = DialogResult.Cancel;
            using (InputDefaultValueArtificialWeaningForm form = new InputDefaultValueArtificialWeaningForm(module))
            {
                // The state is excluded in the finally block, so it is cleared even when
                // ShowDialog throws.
                module.States.Include(_isOpenDefaultValueForm);
                try
                {
                    dialogResult = form.ShowDialog(Lanlavik.Windows.Host.DialogHostButton.OkCancel);
                }
                finally
                {
                    module.States.Exclude(_isOpenDefaultValueForm);
                }
            }

            if (dialogResult == DialogResult.Ok)
            {
                // Persists InputDefaultValue for the production unit and user. Unlike
                // LoadDefaultValues, no farm id is passed.
                businessResults.Merge((ServiceProviderHelper<IArtificialWeaningService>.Instance.SaveDefaultValue(module.CurrentNavigationContext.ProductionUnitId.Value,
                    module.CurrentNavigationContext.POContext.UserId, module.InputDefaultValue)));
            }
            // Runs whatever the dialog result. It cancels the pending default execution and, when
            // the list has no row, adds one so input can start.
            module.Manager.CancelExecutedDefault(module);
            if (module.CurrentItems.Count == 0)
                module.CurrentItems.AddDispatched();
            return businessResults;
        }

        /// <summary>
        /// Getting the WeaningBatchRightType.
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public RightType WeaningBatchRightType
        {
            // The batch column is visible only when the production unit's batches management mode
            // is not None. The lookup uses DefaultContext, not the BreedingPreferenceContext
            // property.
            get { return RightTypeHelper.VisibilityToRightType(UIContextBase<BreedingPreferenceContext>.DefaultContext.GetPreferenceBatchesManagement(CurrentNavigationContext.ProductionUnitId.Value).BatchesManagementMode != BatchesManagementMode.None); }
        }

        static InputArtificialWeaningModule()
        {
            // All view properties and the command are created once per type. The command binds
            // DefaultValueCommandProperty_Execute as its handler.
            _breedingPreferenceContextProperty = new UIContextValueProperty<ListOfEntities<ArtificialWeaning>, InputArtificialWeaningModule, BreedingPreferenceContext>("BreedingPreferenceContext");
            BreedingPreferenceContextChangedProperty = new ViewValueProperty<InputArtificialWeaningModule, bool>("BreedingPreferenceContextChanged");
            DefaultValueCommandProperty = new ViewCommandProperty<InputArtificialWeaningModule>("DefaultValueCommand", DefaultValueCommandProperty_Execute);
            _breedingPreferenceContextProperty.Changed += BreedingPreferenceContextProperty_Changed;
            // The row descriptors are static, so their handlers are attached once, here, and each
            // event is handled by the module that holds the row.
            InputArtificialWeaning.ArtificialWeaningView.ArtificialWeaningViewInstance.SetDefaultValues += OnArtificialWeaningViewInstance_SetDefaultValues;
            InputArtificialWeaning.ArtificialWeaningView.ArtificialWeaningViewInstance.Validating += OnArtificialWeaningViewInstance_Validating;
            InputArtificialWeaning.ArtificialWeaningView.WeanedByNumberProperty.Changed += OnWeanedByNumberProperty_Changed;
        }
        /// <summary>
        /// The base receives item save mode and navigation enabled.
        /// </summary>
        public InputArtificialWeaningModule()
            : base(UIListModuleOptions.ItemSaveMode, POModuleOptions.EnableNavigation)
        {
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public override void OnInitialized()
        {
            base.OnInitialized();

            // Defaults are loaded before the totals and filter handlers are set up, and they
            // depend on the farm, production unit and user in the navigation context.
            LoadDefaultValues();

            InitDataTotal();

            FilterModule.ClearFilters += FilterModule_ClearFilters;
            FilterModule.ApplyFilters += FilterModule_ApplyFilters;

            // When a nursing robot is added elsewhere, the current row is put into edit and its
            // NursingRobotId is set to the new robot. This assumes a current row exists.
            InstanceFor(UINotifierDescriptions.NursingRobotAddedUINotifierDescription).Notified += AddNursingRobot_Notified;
        }

        private void AddNursingRobot_Notified(object sender, UINotifierAddedEventArgs<NursingRobot> e)
        {
            CurrentItems.CurrentItem.BeginEdit();
            CurrentItems.CurrentItem.NursingRobotId = e.Value.Id;
        }

        private static void OnWeanedByNumberProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ArtificialWeaning, InputArtificialWeaning.ArtificialWeaningView, int?> e)
        {
            // The row descriptors are shared statically, so each event is routed to the module
            // that owns the row. Rows whose module is of another type are ignored.
            var module = e.EntityView.Module as InputArtificialWeaningModule;
            if (module != null)
                module.WeanedByNumberProperty_Changed(sender, e);
        }

        private static void OnArtificialWeaningViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<ArtificialWeaning, InputArtificialWeaning.ArtificialWeaningView> e)
        {
            var module = e.EntityView.Module as InputArtificialWeaningModule;
            if (module != null)
                module.ArtificialWeaningViewInstance_Validating(sender, e);
        }

        private static void OnArtificialWeaningViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<ArtificialWeaning, InputArtificialWeaning.ArtificialWeaningView> e)
        {
            var module = e.EntityView.Module as InputArtificialWeaningModule;
            if (module != null)
                module.ArtificialWeaningViewInstance_SetDefaultValues(sender, e);
        }

        private void WeanedByNumberProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ArtificialWeaning, InputArtificialWeaning.ArtificialWeaningView, int?> e)
        {
            // Computes total weight only when both the weaned count and the default average weight
            // have values; otherwise WeanedTotalWeight is left unchanged. Example: 12 weaned at a
            // default average of 6.5 gives 78.
            if (e.CurrentValue.HasValue && InputDefaultValue != null)
                if (InputDefaultValue.WeanedAverageWeight.HasValue)
                    e.EntityView.WeanedTotalWeight = e.CurrentValue.Value * InputDefaultValue.WeanedAverageWeight.Value;
        }

        private void ArtificialWeaningViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<ArtificialWeaning, InputArtificialWeaning.ArtificialWeaningView> e)
        {
            // Validates the edited copy against every current entity with the last flag true,
            // whereas Add and Update pass null and false.
            ArtificialWeaning artificialWeaning = e.EntityView.UpdatingEntity;

            e.EntityView.CheckBusinessResult(ArtificialWeaningRule.CheckArtificialWeaning(artificialWeaning, CurrentEntities, BreedingPreferenceContext.PreferenceLimit,
                e.EntityView.PreferenceInputProductionUnit, true));

            // Writes the validated values back into the current item.
            CurrentItems.CurrentItem.SetValues(artificialWeaning, true);
        }

        /// <summary>
        /// Loads this instance.
        /// </summary>
        protected override BusinessResult<IList<ArtificialWeaning>> Load()
        {
            // Raises the wait status before checking the filter.
            Wait.ShowWaitStatus();
            BusinessResult<IList<ArtificialWeaning>> businessResults = new BusinessResult<IList<ArtificialWeaning>>();


            /* Do not make any requests in following cases :
             * 1. All dates are void
             * 2. Batch is void
             * 3. Nursing robots are void
             */

            if (!FilterModule.CurrentItem.DateFrom.HasValue && !FilterModule.CurrentItem.DateTo.HasValue
                && GuidHelper.IsNullOrEmpty(FilterModule.CurrentItem.BatchId)
                && FilterModule.CurrentItem.NursingRobotIds.IsNullOrEmpty())
            {
                // When no date, batch or nursing robot criterion is set, an empty list is returned
                // and the service is not called.
                businessResults.Value = new List<ArtificialWeaning>();
                return businessResults;
            }

            // The whole filter entity is sent as the criteria for the current production unit.
            BusinessResult<List<ArtificialWeaning>> resultService = ServiceProviderHelper<IArtificialWeaningService>.Instance.LoadArtificialWeanings(CurrentNavigationContext.ProductionUnitId.Value, FilterModule.CurrentEntity);
            businessResults.Merge(resultService);
            // Value is set only on success. On failure the merged result carries the errors and
            // Value is left unset.
            if (businessResults.IsSuccess)
            {
                businessResults.Value = resultService.Value;
            }
            return businessResults;
        }

        private void LoadDefaultValues()
        {
            // Reset before the call, so a failed or null load leaves empty defaults rather than
            // those of the previous production unit.
            InputDefaultValue = new DefaultValueArtificialWeaning();
            var businessResult = ServiceProviderHelper<IArtificialWeaningService>.Instance.LoadDefaultValues(CurrentNavigationContext.FarmId.Value,
                 CurrentNavigationContext.ProductionUnitId.Value, CurrentNavigationContext.POContext.UserId);
            if (CheckBusinessResult(businessResult) && businessResult.Value != null)
            {
                InputDefaultValue = businessResult.Value;
            }
        }

        /// <summary>
        /// Call when the default values will be initialized.
        /// </summary>
        private void ArtificialWeaningViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<ArtificialWeaning, InputArtificialWeaning.ArtificialWeaningView> e)
        {
            // Reached through the static SetDefaultValues dispatch each time a new row is created
            // for this module.
            CopyDefaultValue(e.NewEntity);
        }

        /// <summary>
        /// Adds an entity.
        /// </summary>
        /// <param name="entity">Entity.</param>
        protected override BusinessResult Add(ArtificialWeaning entity)
        {
            BusinessResult businessResults = new BusinessResult();
            // The steps are chained: the rule check runs first, the batch check only if the rule
            // passed, and the service call only if both passed.
            businessResults.Merge(ArtificialWeaningRule.CheckArtificialWeaning(entity, null, BreedingPreferenceContext.PreferenceLimit, PreferenceInputProductionUnit, false));

            if (businessResults.IsSuccess)
            {
                businessResults.Merge(CheckArtificialWeaningBatch(entity));
            }

            if (businessResults.IsSuccess)
            {
                businessResults.Merge(ServiceProviderHelper<IArtificialWeaningService>.Instance.AddArtificialWeaning(UserContext.Current.Specification.Id, CurrentNavigationContext.FarmId.GetValueOrDefault(), CurrentNavigationContext.ProductionUnitId.GetValueOrDefault(), entity));
            }
            if (businessResults.IsSuccess)
            {
                // The statistics refresh is started asynchronously, not awaited, and only after a
                // successful add.
                InstanceFor(BatchDataProvider.Description).UpdateStatisticsAsync(CurrentNavigationContext.ProductionUnitId.Value);
            }
            return businessResults;
        }

        /// <summary>
        /// Updates an entity.
        /// </summary>
        /// <param name="entity">Entity.</param>
        protected override BusinessResult Update(ArtificialWeaning entity)
        {
            BusinessResult businessResults = new BusinessResult();
            // Same pipeline as Add: rule check, then batch check, then the service update, then
            // the statistics refresh.
            businessResults.Merge(ArtificialWeaningRule.CheckArtificialWeaning(entity, null, BreedingPreferenceContext.PreferenceLimit, PreferenceInputProductionUnit, false));

            if (businessResults.IsSuccess)
            {
                businessResults.Merge(CheckArtificialWeaningBatch(entity));
            }

            if (businessResults.IsSuccess)
            {
                businessResults.Merge(ServiceProviderHelper<IArtificialWeaningService>.Instance.UpdateArtificialWeaning(UserContext.Current.Specification.Id, CurrentNavigationContext.FarmId.GetValueOrDefault(), CurrentNavigationContext.ProductionUnitId.GetValueOrDefault(), entity));
            }

            if (businessResults.IsSuccess)
            {
                InstanceFor(BatchDataProvider.Description).UpdateStatisticsAsync(CurrentNavigationContext.ProductionUnitId.Value);
            }
            return businessResults;
        }

        /// <summary>
        /// Deletes entitities.
        /// </summary>
        /// <param name="entities">Entities.</param>
        protected override BusinessResult<IList<ArtificialWeaning>> Delete(IList<ArtificialWeaning> entities)
        {
            BusinessResult<IList<ArtificialWeaning>> businessResults = new BusinessResult<IList<ArtificialWeaning>>();
            // Only the ids of the given entities are sent to the service.
            businessResults.Merge(ServiceProviderHelper<IArtificialWeaningService>.Instance.DeleteArtificialWeanings(entities.Select(item => item.Id).ToList()));

            if (businessResults.IsSuccess)
            {
                InstanceFor(BatchDataProvider.Description).UpdateStatisticsAsync(CurrentNavigationContext.ProductionUnitId.Value);
            }
            return businessResults;
        }

        private BusinessResult CheckArtificialWeaningBatch(ArtificialWeaning artificialWeaning)
        {
            // Describes the row as a single declared artificial-weaning event, with its batch and
            // weaning date, for the batch provider to check.
            BatchBreedingEventParams batchBreedingEventParams = new BatchBreedingEventParams
            {
                Id = artificialWeaning.Id,
                Kind = BreedingEventKind.ArtificialWeaning,
                Nature = BreedingEventNature.Declared,
                BatchId = artificialWeaning.BatchId,
                WeaningDate = artificialWeaning.WeaningDate
            };
            List<BatchBreedingEventParams> batchBreedingEventParamsList = new List<BatchBreedingEventParams>
            {
                batchBreedingEventParams
            };

            BusinessResult<List<Guid>> batchesResult = InstanceFor(BatchDataProvider.Description).CheckBatches(UserContext.Current.Specification.Id, CurrentNavigationContext.ProductionUnitId.GetValueOrDefault(), batchBreedingEventParamsList);

            // Attaches any violations from the batch check to the BatchId property, so they show
            // on the batch field.
            return POBusinessResultHelper.MergeViolationsOnProperty<Guid?>(() => artificialWeaning.BatchId, batchesResult);
        }

        private void InitDataTotal()
        {
            // Registers named sums that the average properties read back through GetTotal.
            CurrentItems.DataTotal.AddSum("AdoptedNumberSum", InputArtificialWeaning.ArtificialWeaningView.AdoptedNumberProperty.Name);
            CurrentItems.DataTotal.AddSum("RemovedNumberSum", InputArtificialWeaning.ArtificialWeaningView.RemovedNumberProperty.Name);
            CurrentItems.DataTotal.AddSum("DeadNumberSum", InputArtificialWeaning.ArtificialWeaningView.DeadNumberProperty.Name);
            CurrentItems.DataTotal.AddSum("WeanedByNumberSum", InputArtificialWeaning.ArtificialWeaningView.WeanedByNumberProperty.Name);
            CurrentItems.DataTotal.AddSum("WeanedTotalWeightSum", InputArtificialWeaning.ArtificialWeaningView.WeanedTotalWeightProperty.Name);
            // This sum is keyed by the literal property name "TotalWeanedAge", not by a view
            // property descriptor.
            CurrentItems.DataTotal.AddSum("WeanedTotalAgeSum", "TotalWeanedAge");
        }

        /// <summary>
        /// Get the WeanedTotalWeightAverage property.
        /// </summary>
        [DependOn("CurrentItems.DataTotal.WeanedTotalWeightSum")]
        [DependOn("CurrentItems.Count")]
        public decimal WeanedTotalWeightAverage
        {
            get
            {
                // Averages only over rows that have a weight. For example, rows of 80, 60 and none
                // give 140 / 2 = 70. It returns zero when the list is empty, has no totals, or no
                // row is weighed.
                if (CurrentItems != null && CurrentItems.Count > 0 && CurrentItems.HasDataTotal)
                    return CurrentItems.Any(item => item.WeanedTotalWeight.HasValue) ?
                        CurrentItems.DataTotal.GetTotal("WeanedTotalWeightSum").GetValueOrDefault() / CurrentItems.Where(item => item.WeanedTotalWeight.HasValue).ToList().Count
                        : decimal.Zero;
                return decimal.Zero;
            }
        }

        /// <summary>
        /// Get the WeanedAverageWeightAverage property.
        /// </summary>
        [DependOn("CurrentItems.DataTotal.WeanedTotalWeightSum")]
        [DependOn("CurrentItems.DataTotal.WeanedByNumberSum")]
        public decimal WeanedAverageWeightAverage
        {
            get
            {
                // Gives the weight per weaned animal. For example, 780 total over 120 weaned gives
                // 6.5. A weaned sum of zero or less returns zero, which avoids dividing by zero.
                if (CurrentItems != null && CurrentItems.HasDataTotal)
                    if (CurrentItems.DataTotal.GetTotal("WeanedByNumberSum").GetValueOrDefault() > decimal.Zero)
                        return CurrentItems.DataTotal.GetTotal("WeanedTotalWeightSum").GetValueOrDefault() / CurrentItems.DataTotal.GetTotal("WeanedByNumberSum").Value;
                return decimal.Zero;
            }
        }

        /// <summary>
        /// Get the WeanedAverageAge property.
        /// </summary>
        [DependOn("CurrentItems.DataTotal.WeanedTotalAgeSum")]
        [DependOn("CurrentItems.DataTotal.WeanedByNumberSum")]
        public decimal WeanedAverageAge
        {
            get
            {
                // Same guard as WeanedAverageWeightAverage. For example, a summed age of 3360 over
                // 120 weaned gives 28.
                if (CurrentItems != null && CurrentItems.HasDataTotal)
                    if (CurrentItems.DataTotal.GetTotal("WeanedByNumberSum").GetValueOrDefault() > decimal.Zero)
                        return CurrentItems.DataTotal.GetTotal("WeanedTotalAgeSum").GetValueOrDefault() / CurrentItems.DataTotal.GetTotal("WeanedByNumberSum").Value;
                return decimal.Zero;
            }
        }
    }
}
