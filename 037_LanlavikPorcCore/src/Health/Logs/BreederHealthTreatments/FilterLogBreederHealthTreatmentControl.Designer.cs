namespace Lanlavik.Porc.Core.Health.Logs.BreederHealthTreatments
{
    using System.CodeDom.Compiler;
    using System.Windows;

    /// <summary>
    /// User control allowing to filter log breeder healt treatments
    /// </summary>
    public partial class FilterLogBreederHealthTreatmentControl : Lanlavik.Windows.UIControl, System.Windows.Markup.IComponentConnector
    {
        // The named elements, InitializeComponent and Connect are built from FilterLogBreederHealthTreatmentControl.xaml.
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
    }
}
