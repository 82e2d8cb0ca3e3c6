/*
 * Assigns the sows listed in a SowsGroupSowParameter to an existing static sows group chosen by
 * the user. Load stores the parameter, shows the sow count and clears the chosen group. Once
 * initialized, the group lookup is limited to active static groups of the parameter's production
 * unit. A group added through the sows-group-added notifier becomes the selection. On save the
 * group id is required, the group is loaded, and the user is warned when it already holds other
 * sows. The sows are then sent to AddSowsInSowsGroup with a flag that depends on that answer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.SowsGroups.InputSowsGroup;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.ComponentModel;

namespace Lanlavik.Porc.Core.Breeding.SowsGroups {
    public class InputSowsGroupAssignToModule : POItemModule<SowsGroup, SowsGroupView> {
        #region Properties

        public static readonly IObjectDescription<InputSowsGroupAssignToModule> Description = new ObjectDescription<InputSowsGroupAssignToModule>(ObjectScope.ViewModel);

        public SowsGroupSowParameter Parameter { get; set; }

        /// <summary>
        /// <para>Value: The number of sows to be assigned to a group</para>
        /// </summary>
        public static readonly ViewBase<ItemOfEntity<SowsGroup>>.ViewValueProperty<InputSowsGroupAssignToModule, int> SowsNumberProperty = new ViewBase<ItemOfEntity<SowsGroup>>.ViewValueProperty<InputSowsGroupAssignToModule, int>("SowsNumber");

        /// <summary>
        /// <para>Value: The number of sows to be assigned to a group</para>
        /// </summary>
        public int SowsNumber {
            get { return this.GetValue(SowsNumberProperty); }
            set { this.SetValue(SowsNumberProperty, value); }
        }


        /// <summary>
        /// <para>Value: The new SowsGroup id</para>
        /// </summary>
        public static readonly ViewBase<ItemOfEntity<SowsGroup>>.ViewValueProperty<InputSowsGroupAssignToModule, Guid?> SowsGroupIdProperty = new ViewBase<ItemOfEntity<SowsGroup>>.ViewValueProperty<InputSowsGroupAssignToModule, Guid?>("SowsGroupId", ViewPropertyOptions.AllowNull);

        /// <summary>
        /// <para>Value: The new SowsGroup id</para>
        /// </summary>
        public Guid? SowsGroupId {
            get { return this.GetValue(SowsGroupIdProperty); }
            set { this.SetValue(SowsGroupIdProperty, value); }
        }

        #endregion //Properties

        public override void OnInitialized() {
            base.OnInitialized();

            // The lookup bound to SowsGroupIdProperty raises this event when it sets up its
            // params, which lets this module narrow the groups it offers.
            LookupSowsGroupModule.LookupEvents[SowsGroupIdProperty].Initialize += SowsGroupLookupWithManage_Initialize;

            // Subscribing here means a group created elsewhere through the same notifier is
            // selected automatically.
            this.InstanceFor<UINotifier<UINotifierAddedEventArgs<SowsGroup>>>(UINotifierDescriptions.SowsGroupAddedUINotifierDescription).Notified += new EventHandler<UINotifierAddedEventArgs<SowsGroup>>(InputSowsGroupAssignToModule_Notified);
        }

        /// <summary>
        /// Callbacks when a SowsGroup has been added. Select this SowsGroup
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Lanlavik.Porc.Core.Common.UINotifierAddedEventArgs&lt;Lanlavik.Porc.Core.Breeding.SowsGroup&gt;"/> instance containing the event data.</param>
        private void InputSowsGroupAssignToModule_Notified(object sender, UINotifierAddedEventArgs<SowsGroup> e) {
            // The module is put into edit mode before the id changes, so the new selection is held
            // as a pending edit.
            this.BeginEdit();
            this.SowsGroupId = e.Value.Id;
        }

        /// <summary>
        /// The current item is a fresh, empty SowsGroup, and the real input is SowsGroupId. The
        /// save handler is attached once per instance.
        /// </summary>
        public InputSowsGroupAssignToModule()
            : base() {
            // Creates a brand new SowsGroup
            this.Manager.MoveCurrentTo(new SowsGroup());

            Manager.SaveExecuted += new EventHandler<ExecutedEventArgs>(Manager_SaveExecuted);
        }

        /// <summary>
        /// Initializes the SowsGroup lookup with static type of SowsGroup
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs&lt;Lanlavik.Porc.Core.Breeding.SowsGroupParams&gt;" /> instance containing the event data.</param>
        private void SowsGroupLookupWithManage_Initialize(object sender, InitializeLookupModuleEventArgs<SowsGroupParams> e) {
            e.Params.IsActive = true;
            e.Params.SowsGroupType = SowsGroupType.Static;
            // Parameter is read here, so Load must have run before the lookup initializes.
            e.Params.ProductionUnitId = Parameter.ProductionUnitId;
        }

        /// <summary>
        /// Loads the specified parameter.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        public void Load(SowsGroupSowParameter parameter) {
            if (parameter == null) {
                throw new ArgumentNullException("parameter");
            }

            this.Parameter = parameter;
            // SowsNumber only displays how many sows will be assigned, and the group choice is
            // reset on every load.
            SowsNumber = parameter.SowIds.Count;
            SowsGroupId = null;
        }

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "e", Justification = "The argument is null when the manager is initializing the CurrentItem, so that is wanted behavior")]
		private void Manager_SaveExecuted(object sender, ExecutedEventArgs e) {
            BusinessResult req = new BusinessResult();

            // A null or empty group id records a mandatory-field error, and nothing is loaded or
            // saved.
            if (SowsGroupId.IsNullOrEmpty()) {
                req.AddError(() => this.SowsGroupId, BusinessErrorKindsCore.SowsGroupCodeMandatory, "Core.Breeding.SowsGroups.InputSowsGroupAssignToForm.SowsGroupMandatory");
            }
            
            this.CheckBusinessResult(req);
            if(req.IsSuccess) {
                // The group is loaded fresh at save time to see which sows it already holds.
                var br = this.InstanceFor<SowsGroupDataProvider>(SowsGroupDataProvider.Description).LoadSowsGroup(this.Parameter.ProductionUnitId, this.SowsGroupId.Value);
                this.CheckBusinessResult(br);
                if (br.IsSuccess) {
                    bool forceSet = true;
                    List<Guid?> validSowIds = new List<Guid?>();
                    List<SowsGroupSow> sowsGroupSows = new List<SowsGroupSow>();

                    if (br.Value.SowsGroupSows.Any()) {
                        forceSet = false;
                        // Collects sows already in the group that are not among the sows being
                        // assigned. Only those trigger the warning. Example: group {A,B} and
                        // parameter {B,C} give {A}.
                        validSowIds = br.Value.SowsGroupSows.Cast<SowsGroupSow>().Where(item => !item.Id.IsNullOrEmpty() && !Parameter.SowIds.Exists(sowId => sowId.IsEqual(item.Id.Value))).Select(item => item.Id).ToList();
                        if (validSowIds.Any()) {
                            // forceSet becomes true only when the user answers Yes. Any other
                            // answer leaves it false, and the save still continues.
                            forceSet = (DialogBox.ShowCancelingWarning("Core.Breeding.SowsGroups.InputSowsGroupAssignToForm.SowsGroupNotEmpty") == System.Windows.MessageBoxResult.Yes);
                        }
                    }

                    // With a Yes answer only the sows not already in the group are sent, with
                    // forceSet true, so {B,C} into {A,B} sends {C}. An empty group, a group
                    // holding only the assigned sows, or a non-Yes answer sends every parameter
                    // sow; forceSet is true in the first case and false in the other two.
                    if (validSowIds.Any() && forceSet) {
                        foreach (Guid id in Parameter.SowIds.Where(id => !br.Value.SowsGroupSows.Exists(item => item.Id.Value == id)).ToList()) {
                            sowsGroupSows.Add(new SowsGroupSow() { Id = id });
                        }
                    } else {
                        foreach (Guid id in Parameter.SowIds) {
                            sowsGroupSows.Add(new SowsGroupSow() { Id = id });
                        }
                    }
                    // The provider is called only when at least one sow remains to send.
                    if (sowsGroupSows.Any()){
                        var br2 = this.InstanceFor<SowsGroupDataProvider>(SowsGroupDataProvider.Description).AddSowsInSowsGroup(this.Parameter.ProductionUnitId, this.SowsGroupId.Value, sowsGroupSows, forceSet);
                        this.CheckBusinessResult(br2);
                    }
                }
            }
        }
    }
}
