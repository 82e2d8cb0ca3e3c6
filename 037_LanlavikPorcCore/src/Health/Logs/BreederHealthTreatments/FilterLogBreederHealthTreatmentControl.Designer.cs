namespace Lanlavik.Porc.Core.Health.Logs.BreederHealthTreatments
{
    using System.CodeDom.Compiler;
    using System.Windows;

    /// <summary>
    /// User control allowing to filter log breeder healt treatments
    /// </summary>
    public class FilterLogBreederHealthTreatmentControl : Lanlavik.Windows.UIControl, System.Windows.Markup.IComponentConnector
    {
        #region xBindings
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification="This field instance is effectively used by the form designer, but inaccessible via the code")]
        internal Lanlavik.Porc.Core.Company.Navigations.NavigationControl xNavigation;
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification="This field instance is effectively used by the form designer, but inaccessible via the code")]
        internal Lanlavik.Windows.Controls.ExtendedDatePicker xDateFrom;
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification="This field instance is effectively used by the form designer, but inaccessible via the code")]
        internal Lanlavik.Windows.Controls.ExtendedDatePicker xDateTo;
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification="This field instance is effectively used by the form designer, but inaccessible via the code")]
        internal Lanlavik.Porc.Core.Common.Controls.FilterLogCommandControl xFilterLogCommandControl;
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification="This field instance is effectively used by the form designer, but inaccessible via the code")]
        internal Lanlavik.Windows.Controls.Lookup xHealthReasonModalLookup;
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification="This field instance is effectively used by the form designer, but inaccessible via the code")]
        internal Lanlavik.Windows.Controls.Lookup xVeterinaryProductModalLookup;
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification="This field instance is effectively used by the form designer, but inaccessible via the code")]
        internal Lanlavik.Windows.Controls.ExtendedTextBox xRegisterNo;
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification="This field instance is effectively used by the form designer, but inaccessible via the code")]
        internal Lanlavik.Windows.Controls.Lookup xTreatmentKind;
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification="This field instance is effectively used by the form designer, but inaccessible via the code")]
        internal Lanlavik.Windows.Controls.Lookup xTreatmentNature;
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification="This field instance is effectively used by the form designer, but inaccessible via the code")]
        internal Lanlavik.Windows.Controls.Lookup xSex;
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification="This field instance is effectively used by the form designer, but inaccessible via the code")]
        internal Lanlavik.Windows.Controls.Lookup xBatchs;
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification="This field instance is effectively used by the form designer, but inaccessible via the code")]
        internal Lanlavik.Windows.Controls.Lookup xGroups;
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification="This field instance is effectively used by the form designer, but inaccessible via the code")]
        internal Lanlavik.Windows.Controls.Lookup xLocalization;
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification="This field instance is effectively used by the form designer, but inaccessible via the code")]
        internal Lanlavik.Windows.Controls.Lookup xToCull;
        private bool _contentLoaded;
     
        #endregion xBindings
        #region Constructor
        /// <summary>
        /// Default constructor.
        /// </summary>
        public FilterLogBreederHealthTreatmentControl() : base()
        {
            this.InitializeComponent();

            this.DataContextChanged += new DependencyPropertyChangedEventHandler(FilterLogBreederHealthTreatmentControl_DataContextChanged);
        }

        private void FilterLogBreederHealthTreatmentControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue != null)
            {
                if (e.NewValue is FilterLogBreederHealthTreatmentModule)
                {
                    this.xNavigation.NavigationManager = (e.NewValue as FilterLogBreederHealthTreatmentModule).NavigationManager;
                }
            }
        }
        #endregion
        #region InitializeComponent

        [System.Diagnostics.DebuggerNonUserCode()]
        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/PO.Core.UI;V2.20.2.0;component/health/logs/breederhealthtreatments/filterlogbre" +
                    "ederhealthtreatmentcontrol.xaml", System.UriKind.Relative);
            
            System.Windows.Application.LoadComponent(this, resourceLocater);
        }
        #endregion

        #region ISupportEventBinding Members

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        internal System.Delegate _CreateDelegate(System.Type delegateType, string handler)
        {
            return System.Delegate.CreateDelegate(delegateType, this, handler);
        }
        
        #pragma warning disable 1591
        
        [System.Diagnostics.DebuggerNonUserCode()]
        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            this.xNavigation = ((Lanlavik.Porc.Core.Company.Navigations.NavigationControl)(target));
            return;
            case 2:
            this.xDateFrom = ((Lanlavik.Windows.Controls.ExtendedDatePicker)(target));
            return;
            case 3:
            this.xDateTo = ((Lanlavik.Windows.Controls.ExtendedDatePicker)(target));
            return;
            case 4:
            this.xFilterLogCommandControl = ((Lanlavik.Porc.Core.Common.Controls.FilterLogCommandControl)(target));
            return;
            case 5:
            this.xHealthReasonModalLookup = ((Lanlavik.Windows.Controls.Lookup)(target));
            return;
            case 6:
            this.xVeterinaryProductModalLookup = ((Lanlavik.Windows.Controls.Lookup)(target));
            return;
            case 7:
            this.xRegisterNo = ((Lanlavik.Windows.Controls.ExtendedTextBox)(target));
            return;
            case 8:
            this.xTreatmentKind = ((Lanlavik.Windows.Controls.Lookup)(target));
            return;
            case 9:
            this.xTreatmentNature = ((Lanlavik.Windows.Controls.Lookup)(target));
            return;
            case 10:
            this.xSex = ((Lanlavik.Windows.Controls.Lookup)(target));
            return;
            case 11:
            this.xBatchs = ((Lanlavik.Windows.Controls.Lookup)(target));
            return;
            case 12:
            this.xGroups = ((Lanlavik.Windows.Controls.Lookup)(target));
            return;
            case 13:
            this.xLocalization = ((Lanlavik.Windows.Controls.Lookup)(target));
            return;
            case 14:
            this.xToCull = ((Lanlavik.Windows.Controls.Lookup)(target));
            return;
            }
            this._contentLoaded = true;
        }

        #pragma warning restore 1591
        #endregion
    }
}
