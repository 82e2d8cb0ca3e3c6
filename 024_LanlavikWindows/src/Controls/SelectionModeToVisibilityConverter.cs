namespace Lanlavik.Windows.Controls
{
  using System;
  using System.Linq;
  using System.Diagnostics.CodeAnalysis;
  using System.Windows;
  using System.Windows.Controls;
  using System.Windows.Data;

  /// <summary>
  /// Convertisseur de valeur de mode de sélection vers une visibilité.
  /// Permet de rendre un élément visible que si le mode de sélection correspond.
  /// </summary>
  public class SelectionModeToVisibilityConverter : IValueConverter, IMultiValueConverter
  {
    #region IValueConverter Membres.

    /// <summary>
    /// Convertit une valeur.
    /// </summary>
    /// <param name="value">La valeur produite par la source de liaison.</param>
    /// <param name="targetType">Le type de la propriété de cible de liaison (non utilisé).</param>
    /// <param name="parameter">Le paramètre de convertisseur à utiliser.</param>
    /// <param name="culture">Culture à utiliser dans le convertisseur.</param>
    /// <returns>Une valeur convertie.</returns>
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      // Visible only in Extended mode; Single selection hides the panel.
      return DataGridSelectionModeToBool((DataGridSelectionMode)value) ? Visibility.Visible : Visibility.Collapsed;
    }

    /// <summary>
    /// Convertit une valeur.
    /// </summary>
    /// <param name="value">La valeur produite par la source de liaison.</param>
    /// <param name="targetType">Le type de la propriété de cible de liaison (non utilisé).</param>
    /// <param name="parameter">Le paramètre de convertisseur à utiliser.</param>
    /// <param name="culture">Culture à utiliser dans le convertisseur.</param>
    /// <returns>Une valeur convertie.</returns>
    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      throw new NotImplementedException();
    }
    #endregion

    #region IMultiValueConverter Membres

    /// <summary>
    /// Convertit les valeurs sources en une valeur pour la cible de liaison.
    /// </summary>
    /// <param name="values">Tableau de valeurs produit par les sources de liaison.</param>
    /// <param name="targetType">Le type de la propriété cible binding.</param>
    /// <param name="parameter">Le paramètre de convertisseur à utiliser. Non utilisé.</param>
    /// <param name="culture">Culture à utiliser dans le convertisseur. Non utilisé.</param>
    /// <returns>Une valeur convertie. Si la méthode retourne null, la valeur de liaison valide est utilisée.</returns>
    public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      if (values == null)
      {
        return Visibility.Collapsed;
      }

      // A missing or null flag counts as true, so the panel stays possible when the descriptor
      // does not set it.
      bool isShowCounterAndSelectedItemsFilterCheckBoxExists = values.Any() && values[0] != null ? (bool)values[0] : true;
      if (isShowCounterAndSelectedItemsFilterCheckBoxExists == false)
      {
        return Visibility.Collapsed;
      }
      
      // values must hold at least two entries here, the selection mode at index 1, or indexing or
      // the cast throws.
      return DataGridSelectionModeToBool((DataGridSelectionMode)values[1]) ? Visibility.Visible : Visibility.Collapsed;
    }

    /// <summary>
    /// Converti une valeur.
    /// </summary>
    /// <param name="value">Valeur à converter.</param>
    /// <param name="targetTypes">Le type de la valeur.</param>
    /// <param name="parameter">Objet parametre.</param>
    /// <param name="culture">Culture utilisée.</param>
    /// <returns>La valeur convertie.</returns>
    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
    {
      throw new NotImplementedException();
    }
    #endregion

    private static bool DataGridSelectionModeToBool(DataGridSelectionMode selectionMode)
    {
      bool result = selectionMode == DataGridSelectionMode.Extended;
      return result;
    }
  }
}
