/*
 * Maps a zoom value to a scale factor that is symmetric around zero: non-negative values grow
 * linearly, and negative ones shrink by the matching reciprocal. Conversion back is not supported.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Text;
using System.Windows;
using System.Windows.Data;
using Lanlavik.Windows.Controls;

namespace Lanlavik.Windows.Transformer.Paml.Designer {
	/// <summary>
	/// Converter convertissant la valeur du zoom en facteur d'échelle.
	/// </summary>
	[SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "Class is used for XAML")]
	public sealed class ScaleFactorConverterClass : IValueConverter {
		#region IValueConverter members
		object IValueConverter.Convert(object value, Type targetType, object parameter, CultureInfo culture){
			double valueDouble = (double)value;
			// For example, 0.5 gives 1.5, -0.5 gives 1/1.5 ≈ 0.667, and 0 gives 1. The value must
			// be a boxed double or the cast throws.
			if (valueDouble >= 0) {
				return 1 + valueDouble;
			} else {
				return 1 / (1 - valueDouble);
			}
		}

		object IValueConverter.ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
			throw new NotSupportedException();
		}
		#endregion IValueConverter members
        
	}
}
