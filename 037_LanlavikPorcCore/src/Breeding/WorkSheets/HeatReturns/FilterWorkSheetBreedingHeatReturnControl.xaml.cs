/*
 * Code-behind for the heat-return filter control. Whenever its data context becomes a
 * FilterWorkSheetBreedingHeatReturnModule, it gives that module's NavigationManager to both
 * navigation elements, xNavigation and xNavigation2, so they drive the same manager.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;

using Lanlavik.Data;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;

using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.SowsGroups;
using Lanlavik.Porc.Core.Breeding.WorkSheets;
using Lanlavik.Porc.Core.Breeding.WorkSheets.HeatReturns.ResultWorkSheetBreedingHeatReturn;
using Lanlavik.Porc.Core.Common.Localizations;

namespace Lanlavik.Porc.Core.Breeding.WorkSheets.HeatReturns
{
    /// <summary>
    /// Interaction logic for FilterWorkSheetBreedingHeatReturnControl.xaml
    /// </summary>
    public partial class FilterWorkSheetBreedingHeatReturnControl : UIControl
    {
        public FilterWorkSheetBreedingHeatReturnControl()
      {
        this.InitializeComponent();
        // The handler is attached after InitializeComponent, so the named navigation elements
        // already exist when it runs. It runs again on every later data context change.
        this.DataContextChanged += new DependencyPropertyChangedEventHandler(this.FrameworkElement_DataContextChanged);
      }

      private void FrameworkElement_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
      {
        // Any other new data context, including null, leaves the managers already set on both
        // navigation elements in place.
        if (e.NewValue != null && e.NewValue is FilterWorkSheetBreedingHeatReturnModule)
        {
          this.xNavigation.NavigationManager = ((FilterWorkSheetBreedingHeatReturnModule) e.NewValue).NavigationManager;
          this.xNavigation2.NavigationManager = ((FilterWorkSheetBreedingHeatReturnModule) e.NewValue).NavigationManager;
        }
      }
    }
}
