/*
 * Code-behind for a filter control that hands its navigation element the navigation manager of
 * whichever filter module becomes its data context. The constructor loads the XAML, then
 * subscribes to DataContextChanged so that each new module context is wired in.
 */
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Data;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Health.WorkSheets.Breeders;
using Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment;


namespace Lanlavik.Porc.Core.Health.WorkSheets.Breeders
{
    /// <summary>
    /// Interaction logic for FilterWorkSheetBreederHealthTreatmentControl.xaml
    /// </summary>
    public partial class FilterWorkSheetBreederHealthTreatmentControl : UIControl
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the FilterWorkSheetBreederHealthTreatmentControl class.
        /// </summary>
        public FilterWorkSheetBreederHealthTreatmentControl()
        {
            InitializeComponent();
            // Subscribing after InitializeComponent means xNavigation already exists whenever the
            // handler runs.
            DataContextChanged += FilterWorkSheetBreederHealthTreatmentControl_DataContextChanged;
        }

        #endregion

        #region Overrides

        /// <summary>
        /// DataContext change event
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">DependencyPropertyChangedEventArgs</param>
        private void FilterWorkSheetBreederHealthTreatmentControl_DataContextChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            // A null context, or one of any other type, leaves xNavigation with the manager it
            // already had rather than clearing it.
            if (e.NewValue != null && e.NewValue is FilterWorkSheetBreederHealthTreatmentModule)
            {
                this.xNavigation.NavigationManager = ((FilterWorkSheetBreederHealthTreatmentModule)e.NewValue).NavigationManager;
            }
        }

        #endregion
    }
}
