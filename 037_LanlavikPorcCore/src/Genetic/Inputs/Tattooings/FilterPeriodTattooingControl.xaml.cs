/*
 * Declares a WPF control whose constructor loads its markup and which exposes one bindable boolean
 * dependency property, ShowBatch, that defaults to true.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;

namespace Lanlavik.Porc.Core.Genetic.Inputs.Tattooings
{
  /// <summary>
  /// Logique d'interaction pour FilterPeriodTattooingControl.xaml
  /// </summary>
  public partial class FilterPeriodTattooingControl : UIControl
  {
    //--------------------------------------------------
    #region Dependency properties

    public static readonly DependencyProperty ShowBatchProperty =
      DependencyProperty.Register("ShowBatch",
                                  typeof(bool), typeof(FilterPeriodTattooingControl), new PropertyMetadata(true));

    /// <summary>
    /// Indicateur d'affichage de la bande
    /// </summary>
    public bool ShowBatch
    {
      get
      {
        // The value comes from the dependency property system, so bindings, styles or the
        // registered default of true can supply it.
        return (bool)GetValue(ShowBatchProperty);
      }

      set
      {
        // XAML bindings call SetValue directly and skip this wrapper, so code added here would not
        // run for them.
        SetValue(ShowBatchProperty, value);
      }
    }

    #endregion

    //--------------------------------------------------
    #region Construction

    public FilterPeriodTattooingControl()
      : base()
    {
      // Loads the XAML and connects its named elements, so none of them can be used before this
      // call.
      InitializeComponent();
    }

    #endregion
  }
}
