/*
 * Lets the user choose a production unit from a grid with filters. The constructor creates the
 * form's module through the module factory and binds the filter control to that module's filter
 * module. Pressing Enter in the master grid runs the module's OK command.
 */
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Input;
using Lanlavik.Porc.Core.Company.Navigations.Filters;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Input;

namespace Lanlavik.Porc.Core.Company.Navigations
{
    /// <summary>
    /// Logique d'interaction pour SelectProductionUnitForm.xaml
    /// </summary>
    public partial class SelectProductionUnitForm : UIForm
    {
        private void InitializeModule()
        {
            InternalModule = UIModuleFactory.CreateModule<SelectProductionUnitModule>();
        }

        public SelectProductionUnitModule Module
        {
            // The cast relies on InitializeModule having stored a SelectProductionUnitModule in
            // InternalModule.
            get { return (SelectProductionUnitModule) InternalModule; }
            set { InternalModule = value; }
        }

        public override bool IsScrollableDefault
        {
            get { return false; }
        }

        public SelectProductionUnitForm()
        {
            InitializeComponent();
            // Must run before the next line, which reads Module.FilterModule.
            InitializeModule();
            xFilterControl.DataContext = Module.FilterModule;
            // PreviewKeyDown tunnels, so this handler sees Enter before the grid's own key
            // handling.
            xMasterGrid.PreviewKeyDown += SelectProductionUnitForm_PreviewKeyDown;
        }

        private void SelectProductionUnitForm_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                Module.OkCommand.Execute(null);
                // Marking the key as handled stops the grid from also acting on Enter.
                e.Handled = true;
            }
        }
    }
}
