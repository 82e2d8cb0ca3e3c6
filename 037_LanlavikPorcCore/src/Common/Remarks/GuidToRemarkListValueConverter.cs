namespace Lanlavik.Porc.Core.Common.Remarks
{
  using System;
  using System.Globalization;
  using System.Linq;
  using System.Windows.Data;
  using Lanlavik.ComponentModel;
  using Lanlavik.Porc.Core;

  /// <summary>
  /// A converter of a remark list value ID to <see cref="string"/> value (the list value text).
  /// It's use in XAML.
  /// </summary>
  [ValueConversion(typeof(Guid?), typeof(string))]
  public class GuidToRemarkListValueConverter : IValueConverter
  {
    /// <summary>
    /// Convert the value to string.
    /// </summary>
    /// <param name="value">The remark list value ID.</param>
    /// <param name="targetType">The input type.</param>
    /// <param name="parameter">The remark ID.</param>
    /// <param name="culture">The current culture (ignored).</param>
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // A new object context is built on every conversion, so each bound cell reloads its
        // remark.
        IObjectProvider objectProvider = new ObjectContext(null);
        string resultValue = string.Empty;

        // Both the list value ID and the remark ID (passed as ConverterParameter) must be boxed
        // Guids; otherwise the result is an empty string.
        if (value is Guid && parameter is Guid)
        {
          var loadRemark = objectProvider.InstanceFor<RemarkDataProvider>(RemarkDataProvider.Description).LoadRemark((Guid)parameter);

          // A failed load or a missing remark gives an empty string rather than an error.
          if (loadRemark.IsSuccess && loadRemark.Value != null)
          {
              // The first list value with a matching ID wins; an ID not in the remark's list
              // leaves the text empty.
              var remarkListValue = loadRemark.Value.RemarkListValues.FirstOrDefault(item => item.Id == (Guid)value);

              if (remarkListValue != null)
              {
                  resultValue = remarkListValue.Value;
              }
          }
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
        // One-way binding only; ConvertBack always throws.
        throw new NotImplementedException();
    }
  }
}
