/*
 * Provides the list-editing module for manual sows groups of the current production unit: it
 * loads, adds, updates and deletes groups through SowsGroupDataProvider. It also exposes commands
 * to pick a group's sows, move selected sows to another group and preview a sow's career sheet. A
 * static constructor hooks events on shared view descriptors, and each handler forwards to a
 * module instance only when the view belongs to this module type. Code and name edits are
 * validated against the unit's groups before they apply. Breeder details for a group's sows are
 * loaded the first time that group becomes current.
 */
namespace Lanlavik.Porc.Core.Breeding.SowsGroups
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Lanlavik;
    using Lanlavik.Data;
    using Lanlavik.Data.MetaData;
    using Lanlavik.Porc.Core.Breeding.Preferences;
    using Lanlavik.Porc.Core.Breeding.Reports;
    using Lanlavik.Porc.Core.Common;
    using Lanlavik.Porc.Core.Common.Modules;
    using Lanlavik.Porc.Core.Common.Reports;
    using Lanlavik.Rights;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Windows.Input;
    using Lanlavik.Windows.Rights;
    using Lanlavik.Porc.Core.Breeding.SowsGroups.InputSowsGroup;
    using Lanlavik.Windows.Host;

    /// <summary>
    /// Breed input Sow group module
    /// </summary>
    public class InputStaticSowsGroupModule : POInputListModule<SowsGroup, SowsGroupView>
    {
        #region Statics

        /// <summary>
        /// Gets a value used to know if pig exists 
        /// </summary>
        public static bool IsSowsExist
        {
            // Returns a constant true; no data is consulted.
            get { return true; }
        }

        #endregion Statics

        #region Properties

        /// <summary>
        /// Gets a value indicating whether production unit is in breed
        /// </summary>
        [NotifyPropertyChangedOptions(false)]
        public bool PreferenceIsInputBreed
        {
            get
            {
                // Reads the input preference of the production unit held by the current navigation
                // context, so the value follows whichever unit is being navigated.
                return BreedingPreferenceContext.DefaultContext.GetPreferenceInputProductionUnit(this.CurrentNavigationContext.ProductionUnitId.Value).IsInputBreed;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the sows group exists
        /// </summary>
        [DependOn("CurrentItems.CurrentPosition")]
        [DependOn("CurrentItems.CurrentItem.Code")]
        [DependOn("CurrentItems.CurrentItem.Name")]
        public RightType IsSowsGroupExist
        {
            get
            {
                // Enabled only when there is a current group and both its Code and Name are
                // non-empty; the DependOn attributes make the value re-evaluate when position,
                // code or name change.
                if (this.CurrentItems.CurrentItem != null &&
                    !string.IsNullOrEmpty(this.CurrentItems.CurrentItem.Code) &&
                    !string.IsNullOrEmpty(this.CurrentItems.CurrentItem.Name))
                {
                    return RightType.Enabled;
                }

                return RightType.Disabled;
            }
        }

        /// <summary>
        /// Add sows command
        /// </summary>
        [DependOn("CurrentItems.CurrentPosition")]
        [DependOn("CurrentItems.CurrentItem.SowsGroupSows[AnyItems].IsSelected")]
        [DependOn("CurrentItems.CurrentItem.Code")]
        [DependOn("CurrentItems.CurrentItem.Name")]
        public ViewCommand AddSowsCommand
        {
            // The command comes from AddSowsCommandProperty, whose CanExecute handler repeats the
            // code-and-name test used by IsSowsGroupExist.
            get { return this.GetValue(AddSowsCommandProperty); }
        }

        /// <summary>
        /// Gets the command to manage sows in group
        /// </summary>
        [DependOn("CurrentItems.CurrentPosition")]
        [DependOn("CurrentItems.CurrentItem.SowsGroupSows[AnyItems].IsSelected")]
        [DependOn("CurrentItems.CurrentItem.SowsGroupSows.Count")]
        public ViewCommand SowsTransferCommand
        {
            get { return this.GetValue(SowsTransferCommandProperty); }
        }

        /// <summary>
        /// Gets the show sow career sheet preview command.
        /// </summary>
        public ViewCommand ShowSowCareerSheetPreviewCommand
        {
            // No CanExecute handler is registered for this command, so all of its preconditions
            // are checked inside the Execute handler.
            get { return this.GetValue(ShowSowCareerSheetPreviewCommandProperty); }
        }
        #endregion

        #region Properties implementation

        /// <summary>
        /// A group must have a code and a name before sows can be attached to it; a half-created
        /// row keeps the command disabled.
        /// </summary>
        private static void AddSowsCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<InputStaticSowsGroupModule> e)
        {
            e.CanExecute = e.EntityView.CurrentItems.CurrentItem != null &&
                   !string.IsNullOrEmpty(e.EntityView.CurrentItems.CurrentItem.Code) &&
                   !string.IsNullOrEmpty(e.EntityView.CurrentItems.CurrentItem.Name);

        }

        /// <summary>
        /// Synchronises the group's sows with a selection dialog: the dialog decides the final set,
        /// and the group's rows are added or removed to match it.
        /// </summary>
        private static void AddSowsCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<InputStaticSowsGroupModule> e)
        {
			// Ids already in the group, skipping null or empty ids, are passed to the dialog so it
			// can show them as already chosen.
			List<Guid> selectedSows = e.EntityView.CurrentItems.CurrentItem.UpdatingEntity.SowsGroupSows.Where(
								item => !GuidHelper.IsNullOrEmpty(item.Id)).Select(item => item.Id.GetValueOrDefault()).ToList();

            // A null or empty result leaves the group unchanged, so clearing every sow in the
            // dialog does not empty the group.
            List<Guid> sows = UIFormProxy<SelectSowsFormProxy>.Instance.ShowModal(selectedSows, e.EntityView.CurrentNavigationContext, e.EntityView);
            if (sows != null && sows.Any())
            {
				// Add selected sows
				new WaitService().ShowWaitStatus();
				// Adds each returned id that is not already present. For example, a group {A,B,C}
				// with result {B,D} gains D and becomes {A,B,C,D} before the removal pass.
				foreach (Guid id in sows)
				{
					// Check if the sow is already present
					if (!e.EntityView.CurrentItems.CurrentItem.SowsGroupSows.Any(item => GuidHelper.IsEqual(item.Id, id)))
					{														
						e.EntityView.CurrentItems.CurrentItem.SowsGroupSows.AddEntityWithoutMove(new SowsGroupSow() { Id = id });
					}
				}
               				
				// Remove unselected sows
				for (int i = e.EntityView.CurrentItems.CurrentItem.SowsGroupSows.Count - 1; i >= 0; i--)
                {
					// The loop runs from the last index down so RemoveAt does not shift rows still
					// to be visited. Rows with a null or empty id are kept. Continuing the
					// example, C and then A are removed, leaving {B,D}.
					if (!GuidHelper.IsNullOrEmpty(e.EntityView.CurrentItems.CurrentItem.SowsGroupSows[i].Id))
					{
						if (!sows.Contains(e.EntityView.CurrentItems.CurrentItem.SowsGroupSows[i].Id.Value ))
						{							
							e.EntityView.CurrentItems.CurrentItem.SowsGroupSows.RemoveAt(i);						
						}
					}
                }
            }
        }

        /// <summary>
        /// Transfer is allowed only for Manual groups that have a code and a name and at least one
        /// selected row. Only the first selected row is checked for a loaded Breeder.
        /// </summary>
        private static void SowsTransferCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<InputStaticSowsGroupModule> e)
        {
            e.CanExecute = e.EntityView.CurrentItems.CurrentItem != null &&
                   !string.IsNullOrEmpty(e.EntityView.CurrentItems.CurrentItem.Code) &&
                   !string.IsNullOrEmpty(e.EntityView.CurrentItems.CurrentItem.Name) &&
                   e.EntityView.CurrentItems.CurrentItem.SowsGroupType == SowsGroupType.Manual &&
                   e.EntityView.CurrentItems.CurrentItem.SowsGroupSows.SelectedItems != null &&
                   !e.EntityView.CurrentItems.CurrentItem.SowsGroupSows.SelectedItems.IsEmpty() &&
                   e.EntityView.CurrentItems.CurrentItem.SowsGroupSows.SelectedItems[0].Breeder != null;
        }

        /// <summary>
        /// Moves the selected sows of the current group to a target group chosen in a dialog, then
        /// saves. Any save failure is reported through a BusinessResult that is checked at the end.
        /// </summary>
        private static void SowsTransferCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<InputStaticSowsGroupModule> e)
        {
            Guid? targetSowsGroupId;
            BusinessResult businessResult = new BusinessResult();
            targetSowsGroupId = null;
            // The dialog receives the current group id and the number of selected rows and returns
            // the target id through the out parameter; anything other than Ok skips the whole
            // move.
            if (UIFormProxy<InputSowsGroupMoveToFormProxy>.Instance.ShowModal(e.EntityView.CurrentItems.CurrentItem.Id, e.EntityView.CurrentItems.CurrentItem.SowsGroupSows.SelectedItems.Count, out targetSowsGroupId) == DialogResult.Ok)
            {
                // A missing target or the current group itself is ignored, so sows are never moved
                // onto their own group.
                if (!GuidHelper.IsNullOrEmpty(targetSowsGroupId) && !GuidHelper.IsEqual(targetSowsGroupId, e.EntityView.CurrentItems.CurrentItem.Id))
                {
                    // The target entity is looked up among the loaded entities and its view is
                    // fetched by entity key, so rows are added through the view.
                    SowsGroup sowsGroupTmp = e.EntityView.CurrentEntities.Find(sowsGroup => GuidHelper.IsEqual(sowsGroup.Id, targetSowsGroupId));
                    SowsGroupView sowsGroupViewCurrent = (SowsGroupView)e.EntityView.CurrentItems.GetView(EntityKey.GetKey(sowsGroupTmp));
                    // Check if the sows group has sows
                    if (!sowsGroupTmp.SowsGroupSows.IsEmpty() && DialogBox.ShowCancelingWarning(ApplicationResources.Instance.GetString("//Core.Breeding.SowsGroups.InputStaticSowsGroupForm.ListValidate")) == System.Windows.MessageBoxResult.No)
					{
						// Iterates over a copy because removing from the live collection while
						// enumerating it would invalidate the enumerator.
						foreach (SowsGroupSowView s in new List<SowsGroupSowView>(sowsGroupViewCurrent.SowsGroupSows))
						{
							sowsGroupViewCurrent.SowsGroupSows.Remove(s);
						}
					}

					SowsGroupSowView sowsGroupSowView = new SowsGroupSowView();
					foreach (SowsGroupSowView sowsGroupSow in e.EntityView.CurrentItems.CurrentItem.SowsGroupSows.SelectedItems)
                    {
                        // Ids already in the target entity are skipped, so a sow is never listed
                        // twice in the target.
                        if (!sowsGroupTmp.SowsGroupSows.Exists(sowsGroupSow2 => GuidHelper.IsEqual(sowsGroupSow2.Id, sowsGroupSow.Id)))
                        {
                            // Add() creates a new row in the target view, and only its Id is set
                            // from the moved sow.
                            sowsGroupViewCurrent.SowsGroupSows.Add().Id = sowsGroupSow.Id;
                        }
                        
                    }              

                    // A snapshot of the selection is taken because each Remove changes
                    // SelectedItems while it is being walked.
                    foreach (SowsGroupSowView sowsGroupSow in new List<SowsGroupSowView>(e.EntityView.CurrentItems.CurrentItem.SowsGroupSows.SelectedItems))
                    {
                        e.EntityView.CurrentItems.CurrentItem.SowsGroupSows.Remove(sowsGroupSow);
                    }

                    // Save data
                    if (!e.EntityView.Manager.SaveExecutedDefault(e.EntityView))
                    {
                        // A failed save adds an information-level violation on the current group
                        // instead of throwing, and the check below then reports it.
                        businessResult.EntitiesRef[e.EntityView.CurrentItems.CurrentItem].Violations.Add(BusinessErrorKindsCore.SowsGroupSave, BusinessViolationLevel.Information, "Core.Breeding.Errors.SowsGroupSave");
                    }
                }
            }

            // Runs on every path, so a cancelled dialog still checks the empty result.
            e.EntityView.CheckBusinessResult(businessResult);
        }

        /// <summary>
        /// Opens the career sheet preview for the sow row that is current inside the current group,
        /// provided the report function's right is Enabled.
        /// </summary>
        private static void ShowSowCareerSheetPreviewCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<InputStaticSowsGroupModule> e)
        {
            if (FunctionManager.Instance.GetFunction("Ribbon_RE_Breeding_ReportLifeHistorySowCard").RightType == RightType.Enabled)
            {
                // The conditions short-circuit in order, so pending changes are saved only once a
                // current sow with a loaded Breeder exists. The preview opens only if that save
                // succeeds.
                if (!e.EntityView.CurrentItems.IsNullOrEmpty()
                    && e.EntityView.CurrentItems.CurrentItem != null
                    && !e.EntityView.CurrentItems.CurrentItem.SowsGroupSows.IsNullOrEmpty()
                    && e.EntityView.CurrentItems.CurrentItem.SowsGroupSows.CurrentItem != null
                    && e.EntityView.CurrentItems.CurrentItem.SowsGroupSows.CurrentItem.Breeder != null
                    && e.EntityView.Manager.SaveExecutedDefault(e.EntityView))
                {
					// Exactly one breeder id is sent to the report, the one of the current sow
					// row, and the report's result is checked on the module.
					e.EntityView.CheckBusinessResult(BreedingReportManager.ShowPreview(
                            ReportFunctionalityId.CareerSheetSow,
                            new List<Guid> { e.EntityView.CurrentItems.CurrentItem.SowsGroupSows.CurrentItem.Breeder.Id },
                            null,
                            true,
                            false,
                            null));
                }
            }
        }
        #endregion Properties implementation

        #region Methods

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the InputStaticSowsGroupModule class.
        /// </summary>
        public InputStaticSowsGroupModule()
            : base(POModuleOptions.EnableNavigation,
                   UIListModuleOptions.ItemSaveMode)
        {
        }

        /// <summary>
        /// The static constructor runs once before the type is first used, so each handler is
        /// registered a single time for all instances rather than once per module.
        /// </summary>
        static InputStaticSowsGroupModule()
        {
            // These handlers are attached once to static properties; each forwards to the static
            // group module that holds the view or list.
            SowsGroupView.CodeProperty.Changing += OnCodeProperty_Changing;
            SowsGroupView.NameProperty.Changing += OnNameProperty_Changing;
            SowsGroupView.SowsGroupViewInstance.SetDefaultValues += SowsGroupViewInstance_SetDefaultValues;
            CurrentItemsProperty.CurrentItemChange += OnCurrentItemsProperty_CurrentItemChange;
        }

        #endregion Constructors
        #region Overrides
        /// <summary>
        /// Other modules can share SowsGroupView and its list events; the cast filters them out so
        /// only instances of this module react.
        /// </summary>
        private static void OnCurrentItemsProperty_CurrentItemChange(object sender, CurrentItemChangeEventArgs<SowsGroupView> e)
        {
            var module = e.ListView.Module as InputStaticSowsGroupModule;
            if (module != null)
            {
                module.CurrentItemsProperty_CurrentItemChange(sender, e);
            }
        }

        /// <summary>
        /// Loads breeder data for the new current group's sows once per group view, then refreshes
        /// its sow list every time it becomes current.
        /// </summary>
        private void CurrentItemsProperty_CurrentItemChange(object sender, CurrentItemChangeEventArgs<SowsGroupView> e)
        {
            if (e.NewCurrentItem != null)
            {
                // IsLoadedSow marks a group whose breeders were already loaded, so returning to it
                // does not call the provider again.
                if (!e.NewCurrentItem.IsLoadedSow)
                {
					var listSowsId = e.NewCurrentItem.SowsGroupSows.Where(sow => !GuidHelper.IsNullOrEmpty(sow.Id)).Select(sow => sow.Id.Value);
					// Only non-null, non-empty sow ids of the current production unit are sent,
					// and the provider's result is reported through CheckBusinessResult.
					this.CheckBusinessResult(this.InstanceFor<SowsGroupBreederDataProvider>(SowsGroupBreederDataProvider.Description).LoadBreeders(this.CurrentNavigationContext.ProductionUnitId.Value, listSowsId.ToList()));
										
                    e.NewCurrentItem.IsLoadedSow = true;
                }
            }

            if (e.NewCurrentItem != null)
            {
                // The refresh runs even when nothing was loaded, so sow rows re-read data loaded
                // on an earlier visit.
                e.NewCurrentItem.SowsGroupSows.Refresh();
            }
        }

        /// <summary>
        /// Groups created through this module default to Manual, which matches the type filter used
        /// in Load and the Manual test of the transfer command.
        /// </summary>
        private static void SowsGroupViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<SowsGroup, SowsGroupView> e)
        {
            if (e.EntityView.Module is InputStaticSowsGroupModule)
            {
                e.NewEntity.SowsGroupType = SowsGroupType.Manual;
            }
        }

        /// <summary>
        /// Data loading method
        /// </summary>
        /// <returns>Business result</returns>
        protected override BusinessResult<IList<SowsGroup>> Load()
        {
            // Both providers are cleared before loading, then only Manual groups of the current
            // production unit are requested.
            this.InstanceFor<SowsGroupDataProvider>(SowsGroupDataProvider.Description).Clear();
            this.InstanceFor<SowsGroupBreederDataProvider>(SowsGroupBreederDataProvider.Description).Clear();
            return this.InstanceFor<SowsGroupDataProvider>(SowsGroupDataProvider.Description).LoadSowsGroups(
                this.CurrentNavigationContext.ProductionUnitId.Value,
                SowsGroupType.Manual);
        }

        /// <summary>
        /// Adds the specified entity to data source.
        /// </summary>
        /// <param name="entity">The entity to add</param>
        /// <returns>Business result</returns>
        protected override BusinessResult Add(SowsGroup entity)
        {
            return this.InstanceFor<SowsGroupDataProvider>(SowsGroupDataProvider.Description).AddSowsGroup(entity);
        }

        /// <summary>
        /// Update the specified entity from data source.
        /// </summary>
        /// <param name="entity">The entity to update</param>
        /// <returns>Business result</returns>
        protected override BusinessResult Update(SowsGroup entity)
        {
            return this.InstanceFor<SowsGroupDataProvider>(SowsGroupDataProvider.Description).UpdateSowsGroup(entity);
        }

        /// <summary>
        /// Removes entities from data source.
        /// </summary>
        /// <param name="entities">Entities to delete</param>
        /// <returns>Business result</returns>
        protected override BusinessResult<IList<SowsGroup>> Delete(IList<SowsGroup> entities)
        {
            // Deletes by id and returns only the entities the provider reports as deleted.
            BusinessResult<IList<SowsGroup>> businessResult = new BusinessResult<IList<SowsGroup>>();
            var ids = entities.Select(entity => entity.Id).ToList();

            BusinessResult<List<Guid>> br = this.InstanceFor<SowsGroupDataProvider>(SowsGroupDataProvider.Description).DeleteSowsGroups(ids);
            businessResult.Merge(br);
            // For example, deleting {G1,G2} when the provider returns [G1] gives Value [G1]. On
            // failure or an empty id list, Value is left unset while the merged errors are still
            // returned.
            if (br.IsSuccess && !br.Value.IsNullOrEmpty())
            {
                businessResult.Value = entities.Where(entity => br.Value.Contains(entity.Id)).ToList();
            }

            return businessResult;
        }

        /// <summary>
        /// Converts a Sow group to a string.
        /// </summary>
        /// <param name="entity">Sow group to convert.</param>
        /// <returns>The string equivalent of a Sow group.</returns>
        protected override string EntityToText(SowsGroup entity)
        {
            // Returns the group's Name as its text, so a group without a name yields that name's
            // value unchanged.
            if (entity == null)
            {
                throw new ArgumentNullException("entity");
            }

            return entity.Name;
        }

        #endregion Overrides

        #region Private Methods

        /// <summary>
        /// Forwards Code changes only for views owned by this module type; other modules are
        /// ignored.
        /// </summary>
        private static void OnCodeProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<SowsGroup, SowsGroupView, string> e)
        {
            var module = e.EntityView.Module as InputStaticSowsGroupModule;
            if (module != null)
            {
                module.CodeProperty_Changing(sender, e);
            }
        }

        /// <summary>
        /// Same forwarding as for Code, applied to Name changes.
        /// </summary>
        private static void OnNameProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<SowsGroup, SowsGroupView, string> e)
        {
            var module = e.EntityView.Module as InputStaticSowsGroupModule;
            if (module != null)
            {
                module.NameProperty_Changing(sender, e);
            }
        }

        /// <summary>
        /// Validates a proposed code together with the group's current name against the unit's
        /// groups. If the groups fail to load, that failure is reported and the rule is not run.
        /// </summary>
        private void CodeProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<SowsGroup, SowsGroupView, string> e)
        {
            // Called without the Manual filter that Load passes, so the comparison list comes from
            // this unfiltered call.
            BusinessResult<IList<SowsGroup>> businessResult = this.InstanceFor<SowsGroupDataProvider>(SowsGroupDataProvider.Description).LoadSowsGroups(this.CurrentNavigationContext.ProductionUnitId.Value);
            if (businessResult.IsSuccess && businessResult.Value != null)
            {
                businessResult.Merge(SowsGroupRule.IsCodeOrNameValid(e.EntityView.Entity, e.ProposedValue, e.EntityView.Name, businessResult.Value.ToList()));
            }

            e.EntityView.CheckBusinessResult(businessResult);
        }

        private void NameProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<SowsGroup, SowsGroupView, string> e)
        {
            BusinessResult<IList<SowsGroup>> businessResult = this.InstanceFor<SowsGroupDataProvider>(SowsGroupDataProvider.Description).LoadSowsGroups(this.CurrentNavigationContext.ProductionUnitId.Value);
            if (businessResult.IsSuccess && businessResult.Value != null)
            {
                // Mirrors the code check: the current code is paired with the proposed name, so
                // both fields are always validated as one pair.
                businessResult.Merge(SowsGroupRule.IsCodeOrNameValid(e.EntityView.Entity, e.EntityView.Code, e.ProposedValue, businessResult.Value.ToList()));
            }

            e.EntityView.CheckBusinessResult(businessResult);
        }
        #endregion Private Methods

        #endregion Methods

        #region Shortcuts

        /// <summary>
        /// Add sows shortcut
        /// </summary>
        public static readonly ViewCommandProperty<InputStaticSowsGroupModule> AddSowsCommandProperty = new ViewCommandProperty<InputStaticSowsGroupModule>(
                "AddSowsCommand",
                AddSowsCommandProperty_Execute,
                AddSowsCommandProperty_CanExecute);

        /// <summary>
        /// The sows transfer command property
        /// </summary>
        public static readonly ViewCommandProperty<InputStaticSowsGroupModule> SowsTransferCommandProperty = new ViewCommandProperty<InputStaticSowsGroupModule>(
            "SowsTransferCommand",
            SowsTransferCommandProperty_Execute,
            SowsTransferCommandProperty_CanExecute);

        /// <summary>
        /// Shortcut property to show the career sheet preview.
        /// </summary>
        public static readonly ViewCommandProperty<InputStaticSowsGroupModule> ShowSowCareerSheetPreviewCommandProperty = new ViewCommandProperty<InputStaticSowsGroupModule>(
            "ShowSowCareerSheetPreviewCommand",
            ShowSowCareerSheetPreviewCommandProperty_Execute);
        #endregion Shortcuts
    }
}
