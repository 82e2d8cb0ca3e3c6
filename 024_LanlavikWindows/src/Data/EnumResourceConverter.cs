/*
 * One-way converter that turns an enum value into its resource text. It calls
 * EnumHelper.GetResourceString through reflection, closed over the value's runtime type, and
 * formats the result with the binding culture.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Windows.Data;
using Lanlavik.Data;
namespace Lanlavik.Windows.Data
{
	public class EnumResourceConverter : IValueConverter
	{
		public object Convert(object value, System.Type targetType, object parameter, CultureInfo culture)
		{
			object obj = value;
			// A null value is returned as null; any other value yields a string.
			if(value != null)
			{
				Type enumType = value.GetType();
				obj = string.Empty;
	            // For a generic runtime type, the first type argument is used as the enum type.
	            if (enumType.IsGenericType)
	            {
	                enumType = enumType.GetGenericArguments()[0];
	            }

				MethodInfo getResourceStringMethodInfo = typeof(EnumHelper).GetMethod("GetResourceString");
				if (value != null)
				{
					MethodInfo methodGeneric = getResourceStringMethodInfo.MakeGenericMethod(new Type[]
					{
						enumType
					});
					obj = System.Convert.ToString(methodGeneric.Invoke(null, new object[]
					{
						value
					}), culture);
				}
			}
			return obj;
		}

	    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
	    {
	        throw new NotImplementedException();
	    }

	}
}
