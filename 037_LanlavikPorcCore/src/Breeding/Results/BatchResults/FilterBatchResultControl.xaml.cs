/*
 * Code-behind for a filter view: whenever its data context becomes a FilterBatchResultModule, the
 * module's navigation manager is handed to both navigation elements declared in the markup, so the
 * two elements and the module share one manager.
 */
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Porc.Core.Breeding.Results.BatchResults.ResultBatchResult;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.Porc.Core.Breeding.Results.BatchResults
{
    public partial class FilterBatchResultControl
    {
        #region - Constructeur -

        /// <summary>
        /// Initializes a new instance of the <see cref="FilterBatchResultControl"/> class.
        /// </summary>
        public FilterBatchResultControl()
        {
            this.InitializeComponent();
            // Listening for data context changes, rather than reading DataContext once, also
            // covers a context that is assigned or replaced after construction.
            this.DataContextChanged += new DependencyPropertyChangedEventHandler(FilterBatchResultControl_DataContextChanged);
        }

        #endregion

        #region - Evenements -

        void FilterBatchResultControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue != null && e.NewValue is FilterBatchResultModule)
            {
                this.xNavigation.NavigationManager = ((FilterBatchResultModule)e.NewValue).NavigationManager;
                this.xNavigation2.NavigationManager = ((FilterBatchResultModule)e.NewValue).NavigationManager;
            }
        }

        #endregion
    }
}
