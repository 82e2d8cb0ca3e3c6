/*
 * Hosts the health-analysis filter view and, whenever its data context becomes a
 * FilterHealthAnalysisModule, hands that module's navigation manager to the embedded xNavigation
 * control so both work on the same manager.
 */
using System.Windows;
using System.Windows.Controls;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Porc.Core.Company.Navigations;

namespace Lanlavik.Porc.Core.Health.Results.HealthAnalyses {
    /// <summary>
    /// Interaction logic for FilterHealthAnalysisControl.xaml
    /// </summary>
    public partial class FilterHealthAnalysisControl : Windows.UIControl {

        /// <summary>
        /// Constructor
        /// </summary>
        public FilterHealthAnalysisControl() {
            InitializeComponent();
            this.DataContextChanged += new DependencyPropertyChangedEventHandler(FilterHealthAnalysisControl_DataContextChanged);
        }

        void FilterHealthAnalysisControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e) {
            // Null or a data context of any other type leaves xNavigation with whatever manager it
            // already holds.
            if (e.NewValue != null && e.NewValue is FilterHealthAnalysisModule) {
                xNavigation.NavigationManager = ((FilterHealthAnalysisModule)e.NewValue).NavigationManager;
            }

        }
        
    }
}
