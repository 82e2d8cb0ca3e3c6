/*
 * Shows remark list values in a grid that is always sorted ascending on each item's Sort property.
 * The form gets its module from the PrepareParamChanged event. If the parameter is a
 * RemarkListValueParameter with a context, it reuses the module held by that context and loads it
 * with the parameter. Otherwise the factory creates a new module. Module only casts
 * InternalModule, so it has a value only after one of these two paths has run.
 */
using System.ComponentModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Progiciel.Windows;

namespace Lanlavik.Porc.Core.Common.Remarks
{
    /// <summary>
    /// Interaction logic for InputRemarkListValueForm.xaml
    /// </summary>
    public partial class InputRemarkListValueForm : UIForm
    {
        private void InitializeModule()
        {
            this.InternalModule = UIModuleFactory.CreateModule<InputRemarkListValueModule>();
        }

        public InputRemarkListValueModule Module
        {
            get { return (InputRemarkListValueModule)this.InternalModule; }
        }

        public override bool IsScrollableDefault
        {
            get { return false; }
        }

        public InputRemarkListValueForm()
        {
            InitializeComponent();

            // The sort is applied to the grid's view, so rows show in Sort order whatever order
            // the module supplies them in.
            xRemarkListValueGrid.Items.SortDescriptions.Add(new SortDescription("Sort", ListSortDirection.Ascending));

            this.PrepareParamChanged += new System.EventHandler<ParamChangeEventArgs>(InputRemarkListValueForm_PrepareParamChanged);
        }

        void InputRemarkListValueForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        {
            // A parameter of another type, or one without a context, falls through to a new empty
            // module rather than leaving the previous one in place.
            if (e.Param is RemarkListValueParameter RemarkListValueParam && RemarkListValueParam.Context != null)
            {
                InputRemarkListValueModule context = RemarkListValueParam.Context.InstanceFor<InputRemarkListValueModule>(InputRemarkListValueModule.Description);
                // InternalModule must be assigned before Load, because Module reads it back
                // through a cast.
                this.InternalModule = context;
                Module.Load(RemarkListValueParam);
            }
            else
                InitializeModule();
        }
    }
}
