#pragma warning disable 1591

namespace Lanlavik.Porc.Core.Breeding.Preferences {
    
    
    /// <summary>
    /// InputPreferenceTargetAlertForm
    /// </summary>
    public class InputPreferenceTargetAlertForm : Lanlavik.Progiciel.Windows.UIForm, System.Windows.Markup.IComponentConnector {
        
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Porc.Core.Company.Navigations.NavigationControl xNavigation;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedTabControl xTabControl;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedTabItem xFarm;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedTextBox xFarmFirstFarrowingAgeTarget;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedTextBox xFarmAnnualTurnoverRateTarget;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedTextBox xFarmFirstWeaningsRateTarget;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedTextBox xFarmEntryFirstCoveringIntervalTarget;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedTextBox xFarmFertilizingShiftedFirstCoveringRate;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedTextBox xFarmAnnualOutputRateTarget;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedTextBox xFarmParitiesNumberPerReformedSowTarget;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedTextBox xFarmLastWeaningOutputIntervalTarget;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedTextBox xFarmLastWeaningOutputIntervalAlert;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedTabItem xBatch;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedTextBox xBatchPeriod;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedTextBox xBatchCoveringNumberTarget;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedTextBox xBatchCoveredGiltsNumberTarget;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedTextBox BatchCoveredSowsNumberTarget;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedTextBox xBatchInPigSowsNumberTarget;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedTextBox xBatchFertilityRateTarget;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedTextBox xBatchReturnsToHeatNumberTarget;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedTextBox xBatchReturnsToHeatRateTarget;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedTextBox xBatchFarrowingNumberTarget;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedTextBox xBatchFarrowingRateTarget;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedTextBox xBatchTotalBornNumberTarget;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedTextBox xBatchLivebornNumberTarget;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedTextBox xBatchWeanedPigletsNumberTarget;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedTextBox xBatchCoveringGroupNumberByYearTarget;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedTabItem xCareer;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedTextBox xCareerWeaning1stCoveringIntervalTarget;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedTextBox xCareerWeaning1stCoveringIntervalAlert;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedTextBox xCareerWeaningFertCoveringIntervalTarget;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedTextBox xCareerWeaningFertCoveringIntervalAlert;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedTextBox xCareerBetweenTwoFarrowingsIntervalTarget;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedTextBox xCareerBetweenTwoFarrowingsIntervalAlert;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedTextBox xCareerFertilityRateTarget;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedTextBox xCareerFertilityRateAlert;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedTextBox xCareerTotalBornNumberByLitterTarget;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedTextBox xCareerTotalBornNumberByLitterAlert;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedTextBox xCareerStillbornNumberByLitterTarget;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedTextBox xCareerStillbornNumberByLitterAlert;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedTextBox xCareerLivebornNumberByLitterTarget;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedTextBox xCareerLivebornNumberByLitterAlert;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedTextBox xCareerWeanedPigletsNumberByLitterTarget;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedTextBox xCareerWeanedPigletsNumberoByLitterAlert;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedTextBox xCareerWeanedNumberBySowByYearTarget;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedTextBox xCareerWeanedNumberBySowByYearAlert;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedTextBox xCareerStillbornRateOnTotalBornTarget;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedTextBox xCareerStillbornRateOnTotalBornAlert;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedTextBox xCareerMortalityRateOnLivebornTarget;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedTextBox xCareerMortalityRateOnLivebornAlert;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedTextBox xCareerMortalityRateOnTotalBornTarget;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedTextBox xCareerMortalityRateOnTotalBornAlert;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedTextBox xCareerAveragegWeightWeanedPigletTarget;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedTextBox xCareerAverageWeightWeanedPigletAlert;
        
        private bool _contentLoaded;
        
        private void InitializeModule() {
            base.InternalModule = Lanlavik.Windows.Data.UIModuleFactory.CreateModule<InputPreferenceTargetAlertModule>();
        }
        
        /// <summary>
        /// InternalModule
        /// </summary>
        public InputPreferenceTargetAlertModule Module {
            get {
                return ((InputPreferenceTargetAlertModule)(InternalModule));
            }
            set {
                InternalModule = value;
            }
        }
        
        public override bool IsScrollableDefault {
            get {
                return false;
            }
        }
        /// <summary>
        /// Constructeur de la classe
        /// </summary>
        public InputPreferenceTargetAlertForm() {
            this.InitializeComponent();
        	this.InitializeModule();
            base.PrepareParamChanged += new System.EventHandler<Lanlavik.Windows.ParamChangeEventArgs>(InputPreferenceTargetAlertForm_PrepareParamChanged);
            this.xNavigation.NavigationManager = this.Module.NavigationManager;
            this.xTabControl.SelectionChanging += new Lanlavik.Windows.Controls.SelectionChangingEventHandler(this.xTabControl_SelectionChanging);
        }
        
        private void InputPreferenceTargetAlertForm_PrepareParamChanged(object sender, Lanlavik.Windows.ParamChangeEventArgs e)
        {
            InputPreferenceTargetAlertTabItem? TabItemToDisplay = e.Param as InputPreferenceTargetAlertTabItem?;
            this.Module.SelectTabItem(TabItemToDisplay);
        }
        
        private void xTabControl_SelectionChanging(object sender, Lanlavik.Windows.Controls.SelectionChangingEventArgs e)
        {
            e.Cancel = !this.Module.CheckTabControl(Lanlavik.Data.EnumHelper.GetValueOfEnum<InputPreferenceTargetAlertTabItem>(((System.Windows.FrameworkElement)(e.CurrentTabItem)).Name));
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
            System.Uri resourceLocater = new System.Uri("/PO.Core.UI;V2.20.2.0;component/breeding/preferences/inputpreferencetargetalertform.xaml" +
                    "", System.UriKind.Relative);
            
            System.Windows.Application.LoadComponent(this, resourceLocater);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal System.Delegate _CreateDelegate(System.Type delegateType, string handler) {
            return System.Delegate.CreateDelegate(delegateType, this, handler);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily")]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            this.xNavigation = ((Lanlavik.Porc.Core.Company.Navigations.NavigationControl)(target));
            return;
            case 2:
            this.xTabControl = ((Lanlavik.Windows.Controls.ExtendedTabControl)(target));
            return;
            case 3:
            this.xFarm = ((Lanlavik.Windows.Controls.ExtendedTabItem)(target));
            return;
            case 4:
            this.xFarmFirstFarrowingAgeTarget = ((Lanlavik.Windows.Controls.ExtendedTextBox)(target));
            return;
            case 5:
            this.xFarmAnnualTurnoverRateTarget = ((Lanlavik.Windows.Controls.ExtendedTextBox)(target));
            return;
            case 6:
            this.xFarmFirstWeaningsRateTarget = ((Lanlavik.Windows.Controls.ExtendedTextBox)(target));
            return;
            case 7:
            this.xFarmEntryFirstCoveringIntervalTarget = ((Lanlavik.Windows.Controls.ExtendedTextBox)(target));
            return;
            case 8:
            this.xFarmFertilizingShiftedFirstCoveringRate = ((Lanlavik.Windows.Controls.ExtendedTextBox)(target));
            return;
            case 9:
            this.xFarmAnnualOutputRateTarget = ((Lanlavik.Windows.Controls.ExtendedTextBox)(target));
            return;
            case 10:
            this.xFarmParitiesNumberPerReformedSowTarget = ((Lanlavik.Windows.Controls.ExtendedTextBox)(target));
            return;
            case 11:
            this.xFarmLastWeaningOutputIntervalTarget = ((Lanlavik.Windows.Controls.ExtendedTextBox)(target));
            return;
            case 12:
            this.xFarmLastWeaningOutputIntervalAlert = ((Lanlavik.Windows.Controls.ExtendedTextBox)(target));
            return;
            case 13:
            this.xBatch = ((Lanlavik.Windows.Controls.ExtendedTabItem)(target));
            return;
            case 14:
            this.xBatchPeriod = ((Lanlavik.Windows.Controls.ExtendedTextBox)(target));
            return;
            case 15:
            this.xBatchCoveringNumberTarget = ((Lanlavik.Windows.Controls.ExtendedTextBox)(target));
            return;
            case 16:
            this.xBatchCoveredGiltsNumberTarget = ((Lanlavik.Windows.Controls.ExtendedTextBox)(target));
            return;
            case 17:
            this.BatchCoveredSowsNumberTarget = ((Lanlavik.Windows.Controls.ExtendedTextBox)(target));
            return;
            case 18:
            this.xBatchInPigSowsNumberTarget = ((Lanlavik.Windows.Controls.ExtendedTextBox)(target));
            return;
            case 19:
            this.xBatchFertilityRateTarget = ((Lanlavik.Windows.Controls.ExtendedTextBox)(target));
            return;
            case 20:
            this.xBatchReturnsToHeatNumberTarget = ((Lanlavik.Windows.Controls.ExtendedTextBox)(target));
            return;
            case 21:
            this.xBatchReturnsToHeatRateTarget = ((Lanlavik.Windows.Controls.ExtendedTextBox)(target));
            return;
            case 22:
            this.xBatchFarrowingNumberTarget = ((Lanlavik.Windows.Controls.ExtendedTextBox)(target));
            return;
            case 23:
            this.xBatchFarrowingRateTarget = ((Lanlavik.Windows.Controls.ExtendedTextBox)(target));
            return;
            case 24:
            this.xBatchTotalBornNumberTarget = ((Lanlavik.Windows.Controls.ExtendedTextBox)(target));
            return;
            case 25:
            this.xBatchLivebornNumberTarget = ((Lanlavik.Windows.Controls.ExtendedTextBox)(target));
            return;
            case 26:
            this.xBatchWeanedPigletsNumberTarget = ((Lanlavik.Windows.Controls.ExtendedTextBox)(target));
            return;
            case 27:
            this.xBatchCoveringGroupNumberByYearTarget = ((Lanlavik.Windows.Controls.ExtendedTextBox)(target));
            return;
            case 28:
            this.xCareer = ((Lanlavik.Windows.Controls.ExtendedTabItem)(target));
            return;
            case 29:
            this.xCareerWeaning1stCoveringIntervalTarget = ((Lanlavik.Windows.Controls.ExtendedTextBox)(target));
            return;
            case 30:
            this.xCareerWeaning1stCoveringIntervalAlert = ((Lanlavik.Windows.Controls.ExtendedTextBox)(target));
            return;
            case 31:
            this.xCareerWeaningFertCoveringIntervalTarget = ((Lanlavik.Windows.Controls.ExtendedTextBox)(target));
            return;
            case 32:
            this.xCareerWeaningFertCoveringIntervalAlert = ((Lanlavik.Windows.Controls.ExtendedTextBox)(target));
            return;
            case 33:
            this.xCareerBetweenTwoFarrowingsIntervalTarget = ((Lanlavik.Windows.Controls.ExtendedTextBox)(target));
            return;
            case 34:
            this.xCareerBetweenTwoFarrowingsIntervalAlert = ((Lanlavik.Windows.Controls.ExtendedTextBox)(target));
            return;
            case 35:
            this.xCareerFertilityRateTarget = ((Lanlavik.Windows.Controls.ExtendedTextBox)(target));
            return;
            case 36:
            this.xCareerFertilityRateAlert = ((Lanlavik.Windows.Controls.ExtendedTextBox)(target));
            return;
            case 37:
            this.xCareerTotalBornNumberByLitterTarget = ((Lanlavik.Windows.Controls.ExtendedTextBox)(target));
            return;
            case 38:
            this.xCareerTotalBornNumberByLitterAlert = ((Lanlavik.Windows.Controls.ExtendedTextBox)(target));
            return;
            case 39:
            this.xCareerStillbornNumberByLitterTarget = ((Lanlavik.Windows.Controls.ExtendedTextBox)(target));
            return;
            case 40:
            this.xCareerStillbornNumberByLitterAlert = ((Lanlavik.Windows.Controls.ExtendedTextBox)(target));
            return;
            case 41:
            this.xCareerLivebornNumberByLitterTarget = ((Lanlavik.Windows.Controls.ExtendedTextBox)(target));
            return;
            case 42:
            this.xCareerLivebornNumberByLitterAlert = ((Lanlavik.Windows.Controls.ExtendedTextBox)(target));
            return;
            case 43:
            this.xCareerWeanedPigletsNumberByLitterTarget = ((Lanlavik.Windows.Controls.ExtendedTextBox)(target));
            return;
            case 44:
            this.xCareerWeanedPigletsNumberoByLitterAlert = ((Lanlavik.Windows.Controls.ExtendedTextBox)(target));
            return;
            case 45:
            this.xCareerWeanedNumberBySowByYearTarget = ((Lanlavik.Windows.Controls.ExtendedTextBox)(target));
            return;
            case 46:
            this.xCareerWeanedNumberBySowByYearAlert = ((Lanlavik.Windows.Controls.ExtendedTextBox)(target));
            return;
            case 47:
            this.xCareerStillbornRateOnTotalBornTarget = ((Lanlavik.Windows.Controls.ExtendedTextBox)(target));
            return;
            case 48:
            this.xCareerStillbornRateOnTotalBornAlert = ((Lanlavik.Windows.Controls.ExtendedTextBox)(target));
            return;
            case 49:
            this.xCareerMortalityRateOnLivebornTarget = ((Lanlavik.Windows.Controls.ExtendedTextBox)(target));
            return;
            case 50:
            this.xCareerMortalityRateOnLivebornAlert = ((Lanlavik.Windows.Controls.ExtendedTextBox)(target));
            return;
            case 51:
            this.xCareerMortalityRateOnTotalBornTarget = ((Lanlavik.Windows.Controls.ExtendedTextBox)(target));
            return;
            case 52:
            this.xCareerMortalityRateOnTotalBornAlert = ((Lanlavik.Windows.Controls.ExtendedTextBox)(target));
            return;
            case 53:
            this.xCareerAveragegWeightWeanedPigletTarget = ((Lanlavik.Windows.Controls.ExtendedTextBox)(target));
            return;
            case 54:
            this.xCareerAverageWeightWeanedPigletAlert = ((Lanlavik.Windows.Controls.ExtendedTextBox)(target));
            return;
            }
            this._contentLoaded = true;
        }
    }
}

#pragma warning restore 1591
