using System;
using System.Linq;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Breeding.SowsGroups.InputSowsGroup;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Data;
using Lanlavik.ComponentModel;
using Lanlavik.Porc.Core.Common.Modules;

namespace Lanlavik.Porc.Core.Breeding.SowsGroups {
    /// <summary>
    /// Creates one static sow group in a production unit and rejects a code or name already used
    /// there.
    /// </summary>
    public class InputAddStaticSowsGroupModule : POItemModule<SowsGroup, SowsGroupView> {
        #region Properties

        public static readonly ModuleDescription<InputAddStaticSowsGroupModule> Description = new ModuleDescription<InputAddStaticSowsGroupModule>(ObjectScope.ViewModel);

        public Guid? ProductionUnitId { get; set; }

        /// <summary>
        /// Input property to link the SowsGroup created to this property.
        /// </summary>
        public IInputPropertyDescriptor AddPropertyCaller { get; set; }

        #endregion


        /// <summary>
        /// Load must run before any code or name is edited or saved, since every check reads
        /// ProductionUnitId.Value.
        /// </summary>
        public void Load(Guid productionUnitId) {
            ProductionUnitId = productionUnitId;
            SowsGroup sowsGroup = new SowsGroup() {
                Id = Guid.NewGuid(),
                ProductionUnitId = ProductionUnitId.Value,
                SowsGroupType = SowsGroupType.Static
            };

            // The new group gets its own id, so the uniqueness rule can tell it apart from
            // existing groups.
            this.Manager.MoveCurrentTo(sowsGroup);
        }

        public InputAddStaticSowsGroupModule() {
        }

        static InputAddStaticSowsGroupModule() {
            // The code and name descriptors are static, so their handlers are attached once, here,
            // and each change is checked by the add module that holds the edited group.
            SowsGroupView.CodeProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<SowsGroup, SowsGroupView, string>>(OnCodeProperty_Changing);
            SowsGroupView.NameProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<SowsGroup, SowsGroupView, string>>(OnNameProperty_Changing);
        }

        public InputAddStaticSowsGroupModule(params UIModuleOption[] moduleOptions)
            : base(moduleOptions) {
            // The save handler is attached only by this constructor; with the parameterless one
            // save does nothing.
            Manager.SaveExecuted += new EventHandler<ExecutedEventArgs>(Manager_SaveExecuted);
        }

        private static void OnCodeProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<SowsGroup, SowsGroupView, string> e) {
            var module = e.EntityView.Module as InputAddStaticSowsGroupModule;
            if (module != null) {
                module.CodeProperty_Changing(sender, e);
            }
        }

        private static void OnNameProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<SowsGroup, SowsGroupView, string> e) {
            var module = e.EntityView.Module as InputAddStaticSowsGroupModule;
            if (module != null) {
                module.NameProperty_Changing(sender, e);
            }
        }

        /// <summary>
        /// Checks if the Code  is still a correct SowsGroup code, ie doesn't already exist
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs{Lanlavik.Porc.Core.Breeding.SowsGroup, Lanlavik.Porc.Core.Breeding.SowsGroups.InputSowsGroup.SowsGroupView, System.String}"/> instance containing the event data.</param>
        private void CodeProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<SowsGroup, SowsGroupView, string> e) {
            if (!ReferenceEquals(e.EntityView, CurrentItem)) {
                return;
            }
            var br = this.InstanceFor<SowsGroupDataProvider>(SowsGroupDataProvider.Description).LoadSowsGroups(this.ProductionUnitId.Value);
            if (br.IsSuccess && br.Value != null) {
                // The proposed code is checked together with the current name, because the rule
                // validates both at once.
                br.Merge(SowsGroupRule.IsCodeOrNameValid(e.EntityView.Entity, e.ProposedValue, e.EntityView.Name, br.Value.ToList()));

            }
            // Runs even when loading failed, so a load error also reaches the view.
            e.EntityView.CheckBusinessResult(br);
        }

        /// <summary>
        /// Checks if the Name is still a correct SowsGroup name, ie doesn't already exist
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs{Lanlavik.Porc.Core.Breeding.SowsGroup, Lanlavik.Porc.Core.Breeding.SowsGroups.InputSowsGroup.SowsGroupView, System.String}"/> instance containing the event data.</param>
        private void NameProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<SowsGroup, SowsGroupView, string> e) {
            if (!ReferenceEquals(e.EntityView, CurrentItem)) {
                return;
            }
            var br = this.InstanceFor<SowsGroupDataProvider>(SowsGroupDataProvider.Description).LoadSowsGroups(this.ProductionUnitId.Value);
            if (br.IsSuccess && br.Value != null) {
                // Mirrors the code check: the proposed name is paired with the current code.
                br.Merge(SowsGroupRule.IsCodeOrNameValid(e.EntityView.Entity, e.EntityView.Code, e.ProposedValue, br.Value.ToList()));

            }
            e.EntityView.CheckBusinessResult(br);
        }

		/// <summary>
		/// Handles the SaveExecuted event of the manager.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="Lanlavik.Windows.Data.ExecutedEventArgs" /> instance containing the event data.</param>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "e", Justification = "The argument is null when the manager is initializing the CurrentItem, so that is wanted behavior")]
		private void Manager_SaveExecuted(object sender, ExecutedEventArgs e) {
            // Repeats the check on save because the field handlers only run when a value changes.
            var br = this.InstanceFor<SowsGroupDataProvider>(SowsGroupDataProvider.Description).LoadSowsGroups(ProductionUnitId.Value);
            if (br.IsSuccess && br.Value != null) {
                br.Merge(SowsGroupRule.IsCodeOrNameValid(CurrentEntity, CurrentItem.Code, CurrentItem.Name, br.Value.ToList()));

            }
            CurrentItem.CheckBusinessResult(br);
            // Here we only check that the SowsGroup still doesn't exist, because the plugin data may have changed while we where in the modal window
            br = this.InstanceFor<SowsGroupDataProvider>(SowsGroupDataProvider.Description).LoadSowsGroups(ProductionUnitId.Value);
            if (br.IsSuccess && br.Value != null) {
                br.Merge(SowsGroupRule.IsCodeOrNameValid(CurrentEntity, CurrentItem.Code, CurrentItem.Name, br.Value.ToList()));

            }
            CurrentItem.CheckBusinessResult(br);
            // Adds only when the latest load and the rule both succeeded.
            if (br.IsSuccess) {

                var br2 = this.InstanceFor<SowsGroupDataProvider>(SowsGroupDataProvider.Description).AddSowsGroup(CurrentEntity);
                this.CheckBusinessResult(br2);

                if (br2.IsSuccess) {
                    // Other screens, such as the assignment screen, pick up the new group through
                    // this notification; AddPropertyCaller tells the receiver which property asked
                    // for it.
                    this.InstanceFor<UINotifier<UINotifierAddedEventArgs<SowsGroup>>>(UINotifierDescriptions.SowsGroupAddedUINotifierDescription).Notify(new UINotifierAddedEventArgs<SowsGroup>() { Value = this.CurrentEntity, PropertyCaller = AddPropertyCaller });
                }
            }
        }
    }
}
