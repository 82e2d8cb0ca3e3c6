/*
 * Turns the zoom value into a percentage string and parses such a string back. It uses the same
 * scale as the zoom converter: 1 + v for v ≥ 0 and 1/(1 − v) below zero.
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
	/// Converter convertissant le facteur de zoom en pourcentage.
	/// </summary>
	[SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "Class is used for XAML")]
	public sealed class ScaleFactorPerCentConverterClass : IValueConverter {
		#region IValueConverter members
		object IValueConverter.Convert(object value, Type targetType, object parameter, CultureInfo culture) {
			double valueDouble = (double)value;
			if (valueDouble >= 0) {
				int pourcentage = (int)(100.0 + valueDouble * 100.0);
				return pourcentage.ToString(culture);
			} else {
				// The int cast truncates, so -1 gives 50 and -2 gives 33 rather than 33.33.
				int pourcentage = (int)(1/((1 - valueDouble))* 100.0);
				return pourcentage.ToString(culture);
			}
		}

		object IValueConverter.ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
			double valueDouble = double.Parse((string)value, culture);
			// This is the inverse mapping: 150 gives 0.5 and 50 gives 1 − 2 = −1. A string of 0
			// divides by zero and yields negative infinity, while non-numeric text makes Parse
			// throw.
			if (valueDouble >= 100.0) {
				return (valueDouble - 100.0) / 100.0;
			} else {
				return 1 - (1 / (valueDouble / 100.0));
			}
		}
		#endregion IValueConverter members

	}
}
