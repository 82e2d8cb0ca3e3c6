#pragma warning disable 1591

namespace Lanlavik.Porc.Core.Breeding.Results.GestationFlows {
    
    
    /// <summary>
    /// ResultGestationFlowSowForm
    /// </summary>
    public partial class ResultGestationFlowSowForm : Lanlavik.Progiciel.Windows.UIForm, System.Windows.Markup.IComponentConnector {
        // The named elements, InitializeComponent and Connect are built from ResultGestationFlowSowForm.xaml.

        private void InitializeModule() {
            base.InternalModule = ((Lanlavik.Windows.Data.Internal.IUIModule)(Lanlavik.Windows.Data.UIModuleFactory.CreateModule<Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlowSowModule>()));
        }
        
        public new Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlowSowModule Module {
            get {
                return ((Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlowSowModule)(base.InternalModule));
            }
        }
        
        public override bool IsScrollableDefault {
            get {
                return false;
            }
        }
        
        public ResultGestationFlowSowForm() {
            this.InitializeComponent();
            base.PrepareParamChanged += new System.EventHandler<Lanlavik.Windows.ParamChangeEventArgs>(this.ResultGestationFlowSowForm_PrepareParamChanged);
        }
        
        private void ResultGestationFlowSowForm_PrepareParamChanged(object sender, Lanlavik.Windows.ParamChangeEventArgs e) {
            if ((this.Module == null)) {
                this.InitializeModule();
                if (((e.Param != null) 
                            && (e.Param is Lanlavik.Porc.Core.Breeding.Results.GestationFlows.UIGestationFlowSow))) {
                    this.Module.CurrentEntity = (e.Param as Lanlavik.Porc.Core.Breeding.Results.GestationFlows.UIGestationFlowSow);
                }
            }
            else {
                if (((e.Param != null) 
                            && (e.Param is Lanlavik.Porc.Core.Breeding.Results.GestationFlows.UIGestationFlowSow))) {
                    this.Module.CurrentEntity = (e.Param as Lanlavik.Porc.Core.Breeding.Results.GestationFlows.UIGestationFlowSow);
                }
            }
        }
        
        private void xGridGestationFlow_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            Lanlavik.Windows.Controls.ExtendedDataGrid grid = (sender as Lanlavik.Windows.Controls.ExtendedDataGrid);
            if ((grid != null)) {
                Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlowSow.GestationFlowSowView view = (grid.CurrentItem as Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlowSow.GestationFlowSowView);
                if ((view != null)) {
                    this.Module.ShowResult(view.BreederId);
                }
            }
        }

        private void xGridGestationFlowExit_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            Lanlavik.Windows.Controls.ExtendedDataGrid grid = (sender as Lanlavik.Windows.Controls.ExtendedDataGrid);
            if ((grid != null))
            {
                Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlowSow.GestationFlowSowView view = (grid.CurrentItem as Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlowSow.GestationFlowSowView);
                if ((view != null))
                {
                    this.Module.ShowResult(view.BreederId);
                }
            }
        }
    }
}

#pragma warning restore 1591
