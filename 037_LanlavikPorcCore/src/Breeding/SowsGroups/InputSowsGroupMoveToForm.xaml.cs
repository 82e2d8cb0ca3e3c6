/*
 * Modal dialog for choosing the group that sows are moved to. ShowModal seeds the module with the
 * origin group id and sow count, shows the dialog, then hands back the chosen target group id.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;

namespace Lanlavik.Porc.Core.Breeding.SowsGroups
{
    public partial class InputSowsGroupMoveToForm : UIForm
    {
        private void InitializeModule()
        {
            this.InternalModule = UIModuleFactory.CreateModule<InputSowsGroupMoveToModule>();
        }

        public InputSowsGroupMoveToModule Module
        {
            get
            {
                return (InputSowsGroupMoveToModule)this.InternalModule;
            }

            set
            {
                this.InternalModule = value;
            }
        }

        public InputSowsGroupMoveToForm()
        {
            InitializeComponent();

            // Runs after InitializeComponent, so Module is set before ShowModal can use it.
            InitializeModule();
        }

        public DialogResult ShowModal(Guid originSowsGroupId, int sowsNumber, out Guid? targetSowsGroupId)
        {
            Module.InitializeData(originSowsGroupId, sowsNumber);

            var res = this.ShowDialog();
            // The target id is copied out whatever the dialog result, so callers check res to tell
            // acceptance from cancel.
            targetSowsGroupId = Module.TargetSowsGroupId;
            return res;
        }
    }
}
