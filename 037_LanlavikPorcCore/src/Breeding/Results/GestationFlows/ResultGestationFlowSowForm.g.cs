#pragma warning disable 1591

namespace Lanlavik.Porc.Core.Breeding.Results.GestationFlows {
    
    
    /// <summary>
    /// ResultGestationFlowSowForm
    /// </summary>
    public class ResultGestationFlowSowForm : Lanlavik.Progiciel.Windows.UIForm, System.Windows.Markup.IComponentConnector {
        
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlowSowForm xResultGestationFlowSowForm;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedDataGrid xGridGestationFlow;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedDataGridTextColumn xColGestationFlowWeek;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedDataGridTextColumn xColGestationFlowRegisterNo;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedDataGridTextColumn xColGestationFlowAdditionalNo;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedDataGridTextColumn xColGestationFlowEarTag;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedDataGridLookupColumn xColGestationFlowBreedId;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedDataGridTextColumn xColGestationFlowParity;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedDataGridDatePickerColumn xColGestationFlowDate;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedDataGridTextColumn xColGestationFlowEvent;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedDataGridLookupColumn xColGestationFlowSowGroup;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedDataGridCheckBoxColumn xColGestationFlowToCull;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedDataGrid xGridGestationFlowExit;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedDataGridTextColumn xColGestationFlowExitWeek;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedDataGridTextColumn xColGestationFlowExitRegisterNo;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedDataGridTextColumn xColGestationFlowExitAdditionalNo;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedDataGridTextColumn xColGestationFlowExitEarTag;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedDataGridLookupColumn xColGestationFlowExitBreedId;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedDataGridTextColumn xColGestationFlowExitParity;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedDataGridDatePickerColumn xColGestationFlowExitDate;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedDataGridTextColumn xColGestationFlowExitEvent;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedDataGridTextColumn xColPregnancyDays;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedDataGridLookupColumn xColGestationFlowExitSowGroup;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedDataGridCheckBoxColumn xColGestationFlowExitToCull;
        
        private bool _contentLoaded;
        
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


        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/PO.Core.UI;V2.20.2.0;component/breeding/results/gestationflows/resultgestationf" +
                    "lowsowform.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\..\..\Breeding\Results\GestationFlows\ResultGestationFlowSowForm.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }
        
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily")]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            this.xResultGestationFlowSowForm = ((Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlowSowForm)(target));
            return;
            case 2:
            this.xGridGestationFlow = ((Lanlavik.Windows.Controls.ExtendedDataGrid)(target));

            #line 162 "..\..\..\..\Breeding\Results\GestationFlows\ResultGestationFlowSowForm.xaml"
            this.xGridGestationFlow.MouseDoubleClick += new System.Windows.Input.MouseButtonEventHandler(this.xGridGestationFlow_MouseDoubleClick);

            #line default
            #line hidden
            return;
            case 3:
            this.xColGestationFlowWeek = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
            return;
            case 4:
            this.xColGestationFlowRegisterNo = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
            return;
            case 5:
            this.xColGestationFlowAdditionalNo = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
            return;
            case 6:
            this.xColGestationFlowEarTag = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
            return;
            case 7:
            this.xColGestationFlowBreedId = ((Lanlavik.Windows.Controls.ExtendedDataGridLookupColumn)(target));
            return;
            case 8:
            this.xColGestationFlowParity = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
            return;
            case 9:
            this.xColGestationFlowDate = ((Lanlavik.Windows.Controls.ExtendedDataGridDatePickerColumn)(target));
            return;
            case 10:
            this.xColGestationFlowEvent = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
            return;
            case 11:
            this.xColGestationFlowSowGroup = ((Lanlavik.Windows.Controls.ExtendedDataGridLookupColumn)(target));
            return;
            case 12:
            this.xColGestationFlowToCull = ((Lanlavik.Windows.Controls.ExtendedDataGridCheckBoxColumn)(target));
            return;
            case 13:
            this.xGridGestationFlowExit = ((Lanlavik.Windows.Controls.ExtendedDataGrid)(target));

            #line 291 "..\..\..\..\Breeding\Results\GestationFlows\ResultGestationFlowSowForm.xaml"
            this.xGridGestationFlowExit.MouseDoubleClick += new System.Windows.Input.MouseButtonEventHandler(this.xGridGestationFlowExit_MouseDoubleClick);

            #line default
            #line hidden
            return;
            case 14:
            this.xColGestationFlowExitWeek = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
            return;
            case 15:
            this.xColGestationFlowExitRegisterNo = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
            return;
            case 16:
            this.xColGestationFlowExitAdditionalNo = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
            return;
            case 17:
            this.xColGestationFlowExitEarTag = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
            return;
            case 18:
            this.xColGestationFlowExitBreedId = ((Lanlavik.Windows.Controls.ExtendedDataGridLookupColumn)(target));
            return;
            case 19:
            this.xColGestationFlowExitParity = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
            return;
            case 20:
            this.xColGestationFlowExitDate = ((Lanlavik.Windows.Controls.ExtendedDataGridDatePickerColumn)(target));
            return;
            case 21:
            this.xColGestationFlowExitEvent = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
            return;
            case 22:
            this.xColPregnancyDays = ((Lanlavik.Windows.Controls.ExtendedDataGridTextColumn)(target));
            return;
            case 23:
            this.xColGestationFlowExitSowGroup = ((Lanlavik.Windows.Controls.ExtendedDataGridLookupColumn)(target));
            return;
            case 24:
            this.xColGestationFlowExitToCull = ((Lanlavik.Windows.Controls.ExtendedDataGridCheckBoxColumn)(target));
            return;
            }
            this._contentLoaded = true;
        }
    }
}

#pragma warning restore 1591
