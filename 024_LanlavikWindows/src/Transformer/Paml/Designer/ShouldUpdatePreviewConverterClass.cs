/*
 * Converts a boolean into a visibility. It shows the bound element when the value is false, and
 * hides it when true while keeping its layout space. Only one-way conversion is supported.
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
	/// Converter permettant de savoir si le contrôle doit se mettre à jour ou pas.
	/// </summary>
	[SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "Class is used for XAML")]
	public sealed class ShouldUpdatePreviewConverterClass : IValueConverter {
        #region IValueConverter members
		object IValueConverter.Convert(object value, Type targetType, object parameter, CultureInfo culture){
			// The value must be a boxed bool; null or any other type makes the cast throw.
			if (!(bool)value) {
				return Visibility.Visible;
			}else {
				return Visibility.Hidden;
			}
		}
		
		object IValueConverter.ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
			throw new NotSupportedException();
		}
		#endregion IValueConverter members
	}
}
