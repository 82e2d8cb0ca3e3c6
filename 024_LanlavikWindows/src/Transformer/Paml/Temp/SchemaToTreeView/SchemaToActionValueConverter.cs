using Lanlavik.Windows.Input;
using System;
using System.Windows.Data;

namespace Lanlavik.Windows.Transformer.Paml.Temp.SchemaToTreeView
{
    /// <summary>
    /// One-way converter from a schema string to the result of the wrapped converter's Transform.
    /// ConvertBack is not supported.
    /// </summary>
    public class SchemaToActionValueConverter : IValueConverter
    {
        private SchemaToActionConverter  _converter;

        /// <summary>
        /// Retourne le convertisseur utilisé.
        /// </summary>
        public SchemaToActionConverter Converter
        {
            // Created on first use and then reused for every conversion made through this
            // instance.
            get
            {
                if (_converter == null)
                {
                    _converter = new SchemaToActionConverter();
                }
                return _converter;
            }
        }
        
        #region IValueConverter Members

        /// <summary>
        /// Converts a value. 
        /// </summary>
        /// <param name="value">The value produced by the binding source.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The value must be a string or null; any other type throws InvalidCastException here.
            string schema = (string)value;

            // The same converter keeps its sources between calls. Clearing first makes each
            // conversion use only the current schema instead of piling up earlier ones.
            Converter.SchemaSources.Clear();
            Converter.SchemaSources.Add(schema); 
            return Converter.Transform();            
        }

        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="value">The value that is produced by the binding target.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
