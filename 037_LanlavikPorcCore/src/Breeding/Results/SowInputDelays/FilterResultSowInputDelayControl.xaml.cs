/*
 * Code-behind for the sow input delay filter control that connects its navigation widget to the
 * NavigationManager of the FilterSowInputDelayModule set as its data context. Any other data
 * context leaves the widget as it was.
 */
using System.Windows;
using Lanlavik.Porc.Core.Breeding.Results.SowInputDelays.ResultSowInputDelay;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.Porc.Core.Breeding.Results.SowInputDelays
{

    /// <summary>
    /// Logique d'interaction pour FilterResultSowInputDelayControl.xaml
    /// </summary>
    public partial class FilterResultSowInputDelayControl
    {
        public FilterResultSowInputDelayControl()
        {
            this.InitializeComponent();
            DataContextChanged += new DependencyPropertyChangedEventHandler(FilterResultSowInputDelayControl_DataContextChanged);
        }

        private void FilterResultSowInputDelayControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // The type test alone already rules out null, so only a FilterSowInputDelayModule gets
            // its manager copied.
            if (e.NewValue != null && e.NewValue is FilterSowInputDelayModule)
            {
                this.xNavigation.NavigationManager = ((FilterSowInputDelayModule)e.NewValue).NavigationManager;
            }
        }
    }
}
