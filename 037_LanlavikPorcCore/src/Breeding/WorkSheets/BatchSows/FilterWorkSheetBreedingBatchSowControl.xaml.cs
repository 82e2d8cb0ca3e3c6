/*
 * Links navigation to the filter module: whenever this control's data context becomes a
 * FilterWorkSheetBreedingBatchSowModule, that module's navigation manager is given to the
 * xNavigation element, so both share one manager.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;

using Lanlavik.Windows.Data;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Breeding.NavigationManagers;
using Lanlavik.Porc.Core.Common.Modules;

namespace Lanlavik.Porc.Core.Breeding.WorkSheets.BatchSows {
    public partial class FilterWorkSheetBreedingBatchSowControl {
        #region Constructors

        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        public FilterWorkSheetBreedingBatchSowControl() {
            this.InitializeComponent();
            // The data context can be assigned after construction, so the link is made on each
            // change rather than here.
            this.DataContextChanged += new DependencyPropertyChangedEventHandler(this.FrameworkElement_DataContextChanged);
        }

        #endregion

        private void FrameworkElement_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // A null or different context leaves xNavigation's manager unchanged.
            if(e.NewValue != null && e.NewValue is FilterWorkSheetBreedingBatchSowModule)
            {
                this.xNavigation.NavigationManager = (((FilterWorkSheetBreedingBatchSowModule)e.NewValue).NavigationManager);
            }
        }
    }
}
