using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Lanlavik.Data;
using Lanlavik.Rights;
using Lanlavik.Windows.Rights;

namespace Lanlavik.Porc.Core.Common
{
  /// <summary>
  /// Convertisseur d'un AppLevel en un Rights.
  /// </summary>
  [SuppressMessage("Microsoft.StyleCop.CSharp.MaintainabilityRules", "SA1402:FileMayOnlyContainASingleClass", Justification = "Les classes sont indissociables.")]
  public class AppLevelToVisibilityRightTypeConverter : IValueConverter
  {
    /// <summary>
    /// Converts a value. There is an IsVisible right if the source is an AppLevel equal to this valueconverter parameter.
    /// </summary>
    /// <param name="value">
    /// The value produced by the binding source.
    /// </param>
    /// <param name="targetType">
    /// The type of the binding target property.
    /// </param>
    /// <param name="parameter">
    /// The converter parameter to use.
    /// </param>
    /// <param name="culture">
    /// The culture to use in the converter.
    /// </param>
    /// <returns>
    /// A converted value. If the method returns null, the valid null value is used.
    /// </returns>
    [SuppressMessage("Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly", Justification = "exception non référencée.")]
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      // A missing value, a non-AppLevel value or a missing parameter all disable the control
      // instead of throwing.
      if (value == null || !(value is AppLevel) || parameter == null)
      {
        return RightType.Disabled;
      }

      AppLevel secondAppLevel;
      if (parameter is AppLevel)
      {
        // The parameter may be a typed AppLevel or its name as a string, as written in XAML.
        secondAppLevel = (AppLevel)parameter;
      }
      else if (parameter is string)
      {
        // The string is parsed by enum name. The outcome for an unknown name depends on
        // EnumHelper.
        secondAppLevel = EnumHelper.GetValueOfEnum<AppLevel>((string)parameter);
      }
      else
      {
        return RightType.Disabled;
      }

      // Equal levels give the visible right type, and any other level gives the hidden one.
      return RightTypeHelper.VisibilityToRightType(((AppLevel)value) == secondAppLevel);
    }

    /// <summary>
    /// Not supported.
    /// </summary>
    /// <param name="value">
    /// Not used.
    /// </param>
    /// <param name="targetType">
    /// Not used.
    /// </param>
    /// <param name="parameter">
    /// Not used.
    /// </param>
    /// <param name="culture">
    /// Not used.
    /// </param>
    /// <returns>
    /// Throws an exception.
    /// </returns>
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      // One-way binding only; writing back to the source always throws.
      throw new NotSupportedException();
    }
  }
}
