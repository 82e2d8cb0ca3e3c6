using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Descriptor;
using Lanlavik.Windows.Lookups.Internal;

namespace Lanlavik.Windows.Controls
{
  /// <summary>Logique d'interaction pour Lookup.xaml.</summary>
  public partial class LookupSelectionUserControl : UserControl
  {
    /// <summary>
    /// Obtient la grille associée au contrôle de sélection.
    /// </summary>
    public ExtendedDataGrid AssociatedDataGrid
    {
      get { return (ExtendedDataGrid)GetValue(AssociatedDataGridProperty); }
      set { SetValue(AssociatedDataGridProperty, value); }
    }

    /// <summary>
    /// Propriété de la dépendance pour la grille associée à l'affichage du décompte.
    /// </summary>
    public static readonly DependencyProperty AssociatedDataGridProperty =
              DependencyProperty.Register("AssociatedDataGrid",
                          typeof(ExtendedDataGrid),
                          typeof(LookupSelectionUserControl),
                          new PropertyMetadata(null, OnAssociatedDataGridPropertyChanged));

    /// <summary>
    /// Callback pour la modification de la propriété <see cref="AssociatedDataGridProperty"/>.
    /// </summary>
    /// <param name="d">Dépendence.</param>
    /// <param name="e">Arguments d'événement.</param>
    private static void OnAssociatedDataGridPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      LookupSelectionUserControl theControl = (LookupSelectionUserControl)d;
      if (theControl == null)
      {
        return;
      }

      // A binding left from the previous grid would keep driving Visibility, so it is cleared
      // before any new binding or the Collapsed fallback is applied.
      if (BindingOperations.IsDataBound(theControl, VisibilityProperty))
      {
        BindingOperations.ClearBinding(theControl, VisibilityProperty);
      }

      ExtendedDataGrid oldDataGrid = e.OldValue as ExtendedDataGrid;
      if (oldDataGrid != null)
      {
        // Unsubscribing from the old grid keeps it from resetting ShowOnlySelectedItems on a
        // control it no longer belongs to.
        oldDataGrid.ColumnFilterCommandExecuted -= theControl.AssociatedDataGrid_ColumnFilterCommandExecuted;
      }

      ExtendedDataGrid newDataGrid = e.NewValue as ExtendedDataGrid;
      if (newDataGrid == null)
      {
        // Without a grid there is nothing to select in, so the panel stays hidden and no handler
        // is attached.
        theControl.Visibility = Visibility.Collapsed;

        return;
      }

      // The binding is rebuilt for each new grid because its Source is the grid instance read at
      // this moment.
      theControl.CreateVisibilityBinding();
      newDataGrid.ColumnFilterCommandExecuted += theControl.AssociatedDataGrid_ColumnFilterCommandExecuted;
    }

    /// <summary>
    /// Obtient ou définit une valeur indiquant si la grille associée doit filtrer ses éléments sélectionnés.
    /// </summary>
    public bool ShowOnlySelectedItems
    {
      get { return (bool)GetValue(ShowOnlySelectedItemsProperty); }
      set { SetValue(ShowOnlySelectedItemsProperty, value); }
    }

    /// <summary>
    /// Obtient la propriété de dépendance associée à la propriété <see cref="ShowOnlySelectedItems"/>.
    /// </summary>
    public static readonly DependencyProperty ShowOnlySelectedItemsProperty = DependencyProperty.Register("ShowOnlySelectedItems", typeof(bool), typeof(LookupSelectionUserControl), new PropertyMetadata(false));

    /// <summary>
    /// Initialise les ressources statiques du type <see cref="LookupSelectionUserControl"/>.
    /// </summary>
    static LookupSelectionUserControl ()
    {
      // Hidden by default so the panel only appears once a binding proves the grid allows multiple
      // selection.
      VisibilityProperty.OverrideMetadata(typeof(LookupSelectionUserControl), new FrameworkPropertyMetadata(Visibility.Collapsed));
    }

    /// <summary>
    /// Fonction interne pour <see cref="LookupSelectionUserControl"/>.
    /// </summary>
    public LookupSelectionUserControl()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Méthode déclenchée lors du déclenchement de l'action de filtrage général
    /// des colonnes.
    /// </summary>
    /// <param name="sender">Expéditeur.</param>
    /// <param name="e">Arguments de l'événement.</param>
    private void AssociatedDataGrid_ColumnFilterCommandExecuted(object sender, EventArgs e)
    {
      // A new column filter replaces the selected-items filter, so the check box is unticked when
      // the grid filters its columns.
      if (ShowOnlySelectedItems)
      {
        ShowOnlySelectedItems = false;
      }
    }

    /// <summary>
    /// The binding reads DataContext when it is built; a DataContext set later does not change
    /// which binding was chosen.
    /// </summary>
    private void CreateVisibilityBinding()
    {
      var moduleLookup = DataContext as IUILookupModule;
      // The direct cast throws if CurrentKind is set but is not a UILookupKind; only a null module
      // gives a null here.
      var kindLookup = (UILookupKind)moduleLookup?.CurrentKind;
      var formDescriptor = (FormDescriptor)kindLookup?.ControlDescriptor;
      // Without a form descriptor the panel follows the grid selection mode alone.
      if (formDescriptor == null)
      {
        var visibilityBinding = new Binding("SelectionMode")
        {
          Source = AssociatedDataGrid,
          Converter = new SelectionModeToVisibilityConverter()
        };

        SetBinding(VisibilityProperty, visibilityBinding);
        return;
      }

      MultiBinding multiBinding = new MultiBinding()
      {
        Converter = new SelectionModeToVisibilityConverter()
      };
      // The order matters: the multi-value converter reads the descriptor flag at index 0 and the
      // selection mode at index 1.
      multiBinding.Bindings.Add(new Binding("ShowCounterAndSelectedItemsFilterCheckBox") { Source = formDescriptor });
      multiBinding.Bindings.Add(new Binding("SelectionMode") { Source = AssociatedDataGrid });
      SetBinding(VisibilityProperty, multiBinding);
    }
  }
}
