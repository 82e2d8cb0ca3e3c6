namespace Lanlavik.Windows.Controls
{
  using System;
  using System.Collections;
  using System.Diagnostics.CodeAnalysis;
  using System.Windows.Data;
  using System.Globalization;

  /// <summary>
  /// Convertisseur de valeur pour le comptage des éléments.
  /// </summary>
  public class LookupSelectionCountConverter : IMultiValueConverter
  {
    #region IMultiValueConverter Membres

    /// <summary>
    /// Convertisseur de décompte.
    /// </summary>
    /// <param name="values">Tableau des valeurs.</param>
    /// <param name="targetType">Type du paramètre target.</param>
    /// <param name="parameter">Paramètre de convertisseur.</param>
    /// <param name="culture">Culture.</param>
    /// <returns>Le nombre d'éléments à afficher.</returns>
    public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      // "-1" marks a count that cannot be computed because the bindings are not ready.
      if (values == null || values.Length < 2)
      {
        return "-1";
      }

      var dataGrid = values[1] as ExtendedDataGrid;
      if (dataGrid == null)
      {
        return "-1";
      }

      // The result is always a string so it can be shown directly in text.
      if (dataGrid.Items.Count == 0)
      {
        return "0";
      }

      var parameterString = (string)parameter;
      if (dataGrid.Items.Count == 1)
      {
        // A grid that allows adding rows holds only the new-item placeholder when it is empty, so
        // it must not be counted as one item.
        if (dataGrid.Items[0] == CollectionView.NewItemPlaceholder)
        {
          if (string.Equals(parameterString, "SelectionCount", StringComparison.Ordinal))
          {
            return "0";
          }
        }
        else
        {
          return "1";
        }
      }

      switch (parameterString)
      {
        case "SelectionCount":
          // values[0] must be an int here, or the cast throws.
          var countResult = ((int)values[0]);
          if (countResult != 0)
          {
            return countResult.ToString(CultureInfo.InvariantCulture);
          }

          // A zero selection count is shown as "1".
          return "1";
        default:
          // The full source list count is preferred over values[0].
          var itemsSource = dataGrid.ItemsSource as IList;
          if (itemsSource != null)
          {
            return itemsSource.Count.ToString(CultureInfo.InvariantCulture);
          }

          return values[0].ToString();
      }
    }

    /// <summary>
    /// Converti une valeur.
    /// </summary>
    /// <param name="value">Valeur à convertir.</param>
    /// <param name="targetTypes">Le type de la valeur.</param>
    /// <param name="parameter">Objet parametre.</param>
    /// <param name="culture">Culture utilisée.</param>
    /// <returns>La valeur convertie.</returns>
    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
    {
      throw new NotImplementedException();
    }

    #endregion
  }
}
