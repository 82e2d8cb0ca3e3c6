using System;
using System.Collections.Generic;
using System.Windows.Data;
using System.Globalization;

namespace Lanlavik.Windows.Data
{
	/// <summary>
	/// Chains converters in the order set by the option; with no converters, Convert and
	/// ConvertBack return the value unchanged.
	/// </summary>
	internal class MultiValueConverter : IValueConverter
	{
		/// <summary>
		/// La liste des IValueCOnverter
		/// </summary>
		internal List<IValueConverter> ValueConverterList
		{
			get
			{
				return _valueConverterList;
			}
		}

		private List<IValueConverter> _valueConverterList = new List<IValueConverter>();
		/// <summary>
		/// LastToFirst is the default, so the parameterless constructor runs the most recently
		/// added converter first.
		/// </summary>
		private readonly MultiValueConverterOption _option = MultiValueConverterOption.LastToFirst;

		/// <summary>
		/// Constructeur
		/// </summary>
		public MultiValueConverter() : this(MultiValueConverterOption.LastToFirst)
		{}

		public MultiValueConverter(MultiValueConverterOption option)
		{
			_option = option;
		}

		internal void AddConverter(IValueConverter converter)
		{
			_valueConverterList.Add(converter);
		}

		/// <summary>
		/// The index must be within the list; the same parameter and target type go to every
		/// converter in the chain.
		/// </summary>
		private object internalConvert(int indexConverter, object value, Type targetType, object parameter, CultureInfo culture)
		{
			IValueConverter valueConverter = _valueConverterList[indexConverter] as IValueConverter;

			return valueConverter.Convert(value, targetType, parameter, culture);
		}

		/// <param name="value">The value produced by the binding source.</param>
		/// <param name="targetType">The type of the binding target property.</param>
		/// <param name="parameter">The converter parameter to use.</param>
		/// <param name="culture">The culture to use in the converter.</param>
		/// <returns>
		/// A converted value. If the method returns null, the valid null value is used.
		/// </returns>
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			switch (_option)
			{
				case MultiValueConverterOption.First:
					if (_valueConverterList.Count > 0)
					{
						return internalConvert(0, value, targetType, parameter, culture);
					}

					return value;

				case MultiValueConverterOption.Last:
					if (_valueConverterList.Count > 0)
					{
						return internalConvert(_valueConverterList.Count - 1, value, targetType, parameter, culture);
					}

					return value;

				// Each converter receives the previous one's output; with converters A then B,
				// Convert gives B(A(value)).
				case MultiValueConverterOption.FirstToLast:
					for (int i = 0; i < _valueConverterList.Count; i++)
					{
						value = internalConvert(i, value, targetType, parameter, culture);
					}

					return value;

				case MultiValueConverterOption.LastToFirst:
					// Runs from the last added converter back to the first; with A then B, Convert
					// gives A(B(value)).
					for (int i = _valueConverterList.Count - 1; i >= 0; i--)
					{
						value = internalConvert(i, value, targetType, parameter, culture);
					}

					return value;

				// Any option value outside the four handled ones throws instead of passing the
				// value through.
				default:
					throw new NotImplementedException();
			}
		}

		private object internalConvertBack(int indexConverter, object value, Type targetType, object parameter, CultureInfo culture)
		{
			IValueConverter valueConverter = _valueConverterList[indexConverter] as IValueConverter;
			object parametreConverter = parameter;

			return valueConverter.ConvertBack(value, targetType, parametreConverter, culture);
		}

		/// <param name="value">The value that is produced by the binding target.</param>
		/// <param name="targetType">The type to convert to.</param>
		/// <param name="parameter">The converter parameter to use.</param>
		/// <param name="culture">The culture to use in the converter.</param>
		/// <returns>
		/// A converted value. If the method returns null, the valid null value is used.
		/// </returns>
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			switch (_option)
			{
				case MultiValueConverterOption.First:
					if (_valueConverterList.Count > 0)
					{
						return internalConvertBack(0, value, targetType, parameter, culture);
					}

					return value;

				case MultiValueConverterOption.Last:
					if (_valueConverterList.Count > 0)
					{
						return internalConvertBack(_valueConverterList.Count - 1, value, targetType, parameter, culture);
					}

					return value;

				case MultiValueConverterOption.FirstToLast:
					// Reverses the Convert order so that converting back undoes the chain: with A
					// then B, ConvertBack gives A'(B'(value)).
					for (int i = _valueConverterList.Count - 1; i >= 0; i--)
					{
						value = internalConvertBack(i, value, targetType, parameter, culture);
					}

					return value;

				case MultiValueConverterOption.LastToFirst:
					// Mirrors the LastToFirst Convert order: with A then B, ConvertBack gives
					// B'(A'(value)).
					for (int i = 0; i < _valueConverterList.Count; i++)
					{
						value = internalConvertBack(i, value, targetType, parameter, culture);
					}

					return value;

				default:
					throw new NotImplementedException();
			}
		}
	}
}
