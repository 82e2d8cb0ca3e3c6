namespace Lanlavik.Progiciel.Windows.Diagnostics.ProviderVisualizer
{
  using System;
  using System.Globalization;
  using System.Windows;
  using System.Windows.Controls;
  using System.Windows.Data;
  using System.Reflection;
  using System.Diagnostics.CodeAnalysis;

  /// <summary>
  /// Un convertisseur pour les <see cref="ItemContent"/>, permettant de visualier leurs instances.
  /// </summary>
  public class ObjectToDescriptionConverter : IValueConverter
  {
    /// <summary>
    /// Représentation sous fom de string de l'élément.
    /// </summary>
    /// <param name="value">L'élément.</param>
    /// <param name="targetType">Non utilisé.</param>
    /// <param name="parameter">Non utilisé</param>
    /// <param name="culture">Non utilisé.</param>
    /// <returns>Convert.ToString</returns>
    [SuppressMessage("Microsoft.Globalization", "CA1305:SpecifyIFormatProvider", MessageId = "System.Convert.ToString(System.Object)")]
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      // Null values are shown as "(null)" rather than an empty string.
      if (value == null)
        return "(null)";

      // Le nom si l'élément est un element ...
      string str = "";

      // Test pour un FrameworkElement
      {
        FrameworkElement element = value as FrameworkElement;
        if (element != null)
          str = element.Name;
      }

      // Si pas de nom on affiche le type
      if (string.IsNullOrEmpty(str))
        str = "(" + value.GetType().Name + ")";
      else
        str += " (" + value.GetType().Name + ")";

      // Dans le cas d'un object contenant une propriété text dans lui, on l'affiche
      {
        // Any public property named Text is read by reflection, whatever its type; more than one
        // such property throws an ambiguity exception.
        PropertyInfo textProperty = value.GetType().GetProperty("Text");
        if (textProperty != null)
        {
          str += " - " + System.Convert.ToString(textProperty.GetValue(value, null));
        }
      }

      // Dans le cas d'un object contenant une propriété header dans lui, on l'affiche
      {
        // Header is appended after Text, so an object with both shows " - text - header".
        PropertyInfo textProperty = value.GetType().GetProperty("Header");
        if (textProperty != null)
        {
          str += " - " + System.Convert.ToString(textProperty.GetValue(value, null));
        }
      }

      return str;

    }

    /// <summary>
    /// Non utilisé.
    /// </summary>
    /// <param name="value">-</param>
    /// <param name="targetType">-</param>
    /// <param name="parameter">-</param>
    /// <param name="culture">-</param>
    /// <returns>-</returns>
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      // One-way conversion; bindings that write back receive null.
      return null;
    }
  }
}
