/*
 * Drives the covering input grid: it loads coverings for the current production unit and filter,
 * applies saved default values to new rows, checks sow, localization, batch and boar entries as
 * they are typed and again on save, and adds many rows at once from sow lookups. OnInitialized
 * wires the filter, row, property-change and notifier handlers, then loads the defaults. The
 * defaults dialog, the row default handler and the lookups all read InputDefaultValue, which
 * OnInitialized and OnNavigationContextChanged refresh from the service. Two module states
 * coordinate the handlers. _isOpenDefaultValueForm stops the notifier handlers from writing into
 * the current row while the defaults dialog is open. _changeRegisterNo stops the
 * localization-occupied prompt while SowIdProperty_Changed assigns a localization itself. Sow
 * records returned by load, save and lookups are added to CoveringSowDataProvider, which
 * EntityToText and the lookup sorting read back.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Lanlavik.ComponentModel;
using Lanlavik.Rights;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding.NavigationManagers;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.Windows;
using Lanlavik.ServiceModel;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Lookups;
using System.ComponentModel;
using Lanlavik.Porc.Core.Breeding.Inputs.Coverings.InputBreedingCovering;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Breeding.Boars;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Inputs.Entries;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Windows.Rights;
using Lanlavik.Porc.Core.Breeding.Results.SowInputDelays;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Windows.Host;
using Lanlavik.Porc.Core.Breeding.Filters;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Windows.Controls;
using Lanlavik.Porc.Core.Common.Localizations;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Coverings
{
    public partial class InputBreedingCoveringModule
    {
        /// <summary>
        /// The pre load state.
        /// </summary>
        public static readonly State PreLoadState = new State("PreLoad");
        /// <summary>
        /// The _change register no.
        /// </summary>
        private static State _changeRegisterNo = new State("ChangeRegisterNo");

        /// <summary>
        /// Registers the static property handlers.
        /// </summary>
        static InputBreedingCoveringModule()
        {
            // Each change of the context value resets the module's BreedingPreferenceContext to
            // BreedingPreferenceContext.DefaultContext through the instance setter. Notification
            // and the flip of BreedingPreferenceContextChanged therefore happen just as for a
            // direct assignment.
            _breedingPreferenceContextProperty.Changed += BreedingPreferenceContextProperty_Changed;
        }

        /// <summary>
        /// Subscribes the filter, row-default, preview-edit and property-change handlers, then
        /// loads the saved defaults for the current production unit and user. When that load
        /// succeeds, the defaults dialog opens at once so the values can be confirmed or adjusted.
        /// The UI notifier subscriptions at the end put entities announced as added into the
        /// current row.
        /// </summary>
        public override void OnInitialized() 
        {            
            base.OnInitialized(); 
            this.FilterModule.ClearFilters += new EventHandler<ClearFiltersEventArgs<FilterPeriod>>(FilterModule_ClearFilters); 
            this.FilterModule.ApplyFilters += new EventHandler<ApplyFiltersEventArgs<FilterPeriod>>(FilterModule_ApplyFilters); 
            
            BreedingCoveringView.BreedingCoveringViewInstance.SetDefaultValues +=new EventHandler<EntityInstancePropertySetDefaultValuesEventArgs<BreedingCovering,BreedingCoveringView>>(BreedingCoveringViewInstance_SetDefaultValues); 
            BreedingCoveringView.BreedingCoveringViewInstance.PreviewEdit += new EventHandler<EntityInstancePropertyBaseEventArgs<BreedingCovering,BreedingCoveringView>>(BreedingCoveringViewInstance_PreviewEdit); 

            BreedingCoveringView.SowIdProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<BreedingCovering, BreedingCoveringView, Guid>>(SowIdProperty_Changing);
            BreedingCoveringView.SowIdProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<BreedingCovering,BreedingCoveringView, Guid>>(SowIdProperty_Changed); 
            BreedingCoveringView.CoveringDateProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<BreedingCovering, BreedingCoveringView, DateTime?>>(CoveringDateProperty_Changing); 
            BreedingCoveringView.CoveringDateProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<BreedingCovering,BreedingCoveringView, DateTime?>>(CoveringDateProperty_Changed);
            BreedingCoveringView.LocalizationIdProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<BreedingCovering, BreedingCoveringView, Guid?>>(LocalizationIdProperty_Changing);

            // ProductionUnitId.Value throws when the navigation context has no production unit, so
            // initialization requires one to be selected.
            var data = ServiceProviderHelper<IBreedingCoveringService>.Instance.LoadDefaultValues(CurrentNavigationContext.ProductionUnitId.Value, CurrentNavigationContext.POContext.UserId);

            // Only on success are the defaults stored and the dialog shown. On failure,
            // CheckBusinessResult reports the error and InputDefaultValue keeps whatever it held
            // before.
            if (CheckBusinessResult(data))
            {
                this.InputDefaultValue = data.Value.Covering;
                this._sowsToCoverDefaultValue = data.Value.SowsToCover;
                // OpenDefaultValue saves the dialog's values on OK and adds a first row when the
                // grid is empty; its business result is reported here.
                CheckBusinessResult(OpenDefaultValue(this));
            }

            // Each notifier handler below ignores the notification while the defaults dialog is
            // open or when the grid has no current row.
            this.InstanceFor<UINotifier<UINotifierAddedEventArgs<Third>>>(UINotifierDescriptions.ThirdAddedUINotifierDescription).Notified += new EventHandler<UINotifierAddedEventArgs<Third>>(AddThird_Notified);
            this.InstanceFor<UINotifier<UINotifierAddedEventArgs<CoveringType>>>(UINotifierDescriptions.CoveringTypeAddedUINotifierDescription).Notified += new EventHandler<UINotifierAddedEventArgs<CoveringType>>(AddCoveringType_Notified);
            this.InstanceFor<UINotifier<UINotifierAddedEventArgs<BoarAI>>>(UINotifierDescriptions.BoarAIAddedUINotifierDescription).Notified += new EventHandler<UINotifierAddedEventArgs<BoarAI>>(AddBoarAI_Notified);
            this.InstanceFor<UINotifier<UINotifierAddedEventArgs<BreedingEntry>>>(UINotifierDescriptions.BreederAddedUINotifierDescription).Notified += new EventHandler<UINotifierAddedEventArgs<BreedingEntry>>(AddBreeder_Notified);
            this.InstanceFor<UINotifier<UINotifierAddedEventArgs<Remark>>>(UINotifierDescriptions.RemarkAddedUINotifierDescription).Notified += new EventHandler<UINotifierAddedEventArgs<Remark>>(AddRemark_Notified);
        }

        /// <summary>
        /// Before LocalizationId property changed
        /// </summary>
        private void LocalizationIdProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<BreedingCovering, BreedingCoveringView, Guid?> e)
        {
            // While SowIdProperty_Changed assigns a localization itself, _changeRegisterNo is
            // active and this whole occupancy check is skipped, so choosing a sow raises no
            // confirmation.
            if (!States.IsActive(_changeRegisterNo))
            {
                // Clearing the localization (a null proposed value) needs no check.
                if (e.ProposedValue != null)
                {
                    BusinessResult localizationBr = new BusinessResult();
                    string registerNo = string.Empty;
                    bool isMultiSow = false;
                    BusinessResult<List<ProductionUnitBreeder>> brProductionUnitBreeder = new BusinessResult<List<ProductionUnitBreeder>>();
                    var localization = this.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).LoadLocalization(e.ProposedValue.Value);
                    localizationBr.Merge(localization);
                    if (localization != null && localization.IsSuccess)
                    {
                        // Only single-place localizations are checked. A localization with any
                        // other PlaceNumber accepts the value without looking for occupants.
                        if (localization.Value.PlaceNumber == 1)
                        {
                            // Asks the service which breeders already hold this place. The result
                            // is merged into localizationBr, so a failure skips the checks below
                            // and is reported on the row at the end.
                            brProductionUnitBreeder = ServiceProviderHelper<ILocalizationService>.Instance.GetLocalizationUniquePlace(e.ProposedValue.Value);
                            localizationBr.Merge(brProductionUnitBreeder);
                            if (localizationBr.IsSuccess)
                            {
                                // Collects the editable rows in this grid that already point at
                                // the proposed localization and are being added or changed. Rows
                                // that are stored and unchanged are not part of this list.
                                List<BreedingCoveringView> localizationOccupiedCovering = (
                          from item in this.CurrentItems
                          where !item.IsReadOnly
                              && !item.LocalizationId.IsNullOrEmpty()
                              && GuidHelper.IsEqual(item.LocalizationId, e.ProposedValue.Value)
                              && (item.IsAdding || item.IsAdded || item.IsModified || item.IsModifying)
                          select item).ToList();
                                if (!localizationOccupiedCovering.IsNullOrEmpty())
                                {
                                    // The first grid occupant's register number is used for the
                                    // message and takes precedence over any occupant returned by
                                    // the service.
                                    registerNo = localizationOccupiedCovering[0].Sow.RegisterNo;
                                }
                                if (brProductionUnitBreeder.IsSuccess &&
                                    !brProductionUnitBreeder.Value.IsNullOrEmpty())
                                {
                                    // The place counts as held by another sow when the service
                                    // lists any breeder other than this row's sow, or more than
                                    // one breeder. Example: if the service returns only this row's
                                    // sow 123, isMultiSow stays false. If it returns sow 456 while
                                    // the row is for 123, isMultiSow becomes true, and 456's
                                    // register number is shown when no grid row claimed the place.
                                    if (brProductionUnitBreeder.Value.Exists(item => !item.Id.IsEqual(e.EntityView.SowId)) || brProductionUnitBreeder.Value.Count > 1)
                                    {
                                        isMultiSow = true;
                                        if (registerNo.IsNullOrEmpty())
                                        {
                                            registerNo = brProductionUnitBreeder.Value[0].RegisterNo;
                                        }
                                    }
                                }
                                // An empty registerNo means no other occupant was found, so the
                                // value is accepted without a prompt.
                                if (!registerNo.IsNullOrEmpty())
                                {
                                    // On OK the row takes the place: other grid rows lose it, and
                                    // SetFreeSowsLocalization is called for the place when
                                    // isMultiSow is set. On Cancel, a LocalizationOccupied error
                                    // naming the occupant is added to the Changing event's
                                    // business result instead.
                                    if (DialogBox.Confirm(ApplicationResources.Instance.GetString("Core.Common.Localizations.Messages.ConfirmLocalizationOccupied", LocalizationFullPathCode(e.ProposedValue.Value), registerNo)) == System.Windows.MessageBoxResult.OK)
                                    {
                                        if (localizationOccupiedCovering != null && localizationOccupiedCovering.Any())
                                        {
                                            foreach (BreedingCoveringView covering in localizationOccupiedCovering)
                                            {
                                                // SetValueWithoutEdit clears the other rows'
                                                // localization without opening an edit on them.
                                                covering.SetValueWithoutEdit(BreedingCoveringView.LocalizationIdProperty, null);
                                            }
                                        }

                                        if (isMultiSow)
                                        {
                                            // The service result joins localizationBr and is
                                            // reported on the row below together with the earlier
                                            // loads.
                                            BusinessResult resComplemt = ServiceProviderHelper<IBreederService>.Instance.SetFreeSowsLocalization(e.ProposedValue.Value);
                                            localizationBr.Merge(resComplemt);
                                        }
                                    }
                                    else
                                    {
                                        e.BusinessResult.AddError(BusinessErrorKindsCore.Localization.LocalizationOccupied, "Core.Common.Localizations.Messages.LocalizationOccupied", registerNo);
                                    }
                                }
                            }
                            // Reports every failure collected for a single-place localization on
                            // the row view, whether or not the prompt was shown.
                            e.EntityView.CheckBusinessResult(localizationBr);
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Returns the localization's full path code for the confirmation message. When the path
        /// can't be loaded, it reports the failure and returns null.
        /// </summary>
        private string LocalizationFullPathCode(Guid localizationId)
        {
            var brLocalizationLoad = this.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).GetFullPathCode(localizationId);
            CheckBusinessResult(brLocalizationLoad);
            return brLocalizationLoad.IsSuccess ? brLocalizationLoad.Value : null;
        }

        /// <summary>
        /// Ouvre le formulaire de gestion des valeurs par dfaut
        /// </summary>
        private static BusinessResult OpenDefaultValue(InputBreedingCoveringModule module)
        {
            // Shows the defaults form modally; the form receives the module, and the value saved
            // on OK is module.InputDefaultValue for the current production unit and user.
            BusinessResult br = new BusinessResult();
            DialogResult res = DialogResult.Cancel;
            using (InputDefaultValueBreedingCoveringForm form = new InputDefaultValueBreedingCoveringForm(module))
            {
                // _isOpenDefaultValueForm is active while the dialog is up, so the notifier
                // handlers leave the grid's current row alone. The finally block removes the state
                // even if ShowDialog throws.
                module.States.Include(_isOpenDefaultValueForm);
                try
                {
                    res = form.ShowDialog();
                }
                finally
                {
                    module.States.Exclude(_isOpenDefaultValueForm);
                }
            }
            // Any result other than OK skips the save, so nothing reaches the service.
            if (res == DialogResult.OK)
            {
                br.Merge(ServiceProviderHelper<IBreedingCoveringService>.Instance.SaveDefaultValue(module.CurrentNavigationContext.ProductionUnitId.Value, module.CurrentNavigationContext.POContext.UserId, module.InputDefaultValue));
            }
            // CancelExecutedDefault runs whatever the dialog result. Afterwards, an empty grid
            // gets a new row through AddDispatched.
            module.Manager.CancelExecutedDefault(module);
            if (module.CurrentItems.Count == 0)
            {
                module.CurrentItems.AddDispatched();
            }
            // Only the save's result is returned. An empty result means either the dialog was not
            // confirmed or the save succeeded.
            return br;
        }

        private void CoveringDateProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<BreedingCovering, BreedingCoveringView, DateTime?> e)
        {
            // Skipped when the change already carries an error.
            if (e.BusinessResult.IsSuccess)
            {
                // Asks BatchHelper for the batch that matches the proposed covering date, the
                // row's current batch and the batch preferences. Only the business result is used
                // here, so a date for which the helper reports errors is flagged on the row while
                // the change is still pending.
                e.EntityView.CheckBusinessResult(BatchHelper.GetDefaultBatch(this, UserContext.Current.Specification.Id, CurrentNavigationContext.ProductionUnitId.Value, e.ProposedValue, null, null, BreedingEventKind.CoveringSow, BreedingEventNature.CoveringService, e.EntityView.BatchId, null
                            , PreferenceBatchesManagement.BatchesManagementMode, PreferenceAverageValue, ClientContext.Current.InstalledLicence.Country));
            }
        }

        private void CoveringDateProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<BreedingCovering, BreedingCoveringView, DateTime?> e)
        {
            // Once the date is stored, the same lookup is repeated with the current value, and the
            // batch it returns replaces the row's BatchId. On failure the row keeps its previous
            // batch.
            var response = BatchHelper.GetDefaultBatch(this, UserContext.Current.Specification.Id, CurrentNavigationContext.ProductionUnitId.Value, e.CurrentValue, null, null, BreedingEventKind.CoveringSow, BreedingEventNature.CoveringService, e.EntityView.BatchId, null
                           , PreferenceBatchesManagement.BatchesManagementMode, PreferenceAverageValue, ClientContext.Current.InstalledLicence.Country);
            if (response.IsSuccess)
            {
                e.EntityView.BatchId = response.Value;
            }
        }

        private void BreedingCoveringViewInstance_PreviewEdit(object sender, EntityInstancePropertyBaseEventArgs<BreedingCovering, BreedingCoveringView> e)
        {
            // Rows being added or already added skip the check; only stored rows are compared with
            // the pending new rows.
            if (!e.EntityView.IsAdding && !e.EntityView.IsAdded)
            {
                // Gathers the entities of new rows in the grid, and CheckUnicityCovering compares
                // this row's id and sow against them. A stored covering can't be opened for
                // editing while the rule reports a conflict with a pending new covering.
                List<BreedingCovering> coverings = (from entity in CurrentItems where entity.IsAdded || entity.IsAdding select entity).Select(view => view.UpdatingEntity).ToList();
                BusinessResult brUnicity = BreedingCoveringRule.CheckUnicityCovering(e.EntityView.UpdatingEntity.Id, e.EntityView.SowId, coverings);
                if (!brUnicity.IsSuccess)
                {
                    DialogBox.ShowInformation(brUnicity.GetAllViolationMessages());
                    // Setting Handled after the violations are shown is how this handler blocks
                    // the edit.
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// The breeding preference context.
        /// </summary>
        private static readonly UIContextValueProperty<ListOfEntities<BreedingCovering>, InputBreedingCoveringModule, BreedingPreferenceContext> _breedingPreferenceContextProperty =
          new UIContextValueProperty<ListOfEntities<BreedingCovering>, InputBreedingCoveringModule, BreedingPreferenceContext>("BreedingPreferenceContext");
        /// <summary>
        /// The breeding preference context.
        /// </summary>
        public BreedingPreferenceContext BreedingPreferenceContext
        {
            get { return GetValue<BreedingPreferenceContext>(_breedingPreferenceContextProperty); }
            set
            {
                // SetValue stores the context and RaisePropertyChanged notifies bindings. Flipping
                // BreedingPreferenceContextChanged gives that flag a new value on every
                // assignment, even when the same context is set again, so the properties marked
                // DependOn("BreedingPreferenceContextChanged") are re-evaluated.
                SetValue(_breedingPreferenceContextProperty, value);
                this.RaisePropertyChanged("BreedingPreferenceContext");
                BreedingPreferenceContextChanged = !BreedingPreferenceContextChanged;
            }
        }

        /// <summary>
        /// Breeding preference context property changed handler.
        /// </summary>
        /// <param name="sender">The source of the changed property pattern.</param>
        /// <param name="e">The updatable property changed event args.</param>
        private static void BreedingPreferenceContextProperty_Changed(
            object sender,
            UpdatablePropertyChangedEventArgs<ListOfEntities<BreedingCovering>, InputBreedingCoveringModule, BreedingPreferenceContext> e)
        {
            e.EntityView.BreedingPreferenceContext = BreedingPreferenceContext.DefaultContext;

        }

        /// <summary>
        /// Gets the preference input production unit of a bow.
        /// </summary>
        [DependOn("ProductionUnitChanged")]
        [DependOn("BreedingPreferenceContextChanged")]
        public PreferenceInputProductionUnit PreferenceInputProductionUnit
        {
            // This property and the two below read their preference from the current context for
            // the current production unit; ProductionUnitId.Value requires a selected production
            // unit.
            get { return BreedingPreferenceContext.GetPreferenceInputProductionUnit(CurrentNavigationContext.ProductionUnitId.Value); }
        }


        /// <summary>
        /// Gets the preference batches management of a bow.
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public PreferenceBatchesManagement PreferenceBatchesManagement
        {
            get { return BreedingPreferenceContext.GetPreferenceBatchesManagement(CurrentNavigationContext.ProductionUnitId.Value); }
        }

        /// <summary>
        /// Gets the preference average value of a bow.
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public PreferenceAverageValue PreferenceAverageValue
        {
            get { return BreedingPreferenceContext.GetPreferenceAverageValue(CurrentNavigationContext.ProductionUnitId.Value); }
        }

        /// <summary>
        /// The breeding preference context changed.
        /// </summary>
        public bool BreedingPreferenceContextChanged
        {
            // The flag's value has no meaning of its own; only its changes matter, as the trigger
            // for the dependent properties.
            get { return GetValue<bool>(BreedingPreferenceContextChangedProperty); }
            set { SetValue(BreedingPreferenceContextChangedProperty, value); }
        }

        /// <summary>
        /// The breeding preference context changed property.
        /// </summary>
        public static readonly ViewValueProperty<InputBreedingCoveringModule, bool> BreedingPreferenceContextChangedProperty =
            new ViewValueProperty<InputBreedingCoveringModule, bool>("BreedingPreferenceContextChanged");

        private void FilterModule_ApplyFilters(object sender, ApplyFiltersEventArgs<FilterPeriod> e)
        {
            // The list is reloaded only when the manager's SaveExecutedDefault returns true for
            // the filter module that raised the event.
            if (Manager.SaveExecutedDefault(sender))
            {
                Manager.LoadExecutedDefault(this);
            }
        }

        private void FilterModule_ClearFilters(object sender, ClearFiltersEventArgs<FilterPeriod> e)
        {
            if (Manager.SaveExecutedDefault(sender))
            {
                // Clearing the filters empties the grid locally by loading an empty list, without
                // calling the service.
                List<BreedingCovering> entities = new List<BreedingCovering>();
                this.CurrentEntities.LoadFrom(entities);
            }
        }

        public FilterPeriodModule FilterModule
        {
            get
            {
                // Resolved through InstanceFor on every access rather than held in a field.
                return this.InstanceFor<FilterPeriodModule>(FilterPeriodModule.Description);
            }
        }

        protected override void OnNavigationContextChanged()
        {
            // Clears the filters before the defaults are reloaded for the new navigation context.
            FilterModule.ClearFiltersCommand.Execute(null);
            
            // Reloads the defaults for the new production unit. Unlike OnInitialized, this does
            // not show the defaults dialog, and a failed load leaves the previous defaults in
            // place.
            var data = ServiceProviderHelper<IBreedingCoveringService>.Instance.LoadDefaultValues(CurrentNavigationContext.ProductionUnitId.Value, CurrentNavigationContext.POContext.UserId);
            if (CheckBusinessResult(data))
            {
                this.InputDefaultValue = data.Value.Covering;
                this._sowsToCoverDefaultValue = data.Value.SowsToCover;
            }

        }


        /// <summary>
        /// Gets the batch right type.
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public RightType BatchRightType
        {
            // The batch column is visible for any batch management mode other than None;
            // VisibilityToRightType maps the boolean to a right.
            get { return (PreferenceBatchesManagement.BatchesManagementMode != BatchesManagementMode.None).VisibilityToRightType(); }
        }

        /// <summary>
        /// Gets the localization right type.
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        [DependOn("CurrentItems.CurrentPosition")]
        public RightType LocalizationRightType
        {
            get
            {
                // With no current row, or on a new row, only the input preference decides. On a
                // stored row, the localization also stays visible when the row already has one, so
                // a value entered while the preference was on can still be seen.
                if (CurrentItems.CurrentItem == null || CurrentItems.CurrentItem.IsAdded || CurrentItems.CurrentItem.IsAdding)
                {
                    return PreferenceInputProductionUnit.IsInputLocalization.VisibilityToRightType();
                }
                else
                {
                    return (PreferenceInputProductionUnit.IsInputLocalization ||
                            CurrentItems.CurrentItem.LocalizationId != null).VisibilityToRightType();
                }
            }
        }

        /// <summary>
        /// Gets the event operator and localization right type.
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        [DependOn("CurrentItems.CurrentPosition")]
        public RightType EventOperatorLocalizationRightType
        {
            get
            {
                // Same pattern as LocalizationRightType, but the shared operator and localization
                // area is visible when either the event operator or the localization is entered by
                // preference.
                if (CurrentItems.CurrentItem == null || CurrentItems.CurrentItem.IsAdded || CurrentItems.CurrentItem.IsAdding)
                {
                    return (PreferenceInputProductionUnit.IsInputEventOperator ||
                        PreferenceInputProductionUnit.IsInputLocalization).VisibilityToRightType();
                }
                else
                {
                    return (PreferenceInputProductionUnit.IsInputEventOperator ||
                        PreferenceInputProductionUnit.IsInputLocalization || CurrentItems.CurrentItem.LocalizationId != null).VisibilityToRightType();
                }
            }
        }

        /// <summary>
        /// Gets the boar breed right type.
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        [DependOn("CurrentItems.CurrentItem.BoarId1")]
        [DependOn("CurrentItems.CurrentItem.BoarId2")]
        [DependOn("CurrentItems.CurrentItem.BoarId3")]
        [DependOn("CurrentItems.CurrentItem.BoarId4")]
        [DependOn("CurrentItems.CurrentPosition")]
        public RightType BoarBreedRightType
        {
            get
            {
                // The breed is Enabled when the preference doesn't enter it. When IsInputBreed is
                // set, the breed is ReadOnly, and it becomes ToolTip once any of the four boar
                // slots is filled. Example: IsInputBreed true with only BoarId2 set gives ToolTip;
                // IsInputBreed true with all four empty gives ReadOnly.
                RightType breedingBoarRight = RightType.Enabled;

                if (PreferenceInputProductionUnit.IsInputBreed)
                {
                    breedingBoarRight = RightType.ReadOnly;
                    if ((CurrentItems.CurrentItem!=null)
                        &&
                        (CurrentItems.CurrentItem.BoarId1.HasValue || CurrentItems.CurrentItem.BoarId2.HasValue
                        || CurrentItems.CurrentItem.BoarId3.HasValue || CurrentItems.CurrentItem.BoarId4.HasValue))
                    {
                        breedingBoarRight = RightType.ToolTip;
                    }
                }

                return breedingBoarRight;
            }
        }

        /// <summary>
        /// Gets whether the boar breed tool tip is enabled.
        /// </summary>
        /// <remarks>
        /// Gestion de la bulle d'aide du verrat dans un cas de restriction du livres de verrat.
        /// </remarks>
        [DependOn("BoarBreedRightType")]
        public bool BoarBreedToolTipEnabled
        {
            // True only in the ToolTip case of BoarBreedRightType, which shows the boar's tool tip
            // when the breed comes from the filled boar slots.
            get { return (BoarBreedRightType == RightType.ToolTip); }
        }

        /// <summary>
        /// Before SowId property changed
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The Changed event arg.</param>
        private void SowIdProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<BreedingCovering, BreedingCoveringView, Guid> e)
        {
            // An empty proposed sow is not checked.
            if (!GuidHelper.IsNullOrEmpty(e.ProposedValue))
            {
                // Unlike PreviewEdit, this gathers every row that is being added, added, being
                // modified or modified. CheckUnicityCovering then tests the proposed sow against
                // them, so a sow conflicting with another pending row is rejected before it is
                // stored.
                List<BreedingCovering> coverings = (from entity in CurrentItems where entity.IsAdding || entity.IsAdded || entity.IsModifying || entity.IsModified select entity).Select(view => view.UpdatingEntity).ToList();
                e.EntityView.CheckBusinessResult(BreedingCoveringRule.CheckUnicityCovering(e.EntityView.UpdatingEntity.Id, e.ProposedValue, coverings));
            }
        }

        /// <summary>
        /// After SowId property changed
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The Changed event arg.</param>
        private void SowIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<BreedingCovering, BreedingCoveringView, Guid> e)
        {
            // Runs only when a sow was actually set; clearing the sow leaves the groups and the
            // localization untouched.
            if (!GuidHelper.IsNullOrEmpty(e.CurrentValue))
            {
                // Group membership is rebuilt from scratch: the defaults' groups win when there
                // are any, otherwise the selected sow's current groups are copied. Example: if the
                // defaults hold group G1 and the sow belongs to G2, the row gets only G1.
                e.EntityView.SowsGroupIds.Clear();
                if (InputDefaultValue.SowsGroupIds.Any())
                {
                    foreach (Guid sowGroupId in InputDefaultValue.SowsGroupIds)
                    {
                        e.EntityView.SowsGroupIds.Add(sowGroupId);
                    }
                }
                else if (e.EntityView.Sow.SowsGroupIds.Any())
                {
                    foreach (Guid sowGroupId in e.EntityView.Sow.SowsGroupIds)
                    {
                        e.EntityView.SowsGroupIds.Add(sowGroupId);
                    }
                }
                // While _changeRegisterNo is active, LocalizationIdProperty_Changing skips its
                // occupancy prompt, so the localization set below is applied without confirmation.
                // The state is excluded again right after the assignment.
                States.Include(_changeRegisterNo);

                // The localization is cleared first, so the previous sow's place doesn't carry
                // over unless a rule below sets it again. The default localization is used first;
                // otherwise the sow's own place is used when LocalizationRule accepts its
                // sub-stage for a covering event.
                e.EntityView.LocalizationId = null;
                if (!GuidHelper.IsNullOrEmpty(InputDefaultValue.LocalizationId))
                {
                    e.EntityView.LocalizationId = InputDefaultValue.LocalizationId;
                }
                else if (!GuidHelper.IsNullOrEmpty(e.EntityView.Sow.LocalizationId))
                {
                    var brLocalization = this.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).LoadLocalization(e.EntityView.Sow.LocalizationId.Value);
                    // CheckBusinessResult reports a failed load on the row and yields false, in
                    // which case the row's localization stays null.
                    if (e.EntityView.CheckBusinessResult(brLocalization) && LocalizationRule.IsCompatibleBreedingSubStageTypeWithEvent(BreedingEventKind.CoveringSow, brLocalization.Value.SubStageType))
                    {
                        e.EntityView.LocalizationId = e.EntityView.Sow.LocalizationId;
                    }
                }
                States.Exclude(_changeRegisterNo);
            }
        }
        /// <summary>
        /// Gets the input default value.
        /// </summary>
        public DefaultValueBreedingCovering InputDefaultValue { get; set; }

        #region Methodes privees

        /// <summary>
        /// Initialise les valeurs par defaut de la saillie.
        /// </summary>
        /// <param name="module">Module local.</param>
        /// <param name="covering">Saillie a traiter.</param>
        private static void InitDefaultValues(InputBreedingCoveringModule module, BreedingCovering covering)
        {
            // Copies the defaults onto a new covering. Most nullable defaults are applied only
            // when they have a value, so otherwise the entity keeps its own value. The four boar
            // slots are copied unconditionally, so an empty default slot sets that slot to null.
            if (module.InputDefaultValue.CoveringDate.HasValue)
            {
                covering.CoveringDate = module.InputDefaultValue.CoveringDate.Value;
            }
            if (module.InputDefaultValue.DayMoment.HasValue)
            {
                covering.DayMoment = module.InputDefaultValue.DayMoment.Value;
            }
            if (module.InputDefaultValue.CoveringTypeId.HasValue)
            {
                covering.CoveringTypeId = module.InputDefaultValue.CoveringTypeId.Value;
            }
            if (module.InputDefaultValue.BatchId.HasValue)
            {
                covering.BatchId = module.InputDefaultValue.BatchId.Value;
            }
            covering.BoarId1 = module.InputDefaultValue.BoarId1;
            covering.BoarId2 = module.InputDefaultValue.BoarId2;
            covering.BoarId3 = module.InputDefaultValue.BoarId3;
            covering.BoarId4 = module.InputDefaultValue.BoarId4;
            if (module.InputDefaultValue.BoarBreedId.HasValue)
            {
                covering.BoarBreedId = module.InputDefaultValue.BoarBreedId.Value;
            }
            if (module.InputDefaultValue.ThirdId.HasValue)
            {
                covering.ThirdId = module.InputDefaultValue.ThirdId;
            }
            // The default groups are appended to the covering's existing SowsGroupIds rather than
            // replacing them.
            if (module.InputDefaultValue.SowsGroupIds.Any())
            {
                covering.SowsGroupIds.AddRange(module.InputDefaultValue.SowsGroupIds);
            }
            if (module.InputDefaultValue.LocalizationId.HasValue)
            {
                covering.LocalizationId = module.InputDefaultValue.LocalizationId;
            }
        }

        #endregion

        private void BreedingCoveringViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<BreedingCovering, BreedingCoveringView> e)
        {
            // New grid rows get the defaults first, then a fresh covering RemarkValues completed
            // with the previewed remark definitions. When that load fails, the remarks are not
            // completed and the error is reported.
            InitDefaultValues(this,e.NewEntity);

            e.NewEntity.RemarkValues = new RemarkValues() { ConceptKind = RemarkConceptKind.Covering, SubConceptKind = RemarkSubConceptKind.Covering };
            var resLoadStates = ((IObjectProvider)e.EntityView.Module).InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description)
                .LoadRemarkValuesPreviewed(RemarkConceptKind.Covering, RemarkSubConceptKind.Covering);
            if (CheckBusinessResult(resLoadStates))
            {
                RemarkValuesView.CompleteRemarkValues(e.NewEntity.RemarkValues, resLoadStates.Value);
            }
        }

        private void AddCoveringType_Notified(object sender, UINotifierAddedEventArgs<CoveringType> e)
        {
            // BeginEdit opens the current row for editing before the new covering type's id is
            // assigned.
            if (!States.IsActive(_isOpenDefaultValueForm) && CurrentItems.CurrentItem != null)
            {
                CurrentItems.CurrentItem.BeginEdit();
                CurrentItems.CurrentItem.CoveringTypeId = e.Value.Id;
            }
        }

        private void AddThird_Notified(object sender, UINotifierAddedEventArgs<Third> e)
        {
            // Only thirds of type PigBreeder or PigSupplier go into the row; other third types are
            // ignored.
            if (!States.IsActive(_isOpenDefaultValueForm) && CurrentItems.CurrentItem != null
                && (e.Value.ThirdType == ThirdType.PigBreeder || e.Value.ThirdType == ThirdType.PigSupplier))
            {
                CurrentItems.CurrentItem.BeginEdit();
                CurrentItems.CurrentItem.ThirdId = e.Value.Id;
            }
        }

        private void AddBoarAI_Notified(object sender, UINotifierAddedEventArgs<BoarAI> e)
        {
            // PropertyCaller names the boar property that requested the new boar, and only that
            // slot receives the id. A caller matching none of the four slots leaves the row in
            // edit with no value changed.
            if (!States.IsActive(_isOpenDefaultValueForm) && e.PropertyCaller != null && (CurrentItems.CurrentItem != null))
            {
                CurrentItems.CurrentItem.BeginEdit();
                if (e.PropertyCaller == BreedingCoveringView.BoarId1Property)
                {
                    CurrentItems.CurrentItem.BoarId1 = e.Value.Id;
                }
                if (e.PropertyCaller == BreedingCoveringView.BoarId2Property)
                {
                    CurrentItems.CurrentItem.BoarId2 = e.Value.Id;
                }
                if (e.PropertyCaller == BreedingCoveringView.BoarId3Property)
                {
                    CurrentItems.CurrentItem.BoarId3 = e.Value.Id;
                }
                if (e.PropertyCaller == BreedingCoveringView.BoarId4Property)
                {
                    CurrentItems.CurrentItem.BoarId4 = e.Value.Id;
                }
            }
        }

        private void AddBreeder_Notified(object sender, UINotifierAddedEventArgs<BreedingEntry> e)
        {
            if (!States.IsActive(_isOpenDefaultValueForm) && e.PropertyCaller != null && CurrentItems.CurrentItem != null)
            {
                // Only male breeders are used as boars. The converted entry is first added to the
                // boar-farm lookup cache, and then the slot named by PropertyCaller receives the
                // breeder's id.
                if (e.Value.Breeder.Sex == Sex.Male)
                {
                    this.InstanceFor<BoarFarmLookupDataProvider>(BoarFarmLookupDataProvider.Description).AddToCache(BreedingEntryRule.ConvertEntryToBoarFarmLookup(e.Value));
                    CurrentItems.CurrentItem.BeginEdit();
                    if (e.PropertyCaller == BreedingCoveringView.BoarId1Property)
                    {
                        CurrentItems.CurrentItem.BoarId1 = e.Value.Breeder.Id;
                    }
                    if (e.PropertyCaller == BreedingCoveringView.BoarId2Property)
                    {
                        CurrentItems.CurrentItem.BoarId2 = e.Value.Breeder.Id;
                    }
                    if (e.PropertyCaller == BreedingCoveringView.BoarId3Property)
                    {
                        CurrentItems.CurrentItem.BoarId3 = e.Value.Breeder.Id;
                    }
                    if (e.PropertyCaller == BreedingCoveringView.BoarId4Property)
                    {
                        CurrentItems.CurrentItem.BoarId4 = e.Value.Breeder.Id;
                    }
                }
            }
        }


        private void AddRemark_Notified(object sender, UINotifierAddedEventArgs<Remark> e)
        {
            if (!States.IsActive(_isOpenDefaultValueForm) && e.PropertyCaller != null && CurrentItems.CurrentItem != null)
            {
                // The remark goes into the remark value currently selected inside the row's
                // RemarkValues list, with the remark's kind copied alongside its id.
                CurrentItems.CurrentItem.RemarkValues.Values.CurrentItem.BeginEdit();
                CurrentItems.CurrentItem.RemarkValues.Values.CurrentItem.RemarkId = e.Value.Id;
                CurrentItems.CurrentItem.RemarkValues.Values.CurrentItem.ValueKind = e.Value.Kind;
            }
        }

        /// <summary>
        /// Charge les donnes
        /// </summary>
        /// <returns>messages du service</returns>
        protected override BusinessResult<IList<BreedingCovering>> Load()
        {
            // Shows the wait indicator before the service call.
            Wait.ShowWaitStatus();

            BusinessResult<IList<BreedingCovering>> data = new BusinessResult<IList<BreedingCovering>>();


            // With no start date, no end date and no batch in the filter, the service isn't called
            // and an empty list is returned as a success.
            if ((!this.FilterModule.CurrentItem.DateFrom.HasValue) && (!this.FilterModule.CurrentItem.DateTo.HasValue) && this.FilterModule.CurrentItem.BatchId.IsNullOrEmpty())
            {
                data.Value = new List<BreedingCovering>();
            }
            else
            {
                // One service call returns both the coverings and the sows they refer to. The sows
                // are added per production unit to CoveringSowDataProvider so that later reads
                // such as EntityToText find them.
                BusinessResult<BreedingCoveringLoaded> br = ServiceProviderHelper<IBreedingCoveringService>.Instance.LoadBreedingCoverings(CurrentNavigationContext.ProductionUnitId.Value, this.FilterModule.CurrentEntity);
                data.Merge(br);
                if (data.IsSuccess)
                {
                    data.Value = br.Value.Coverings;
                    foreach (CoveringSow sow in br.Value.Sows)
                    {
                        this.InstanceFor<CoveringSowDataProvider>(CoveringSowDataProvider.Description).AddToCache(CurrentNavigationContext.ProductionUnitId.Value, sow);
                    }
                    // The previewed remark definitions are loaded once and used to complete every
                    // loaded covering's RemarkValues. If that load fails, data is marked failed
                    // even though data.Value already holds the coverings.
                    var resLoadStates = this.InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description)
                    .LoadRemarkValuesPreviewed(RemarkConceptKind.Covering, RemarkSubConceptKind.Covering);
                    data.Merge(resLoadStates);
                    if (data.IsSuccess)
                    {
                        foreach (BreedingCovering entity in data.Value)
                        {
                            RemarkValuesView.CompleteRemarkValues(entity.RemarkValues, resLoadStates.Value);
                        }
                    }
                }
            }
            return data;
        }

        /// <summary>
        /// Save handler.
        /// </summary>
        /// <param name="addedEntities">List of added entities (empty if no entity added).</param>
        /// <param name="updatedEntities">List of updated entities (empty if no entity updated).</param>
        /// <param name="deletedEntities">List of deleted entities (empty if no entity deleted).</param>
        /// <returns>Save business result.</returns>
        protected override BusinessResult<IList<BreedingCovering>> Save(IList<BreedingCovering> addedEntities, IList<BreedingCovering> updatedEntities, IList<BreedingCovering> deletedEntities)
        {
            // Checks the added and modified rows on the client and calls the save service only if
            // every check passed. The returned value is set only when the service reports
            // deletions it couldn't perform.
            BusinessResult<IList<BreedingCovering>> br = new BusinessResult<IList<BreedingCovering>>();
            // The limits come from the default preference context, not from the module's
            // BreedingPreferenceContext.
            PreferenceLimit preferenceLimit = BreedingPreferenceContext.DefaultContext.PreferenceLimit;
            // Collects the distinct boar ids from all four slots of the checked rows. After a
            // successful save, the list is passed to UpdateIsUseStatistics.
            List<Guid> sowWithBoarList = new List<Guid>();
            // Walks CurrentItems rather than the added and updated lists passed in, and checks
            // only rows flagged IsAdded or IsModified.
            foreach (BreedingCoveringView breedingCoveringView in CurrentItems)
            {
                if (breedingCoveringView.IsAdded || breedingCoveringView.IsModified)
                {
                    // CheckCovering receives the row's parity, sow and limits, plus whether the
                    // row is new. Parity.Value requires the row to have a parity.
                    BusinessResult resolution = BreedingCoveringRule.CheckCovering(breedingCoveringView.UpdatingEntity, breedingCoveringView.Parity.Value, breedingCoveringView.Sow, preferenceLimit, breedingCoveringView.IsAdding || breedingCoveringView.IsAdded);
                    br.Merge(resolution);

                    if (breedingCoveringView.BoarId1.HasValue || breedingCoveringView.BoarId2.HasValue || breedingCoveringView.BoarId3.HasValue || breedingCoveringView.BoarId4.HasValue)
                    {
                        // The covering type's boar origin is loaded once per row and passed to
                        // every boar check; it stays null when the row has no covering type.
                        CoveringTypeBoarOrigin? boarOriginSimu = null;
                        if (breedingCoveringView.CoveringTypeId.HasValue)
                        {
                            boarOriginSimu = this.InstanceFor<CoveringTypeDataProvider>(CoveringTypeDataProvider.Description).LoadCoveringType(breedingCoveringView.CoveringTypeId.Value).Value.BoarOrigin;
                        }
                        // Each filled slot adds its boar id to the list once, loads the boar, and
                        // runs CheckBoar against the covering date and origin.
                        // MergeViolationsOnProperty ties the boar's violations to that slot's
                        // property. Because br accumulates across all rows, boar checks are
                        // skipped once any error has been merged.
                        if (breedingCoveringView.BoarId1.HasValue)
                        {
                            if (!sowWithBoarList.Contains(breedingCoveringView.BoarId1.Value))
                            {
                                sowWithBoarList.Add(breedingCoveringView.BoarId1.Value);
                            }

                            var boarResult = this.InstanceFor<BoarLookupDataProvider>(BoarLookupDataProvider.Description).LoadBoar(CurrentNavigationContext.ProductionUnitId.Value, breedingCoveringView.BoarId1.Value);
                            br.Merge(boarResult);
                            if (br.IsSuccess)
                            {
                                BoarLookup boar = boarResult.Value;
                                BusinessResult brBoar = BreedingCoveringRule.CheckBoar(breedingCoveringView.CoveringDate, boarOriginSimu, boar, preferenceLimit);
                                br.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => breedingCoveringView.BoarId1, brBoar));
                            }
                        }
                        // Slots 2 to 4 repeat the same steps, each reporting on its own boar
                        // property.
                        if (breedingCoveringView.BoarId2.HasValue)
                        {
                            if (!sowWithBoarList.Contains(breedingCoveringView.BoarId2.Value))
                            {
                                sowWithBoarList.Add(breedingCoveringView.BoarId2.Value);
                            }

                         var boarResult =  this.InstanceFor<BoarLookupDataProvider>(BoarLookupDataProvider.Description).LoadBoar(CurrentNavigationContext.ProductionUnitId.Value, breedingCoveringView.BoarId2.Value);
                            br.Merge(boarResult);
                            if (br.IsSuccess)
                            {
                                BoarLookup boar = boarResult.Value;
                                BusinessResult brBoar = BreedingCoveringRule.CheckBoar(breedingCoveringView.CoveringDate, boarOriginSimu, boar, preferenceLimit);
                                br.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => breedingCoveringView.BoarId2, brBoar));
                            }

                        }
                        if (breedingCoveringView.BoarId3.HasValue)
                        {
                            if (!sowWithBoarList.Contains(breedingCoveringView.BoarId3.Value))
                            {
                                sowWithBoarList.Add(breedingCoveringView.BoarId3.Value);
                            }

                            var boarResult = this.InstanceFor<BoarLookupDataProvider>(BoarLookupDataProvider.Description).LoadBoar(CurrentNavigationContext.ProductionUnitId.Value, breedingCoveringView.BoarId3.Value);
                            br.Merge(boarResult);
                            if (br.IsSuccess)
                            {
                                BoarLookup boar = boarResult.Value;
                                BusinessResult brBoar = BreedingCoveringRule.CheckBoar(breedingCoveringView.CoveringDate, boarOriginSimu, boar, preferenceLimit);
                                br.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => breedingCoveringView.BoarId3, brBoar));
                            }
                        }
                        if (breedingCoveringView.BoarId4.HasValue)
                        {
                            if (!sowWithBoarList.Contains(breedingCoveringView.BoarId4.Value))
                            {
                                sowWithBoarList.Add(breedingCoveringView.BoarId4.Value);
                            }

                            var boarResult =  this.InstanceFor<BoarLookupDataProvider>(BoarLookupDataProvider.Description).LoadBoar(CurrentNavigationContext.ProductionUnitId.Value, breedingCoveringView.BoarId4.Value);
                            br.Merge(boarResult);
                            if (br.IsSuccess)
                            {
                                BoarLookup boar = boarResult.Value;
                                BusinessResult brBoar = BreedingCoveringRule.CheckBoar(breedingCoveringView.CoveringDate, boarOriginSimu, boar, preferenceLimit);
                                br.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => breedingCoveringView.BoarId4, brBoar));
                            }

                        }

                    }

                    // A row with a covering date is checked against its batch through
                    // CheckBatches, described as a covering-service event, and violations land on
                    // BatchId. GetValueOrDefault passes Guid.Empty when no production unit is set.
                    if (breedingCoveringView.CoveringDate.HasValue)
                    {

                        List<BatchBreedingEventParams> batchBreedingEventParams =
                            new List<BatchBreedingEventParams>()
                            {
                                new BatchBreedingEventParams()
                                    {
                                        Id = breedingCoveringView.Id,
                                        Kind = BreedingEventKind.CoveringSow,
                                        Nature = BreedingEventNature.CoveringService,
                                        BatchId = breedingCoveringView.BatchId,
                                        CoveringDate = breedingCoveringView.CoveringDate,
                                        FarrowingDate = null,
                                        WeaningDate = null,
                                        PreviousBatchId = null
                                    }
                            };
                        var resbatch = this.InstanceFor<BatchDataProvider>(BatchDataProvider.Description).CheckBatches(UserContext.Current.Specification.Id, CurrentNavigationContext.ProductionUnitId.GetValueOrDefault(), batchBreedingEventParams);
                        br.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => breedingCoveringView.BatchId, resbatch));
                    }

                }
            }

            if (br.IsSuccess)
            {
                // InPigSow entries merged by the checks above are cleared from the result before
                // the service call, so they don't remain in what Save returns.
                br.Clear(BusinessErrorKindsCore.InPigSow);
                // FarmId.Value and ProductionUnitId.Value require both to be set in the navigation
                // context.
                BusinessResult<BreedingCoveringSaved> brSave = ServiceProviderHelper<IBreedingCoveringService>.Instance.SaveBreedingCoverings(UserContext.Current.Specification.Id, CurrentNavigationContext.FarmId.Value, CurrentNavigationContext.ProductionUnitId.Value, addedEntities.ToList(), updatedEntities.ToList(), deletedEntities.ToList());
                br.Merge(brSave);

                // When the service returns ids it couldn't delete, br.Value carries the matching
                // deleted entities; EntityToText formats such an entity for the message.
                if (br.IsSuccess && brSave.Value.NotDeletedIds != null && brSave.Value.NotDeletedIds.Any())
                {
                    List<BreedingCovering> cols = deletedEntities.Where(entity => brSave.Value.NotDeletedIds.Contains(entity.Id)).ToList();
                    br.Value = cols;
                }

                if (br.IsSuccess)
                {
                    // The sows returned by the save are added to the CoveringSowDataProvider cache
                    // for this production unit.
                    foreach (CoveringSow sow in brSave.Value.Sows)
                    {
                        this.InstanceFor<CoveringSowDataProvider>(CoveringSowDataProvider.Description).AddToCache(CurrentNavigationContext.ProductionUnitId.Value, sow);
                    }
                }
                // Every view is refreshed once the service has been called, even when the save
                // returned errors.
                foreach (BreedingCoveringView view in CurrentItems)
                {
                    view.Refresh();
                }
            }
            if (br.IsSuccess)
            {
                // Only after a successful save are the batch statistics updated asynchronously and
                // the collected boars marked as used.
                this.InstanceFor<BatchDataProvider>(BatchDataProvider.Description).UpdateStatisticsAsync(CurrentNavigationContext.ProductionUnitId.Value);
                this.InstanceFor<BoarLookupDataProvider>(BoarLookupDataProvider.Description).UpdateIsUseStatistics(sowWithBoarList, true);
            }
            return br;
        }

        /// <summary>
        /// Displays the entity in string.
        /// </summary>
        /// <param name="entity">The entity.</param>
        /// <returns>The entity formated.</returns>
        /// <exception cref="ArgumentNullException">If context is null.</exception>
        protected override string EntityToText(BreedingCovering entity)
        {
            // A null entity throws. When the sow is not found through CoveringSowDataProvider, the
            // method returns an empty string.
            if (entity == null)
            {
                throw new ArgumentNullException("entity");
            }

            var sow = this.InstanceFor<CoveringSowDataProvider>(CoveringSowDataProvider.Description).LoadSow(entity.SowId);
            if (sow != null)
            {
                // The message gets the sow's register number and the covering date as a short date
                // ("d") in the current culture, so CoveringDate must be set.
                return ApplicationResources.Instance.GetString("Core.Breeding.Inputs.Coverings.InputBreedingCoveringForm.CoveringNotDeleted",
                                                           sow.RegisterNo, entity.CoveringDate.Value.ToString("d", CultureInfo.CurrentCulture));
            }
            return string.Empty;
        }

        /// <summary>
        /// Gets the not deleted one message resource id.
        /// </summary>
        protected override string GetNotDeleteOneMessageResourceId
        {
            // This property and the three below return resolved text from ApplicationResources for
            // the one, limited 1, limited 2 and more cases of the not-deleted message.
            get { return ApplicationResources.Instance.GetString("Core.Breeding.Inputs.Coverings.InputBreedingCoveringForm.CoveringNotDeletedOne"); }
        }

        /// <summary>
        /// Gets the not deleted limited 1 message resource id.
        /// </summary>
        protected override string GetNotDeleteLimited1MessageResourceId
        {
            get
            {
                return ApplicationResources.Instance.GetString("Core.Breeding.Inputs.Coverings.InputBreedingCoveringForm.CoveringNotDeletedLimited1");
            }
        }

        /// <summary>
        /// Gets the not deleted limited 2 message resource id.
        /// </summary>
        protected override string GetNotDeleteLimited2MessageResourceId
        {
            get
            {
                return ApplicationResources.Instance.GetString("Core.Breeding.Inputs.Coverings.InputBreedingCoveringForm.CoveringNotDeletedLimited2");
            }
        }

        /// <summary>
        /// Gets the not deleted more message resource id.
        /// </summary>
        protected override string GetNotDeleteMoreMessageResourceId
        {
            get
            {
                return ApplicationResources.Instance.GetString("Core.Breeding.Inputs.Coverings.InputBreedingCoveringForm.CoveringNotDeletedMore");
            }
        }

        /// <summary>
        /// The _is open default value form.
        /// </summary>
        private static readonly State _isOpenDefaultValueForm = new State("IsOpenDefaultValueForm");
        /// <summary>
        /// The _sows to cover default value.
        /// </summary>
        private CoveringSowParams _sowsToCoverDefaultValue;

        /// <summary>
        /// Gets the default value command
        /// </summary>
        public ViewCommand DefaultValueCommand
        {
            get
            {
                return GetValue<ViewCommand>(DefaultValueCommandProperty);
            }
        }

        /// <summary>
        /// The default value command
        /// </summary>
        public static readonly ViewCommandProperty<InputBreedingCoveringModule> DefaultValueCommandProperty =
            new ViewCommandProperty<InputBreedingCoveringModule>("DefaultValueCommand", DefaultValueCommandProperty_Execute);

        /// <summary>
        /// Default value command execute
        /// </summary>
        private static void DefaultValueCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<InputBreedingCoveringModule> e)
        {
            // The manager's SaveExecutedDefault runs first, and the defaults dialog opens only
            // when it returns true; the dialog's result is reported on the module.
            if (e.EntityView.Manager.SaveExecutedDefault(sender))
            {
                e.EntityView.CheckBusinessResult(OpenDefaultValue(e.EntityView));
            }
        }

        /// <summary>
        /// Gets the sows to cover command
        /// </summary>
        public ViewCommand SowsToCoverCommand
        {
            get
            {
                return GetValue<ViewCommand>(SowsToCoverCommandProperty);
            }
        }

        /// <summary>
        /// The list type
        /// </summary>
        private enum CoveringList
        {
            /// <summary>
            /// to cover
            /// </summary>
            ToCover,

            /// <summary>
            /// batch
            /// </summary>
            Batch,

            /// <summary>
            /// other selection
            /// </summary>
            OtherSelection,

            /// <summary>
            /// sow input delay
            /// </summary>
            SowInputDelay
        }

        /// <summary>
        /// The sows to cover command
        /// </summary>
        public static readonly ViewCommandProperty<InputBreedingCoveringModule> SowsToCoverCommandProperty =
            new ViewCommandProperty<InputBreedingCoveringModule>("SowsToCoverCommand", SowsToCoverCommandProperty_Execute);

        /// <summary>
        /// Sows to cover command execute
        /// </summary>
        private static void SowsToCoverCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<InputBreedingCoveringModule> e)
        {
            // The wait indicator appears before SaveExecutedDefault and the lookup. The four list
            // commands differ only in the CoveringList value passed to ShowListSows.
            Wait.ShowWaitStatus();
            if (e.EntityView.Manager.SaveExecutedDefault(sender))
            {
                ShowListSows(e.EntityView, CoveringList.ToCover);
            }
        }

        /// <summary>
        /// Gets the sows batch command
        /// </summary>
        public ViewCommand SowsBatchCommand
        {
            get
            {
                return GetValue<ViewCommand>(SowsBatchCommandProperty);
            }
        }

        /// <summary>
        /// The sows batch command
        /// </summary>
        public static readonly ViewCommandProperty<InputBreedingCoveringModule> SowsBatchCommandProperty =
            new ViewCommandProperty<InputBreedingCoveringModule>("SowsBatchCommand", SowsBatchCommandProperty_Execute);

        /// <summary>
        /// Sows to batch command execute
        /// </summary>
        private static void SowsBatchCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<InputBreedingCoveringModule> e)
        {
            Wait.ShowWaitStatus();
            if (e.EntityView.Manager.SaveExecutedDefault(sender))
            {
                ShowListSows(e.EntityView, CoveringList.Batch);
            }
        }

        /// <summary>
        /// Gets the other selection command
        /// </summary>
        public ViewCommand OtherSelectionCommand
        {
            get
            {
                return GetValue<ViewCommand>(OtherSelectionCommandProperty);
            }
        }

        /// <summary>
        /// The other selection command
        /// </summary>
        public static readonly ViewCommandProperty<InputBreedingCoveringModule> OtherSelectionCommandProperty =
            new ViewCommandProperty<InputBreedingCoveringModule>("OtherSelectionCommand", OtherSelectionCommandProperty_Execute);

        /// <summary>
        /// Other selection command execute
        /// </summary>
        private static void OtherSelectionCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<InputBreedingCoveringModule> e)
        {
            Wait.ShowWaitStatus();
            if (e.EntityView.Manager.SaveExecutedDefault(sender))
            {
                ShowListSows(e.EntityView, CoveringList.OtherSelection);
            }
        }

        /// <summary>
        /// Gets the sow input delay command
        /// </summary>
        public ViewCommand SowInputDelayCommand
        {
            get
            {
                return GetValue<ViewCommand>(SowInputDelayCommandProperty);
            }
        }

        /// <summary>
        /// The sow input delay command
        /// </summary>
        public static readonly ViewCommandProperty<InputBreedingCoveringModule> SowInputDelayCommandProperty =
              new ViewCommandProperty<InputBreedingCoveringModule>("SowInputDelayCommand", SowInputDelayCommandProperty_Execute);

        /// <summary>
        /// Sow input delay command execute
        /// </summary>
        private static void SowInputDelayCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<InputBreedingCoveringModule> e)
        {
            Wait.ShowWaitStatus();
            if (e.EntityView.Manager.SaveExecutedDefault(sender))
            {
                ShowListSows(e.EntityView, CoveringList.SowInputDelay);
            }
        }

        /// <summary>
        /// Show sows
        /// </summary>
        private static void ShowListSows(InputBreedingCoveringModule module, CoveringList list)
        {
            // Opens a multi-select sow lookup of the chosen kind. Each selected sow becomes a new
            // covering row with defaults, remarks, groups and localization, and new rows follow
            // the grid's register-number order. Sows that can't be covered are reported as errors,
            // and in-pig sows as warnings.
            var helper = LookupHelper.CreateHelper(module);
            switch (list)
            {
                // Only the to-cover lookup restores and stores its parameters through
                // _sowsToCoverDefaultValue. The batch lookup gets no handlers, and an unknown list
                // value throws ArgumentException.
                case CoveringList.ToCover:
                    helper.KindId = "SowToCoverModalLookup";
                    LookupSowsToCoverModule.LookupEvents[helper].Initialize += module.SowsToCoverLookup_Initialize;
                    LookupSowsToCoverModule.LookupEvents[helper].Close += module.SowsToCoverLookup_Close;
                    break;
                case CoveringList.Batch:
                    helper.KindId = "SowsBatchModalLookup";
                    break;
                case CoveringList.OtherSelection:
                    helper.KindId = "SowOtherSelectionLookup";
                    LookupSowsOtherSelectionModule.LookupEvents[helper].Initialize += module.LookupOtherSelection_Initialize;
                    break;
                case CoveringList.SowInputDelay:
                    helper.KindId = "SowInputDelayModalLookup";
                    LookupSowInputDelayModule.LookupEvents[helper].Initialize += SowInputDelayLookup_Initialize;
                    break;
                default:
                    throw new System.ArgumentException("Incorrect value for list parameter");
            }
            // A new key list and multi-selection are set on every call; the chosen sow ids come
            // back in SelectedKeys.
            helper.SelectedKeys = new List<Guid>();
            helper.IsMultiSelection = true;

            if (helper.ShowDialog() == DialogResult.OK)
            {
                // A cancelled dialog or an empty selection adds nothing and reports nothing.
                if (helper.SelectedKeys.Count > 0)
                {
                    Wait.ShowWaitStatus();
                    BusinessResult br = new BusinessResult();
                    List<BreedingCovering> coverings = new List<BreedingCovering>();
                    // All selected sows are loaded in one call; the cast requires SelectedKeys to
                    // still be a List<Guid>.
                    BusinessResult<List<CoveringSow>> brSows = module.InstanceFor<CoveringSowDataProvider>(CoveringSowDataProvider.Description).LoadSows(module.CurrentNavigationContext.ProductionUnitId.Value, (List<Guid>)helper.SelectedKeys);
                    br.Merge(brSows);

                    if (br.IsSuccess)
                    {
                        // SortDescription is a struct, so when the grid isn't sorted by
                        // RegisterNoForSort, FirstOrDefault returns a default value whose
                        // PropertyName is null. The insertion step tests for exactly that.
                        SortDescription currentSortDescription = module.CurrentItems.SortDescriptions.FirstOrDefault(item => item.PropertyName == "RegisterNoForSort");
                        int alreadyCoveringCount = 0;
                        string firstCoveringRegisterNo = String.Empty;
                        // Starts with a header line and gains one tab-indented line per rejected
                        // sow; it is used only when 2 to 5 sows are rejected.
                        string coveringsAlreadyInput = ApplicationResources.Instance.GetString("Core.Breeding.Inputs.Coverings.Errors.LastEventKindCoveringSowTransfer1") + "\r\n";
                        foreach (Guid sowId in helper.SelectedKeys)
                        {
                            // The loaded record for this id, or null when the service didn't
                            // return one.
                            CoveringSow coveringSow = brSows.Value.FirstOrDefault(item => item.Id.IsEqual(sowId));

                            // We don't have to take care of the last parity and the last category because:
                            // - a covering sow can be a covering sow even for a PRODUCTION sow (re-mating after a none pregnancy)
                            // - we suppose that a CYCLED GILT which need to be covered by MAP process can be by BAN too.
                            if (!BreedingCoveringRule.CheckLastEventLastParity(coveringSow.LastEventLastParityKind, coveringSow.LastEventLastParityNature, coveringSow.OutputDate)
                                .IsSuccess)
                            {
                                // A sow whose last event rules out a covering is not added. It is
                                // listed and counted, and its register number is kept for the
                                // single-sow message.
                                coveringsAlreadyInput += "\t- " + coveringSow.RegisterNo + "\r\n";
                                firstCoveringRegisterNo = coveringSow.RegisterNo;
                                alreadyCoveringCount++;
                            }
                            else
                            {

                                // Each accepted sow gets a covering with a new id, marked real.
                                // SowRule.CalculateNewParity derives its parity from the sow's
                                // entry parity, last event and last covering date, using the
                                // default limits' CoveringAbortionNewParityIntervalMin, or 0 when
                                // that limit is unset.
                                var preferenceLimit = BreedingPreferenceContext.DefaultContext.PreferenceLimit;
                                BreedingCovering covering = new BreedingCovering()
                                {
                                    Id = Guid.NewGuid(),
                                    SowId = sowId,
                                    Parity = SowRule.CalculateNewParity(coveringSow.EntryParity, coveringSow.LastEventLastParityKind, coveringSow.LastEventLastParityNature, coveringSow.LastEventLastParityDate, coveringSow.LastEventLastParityParity, BreedingEventKind.CoveringSow, coveringSow.LastCoveringDate, preferenceLimit.CoveringAbortionNewParityIntervalMin.GetValueOrDefault()),
                                    IsReal = true
                                };
                                // Defaults are applied before the sow-specific values below, which
                                // fill groups and localization only when the defaults leave them
                                // empty.
                                InitDefaultValues(module, covering);

                                covering.RemarkValues = new RemarkValues() { ConceptKind = RemarkConceptKind.Covering, SubConceptKind = RemarkSubConceptKind.Covering };
                                // The remark definitions are reloaded for each accepted sow. A
                                // failure is merged into br, and from then on completion is
                                // skipped for this and later coverings, although those coverings
                                // are still added.
                                var resLoadStates = module.InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description)
                                    .LoadRemarkValuesPreviewed(RemarkConceptKind.Covering, RemarkSubConceptKind.Covering);
                                br.Merge(resLoadStates);
                                if (br.IsSuccess)
                                {
                                    RemarkValuesView.CompleteRemarkValues(covering.RemarkValues, resLoadStates.Value);
                                }

                                // The sow's groups are copied only when the defaults have none,
                                // matching SowIdProperty_Changed.
                                if ((!module.InputDefaultValue.SowsGroupIds.Any()) && (coveringSow != null && coveringSow.SowsGroupIds.Any()))
                                {
                                    foreach (Guid sowsGroupId in coveringSow.SowsGroupIds)
                                    {
                                        covering.SowsGroupIds.Add(sowsGroupId);
                                    }
                                }

                                // Same localization rule as SowIdProperty_Changed: the sow's place
                                // is used only without a default localization and when
                                // LocalizationRule accepts the place's sub-stage for a covering.
                                if (GuidHelper.IsNullOrEmpty(module.InputDefaultValue.LocalizationId) && coveringSow != null && !GuidHelper.IsNullOrEmpty(coveringSow.LocalizationId))
                                {
                                    var brLocalization = module.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).LoadLocalization(coveringSow.LocalizationId.Value);
                                    if (module.CheckBusinessResult(brLocalization) && LocalizationRule.IsCompatibleBreedingSubStageTypeWithEvent(BreedingEventKind.CoveringSow, brLocalization.Value.SubStageType))
                                    {
                                        covering.LocalizationId = coveringSow.LocalizationId;
                                    }
                                }

                                // When the grid is sorted by RegisterNoForSort, the new covering
                                // goes before the first built covering that sorts after it
                                // (ascending) or before it (descending), comparing
                                // RegisterNoForSort keys without case. Example, ascending, keys
                                // A10 and A30 built and A20 arriving: i=0 finds A10 not greater,
                                // i=1 finds A30 greater, so index 1 gives A10, A20, A30. Unsorted
                                // grids keep selection order.
                                if (!string.IsNullOrEmpty(currentSortDescription.PropertyName))
                                {
                                    int index = coverings.Count;
                                    for (int i = 0; i < coverings.Count; i++)
                                    {
                                        // Each earlier covering's sow is read back through
                                        // CoveringSowDataProvider to get its register number.
                                        string currentRegisterNo = BreederRule.RegisterNoForSort(module.InstanceFor<CoveringSowDataProvider>(CoveringSowDataProvider.Description).LoadSow(module.CurrentNavigationContext.ProductionUnitId.Value, coverings[i].SowId).RegisterNo);
                                        string tempRegisterNo = BreederRule.RegisterNoForSort(coveringSow.RegisterNo);

                                        if ((currentSortDescription.Direction == ListSortDirection.Ascending && string.Compare(currentRegisterNo, tempRegisterNo, StringComparison.CurrentCultureIgnoreCase) > 0) || (currentSortDescription.Direction == ListSortDirection.Descending && string.Compare(currentRegisterNo, tempRegisterNo, StringComparison.CurrentCultureIgnoreCase) < 0))
                                        {
                                            index = i;
                                            break;
                                        }
                                    }
                                    coverings.Insert(index, covering);
                                }
                                else
                                {
                                    coverings.Add(covering);
                                }
                            }
                        }
                        if (!coverings.IsNullOrEmpty())
                        {
                            // The grid count before adding, which is the index of the first new
                            // row; the cursor is moved there afterwards.
                            int position = module.CurrentItems.Count;
                            // PreLoadState is active only during the bulk add and is removed in
                            // the finally block even if adding throws. AddRangeEntityWithoutMove
                            // leaves the cursor for MoveCurrentToPosition below.
                            module.States.Include(PreLoadState);
                            try
                            {
                                module.CurrentItems.AddRangeEntityWithoutMove(coverings);
                            }
                            finally
                            {
                                module.States.Exclude(PreLoadState);
                            }
                            // After adding, each new covering whose sow CheckInPigSow reports as
                            // in pig gets a warning, not an error, on SowId carrying the sow's
                            // last event date.
                            foreach (BreedingCovering covering in coverings)
                            {
                                CoveringSow sow = brSows.Value.FirstOrDefault(item => item.Id.IsEqual(covering.SowId));
                                if (BreedingCoveringRule.CheckInPigSow(sow.LastEventLastParityDate,
                                    sow.LastEventLastParityKind, sow.LastEventLastParityNature, sow.LastCoveringDate).HasViolations())
                                {
                                    br.AddWarning(() => covering.SowId, BusinessErrorKindsCore.InPigSow, "Core.Breeding.Inputs.Coverings.Errors.InPigSow", sow.LastEventLastParityDate);
                                }
                            }
                            module.CurrentItems.MoveCurrentToPosition(position);
                        }
                        // The rejected-sow message depends on the count: 1 names the sow, 2 to 5
                        // list them with a closing text, and more than 5 give only the number.
                        // Example: 3 rejected sows give the header, three indented register
                        // numbers and the closing text.
                        if (alreadyCoveringCount == 1)
                        {
                            br.AddError(BusinessErrorKindsCore.LastEventKindCoveringSow, "Core.Breeding.Inputs.Coverings.Errors.LastEventKindCoveringSowTransfer", firstCoveringRegisterNo);
                        }
                        if (alreadyCoveringCount > 1 && alreadyCoveringCount <= 5)
                        {
                            br.AddError(BusinessErrorKindsCore.LastEventKindCoveringSow, coveringsAlreadyInput + ApplicationResources.Instance.GetString("Core.Breeding.Inputs.Coverings.Errors.LastEventKindCoveringSowTransfer2"));
                        }
                        if (alreadyCoveringCount > 5)
                        {
                            br.AddError(BusinessErrorKindsCore.LastEventKindCoveringSow, "Core.Breeding.Inputs.Coverings.Errors.LastEventKindCoveringSowTransfer3", alreadyCoveringCount);
                        }
                    }
                    // All errors and warnings gathered here are shown together; rows already added
                    // stay in the grid even when errors are reported.
                    module.CheckBusinessResult(br);
                }
            }
        }

        /// <summary>
        /// Reinitilaize value when closing sows to cover lookup
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The close event arg.</param>
        private void SowsToCoverLookup_Close(object sender, CloseLookupModuleEventArgs<CoveringSowParams> e)
        {
            // Creates the holder on first close when no defaults were loaded, then keeps the three
            // category flags chosen in the lookup for its next opening.
            if (_sowsToCoverDefaultValue == null)
            {
                _sowsToCoverDefaultValue = new CoveringSowParams();
            }

            // We don't have to take care of the last sow parity and the last sow category because:
            // - a covering sow can be a covering sow even for a PRODUCTION sow (re-mating after a none pregnancy)
            // - we suppose that a CYCLED GILT which need to be covered by MAP process can be by BAN too.
            _sowsToCoverDefaultValue.IsSow = e.Params.IsSow;
            _sowsToCoverDefaultValue.IsCycledGilt = e.Params.IsCycledGilt;
            _sowsToCoverDefaultValue.IsNotCycledGilt = e.Params.IsNotCycledGilt;
        }

        /// <summary>
        /// Initialize value for sows to cover lookup
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The initialize event arg.</param>
        private void SowsToCoverLookup_Initialize(object sender, InitializeLookupModuleEventArgs<CoveringSowParams> e)
        {
            // Restores the flags from the last close or from the loaded defaults; with neither,
            // the lookup keeps its own initial values.
            if (_sowsToCoverDefaultValue != null)
            {
                e.Params.IsSow = _sowsToCoverDefaultValue.IsSow;
                e.Params.IsCycledGilt = _sowsToCoverDefaultValue.IsCycledGilt;
                e.Params.IsNotCycledGilt = _sowsToCoverDefaultValue.IsNotCycledGilt;
            }
        }

        private void LookupOtherSelection_Initialize(object sender, InitializeLookupModuleEventArgs<SowFilter> e)
        {
            // Restricts the other-selection lookup to the current production unit.
            e.Params.ProductionUnitId = CurrentNavigationContext.ProductionUnitId.Value;
        }

        /// <summary>
        /// Initialisation of SowInputDelayLookup
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The initialize event arg.</param>
        private static void SowInputDelayLookup_Initialize(object sender, InitializeLookupModuleEventArgs<SowInputDelayParams> e)
        {
            // Sets the input-delay lookup to covering delays.
            e.Params.Kind = InputDelayKind.Covering;
        }
    }
}
