/*
 * Hosts a ResultBodyConditionDetailModule for body-condition detail results. The module is created
 * on the first parameter change and reloaded whenever the parameter is a UIBodyConditionDetail.
 * The form's detail grid is rebound on every change and is also the grid exported to Excel.
 */
using Lanlavik.Data;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;

namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions
{
    public partial class ResultBodyConditionDetailForm : UIForm
    {
        private void InitializeModule()
        {
            this.InternalModule = UIModuleFactory.CreateModule<ResultBodyConditionDetailModule>();
        }

        public ResultBodyConditionDetailModule Module
        {
            get
            {
                return (ResultBodyConditionDetailModule)this.InternalModule;
            }
        }

        public override bool IsScrollableDefault
        {
             get { return false; }
        }

        public ResultBodyConditionDetailForm()
        {
            InitializeComponent();

            PrepareParamChanged += this.ResultBodyConditionDetailForm_PrepareParamChanged;
        }

        /// <summary>
        /// The module is created on the first call; later calls reuse it and just reload it.
        /// </summary>
        private void ResultBodyConditionDetailForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        {
            if (this.Module == null)
            {
                InitializeModule();
                if (e.Param != null && e.Param is UIBodyConditionDetail)
                {
                    Module.Load((UIBodyConditionDetail)e.Param);
                }
            }
            else if (e.Param != null && e.Param is UIBodyConditionDetail)
            {
                this.Module.Load((UIBodyConditionDetail)e.Param);
            }

            // Runs on every parameter change, even when the parameter is not a
            // UIBodyConditionDetail, so the module always has the grid.
            Module.Grid = xBodyConditionDetailControl.xBodyConditionDetailGrid;
        }

        public void SaveToExcelExecute()
        {
            // Exports through the same module and grid that the parameter handler bound.
            OfficeHelper.PasteInExcelExecute(this.Module, xBodyConditionDetailControl.xBodyConditionDetailGrid, null);
        }
    }
}
