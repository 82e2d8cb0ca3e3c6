using System;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;

namespace Lanlavik.Porc.Core.Breeding.SowsGroups
{
    /// <summary>
    /// Assigns the sows of the <see cref="SowsGroupSowParameter"/> the form is shown with to a static group;
    /// the module saves the assignment when the dialog is validated.
    /// </summary>
    public partial class InputSowsGroupAssignToForm : UIForm
    {
        private void InitializeModule()
        {
            this.InternalModule = UIModuleFactory.CreateModule<InputSowsGroupAssignToModule>();
        }

        public InputSowsGroupAssignToModule Module
        {
            get { return (InputSowsGroupAssignToModule)this.InternalModule; }
        }

        public InputSowsGroupAssignToForm()
        {
            InitializeComponent();

            InitializeModule();

            base.PrepareParamChanged += new EventHandler<ParamChangeEventArgs>(this.InputSowsGroupAssignToForm_PrepareParamChanged);
        }

        private void InputSowsGroupAssignToForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        {
            // The callers show the form with the sows to assign, before the lookup opens.
            Module.Load((SowsGroupSowParameter)e.Param);
        }
    }
}
