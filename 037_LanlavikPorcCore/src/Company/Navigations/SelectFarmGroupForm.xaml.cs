using System.Diagnostics.CodeAnalysis;
using System.Windows.Input;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;

namespace Lanlavik.Porc.Core.Company.Navigations
{
    /// <summary>
    /// This form allows you to select one or more farm groups
    /// </summary>
    public partial class SelectFarmGroupForm : UIForm
    {

        private void InitializeModule()
        {
            this.InternalModule = UIModuleFactory.CreateModule<SelectFarmGroupModule>();
        }
        #region Properties
        /// <summary>
        /// Module
        /// </summary>
        public SelectFarmGroupModule Module
        {
            // The cast throws if InternalModule was set to a module of another type.
            get { return (SelectFarmGroupModule)this.InternalModule; }
            set { this.InternalModule = value; }
        }
        /// <summary>
        /// The form manages its own scrolling inside the grids instead of using the default scroll
        /// container.
        /// </summary>
        public override bool IsScrollableDefault
        {
            get { return false; }
        }
        #endregion


        /// <summary>
        /// Constructor
        /// </summary>
        public SelectFarmGroupForm()
        {
            this.InitializeComponent();
            // InitializeComponent runs first, so the named controls exist before the module is
            // created and bound.
            InitializeModule();

            // The filter control gets the module's FilterModule as its data context, so this must
            // run after InitializeModule has created the module.
            xFilterControl.DataContext = this.Module.FilterModule;

            //since we have a ControlTemplate, we can not use a Keybinding
            xContentDDC.PreviewKeyDown += SelectFarmGroupForm_PreviewKeyDown;
        }

        /// <summary>
        /// Handled on the content control's preview (tunnelling) pass, so Enter is caught before
        /// child controls such as the grids receive it.
        /// </summary>
        void SelectFarmGroupForm_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                // Enter confirms the selection through the same OkCommand the form's OK action
                // uses.
                this.Module.OkCommand.Execute(null);
                // Marking the event handled stops the grids from also processing Enter, for
                // example by moving to the next row.
                e.Handled = true;
            }
        }
    }
}
