namespace Lanlavik.Porc.Core.Common.Remarks
{
  using System;
  using System.Globalization;
  using System.Windows.Data;
  using Lanlavik.Data;

  /// <summary>
  /// A converter of <see cref="RemarkBooleanListValue"/> value to <see cref="string"/> value (resource text).
  /// It's use in XAML.
  /// </summary>
  [ValueConversion(typeof(Guid?), typeof(string))]
  public class EnumToRemarkBooleanListValueConverter : IValueConverter
  {
      /// <summary>
      /// Convert the value to string.
      /// </summary>
      /// <param name="value">The enumeration value.</param>
      /// <param name="targetType">The input type.</param>
      /// <param name="parameter">The parameter (ignored).</param>
      /// <param name="culture">The current culture (ignored).</param>
      public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
      {
          // An empty string, not null, is returned for null or any other type, so the bound text
          // shows blank instead of falling back.
          string resultValue = string.Empty;

          // Only a boxed RemarkBooleanListValue is translated; the declared Guid? source type is
          // not handled here.
          if (value is RemarkBooleanListValue)
          {
              resultValue = EnumHelper.GetResourceString((RemarkBooleanListValue)value);
          }

          return resultValue;
      }

      /// <summary>
      /// Converts a value back
      /// </summary>
      /// <param name="value">The value.</param>
      /// <param name="targetType">The target type.</param>
      /// <param name="parameter">The parameter.</param>
      /// <param name="culture">The culture.</param>
      /// <returns>The converted value.</returns>
      /// <exception cref="System.NotImplementedException">Not implemented.</exception>
      public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
      {
          // One-way binding only; a TwoWay binding on this converter throws when the target is
          // edited.
          throw new NotImplementedException();
      }
  }
}
