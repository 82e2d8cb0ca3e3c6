using System;
using System.ComponentModel;
using System.Globalization;

namespace Lanlavik.Windows.Input.Primitives
{
    /// <summary>
    /// Converter for toolbar or menu items Actions
    /// </summary>
    internal class ActionConverter : TypeConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            ActionBase a = value as ActionBase;
            // Only ActionBase to string is handled here; everything else falls to the default
            // TypeConverter behaviour.
            if (destinationType == typeof(string) && a != null)
            {
                // Note: actions must override the ToString()
                return a.ToString(); 
            } 
            return base.ConvertTo(context, culture, value, destinationType);
        }

    }
}
