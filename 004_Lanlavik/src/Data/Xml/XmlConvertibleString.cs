using System;
using System.Globalization;
using System.Xml;

namespace Lanlavik.Data.Xml
{
    /// <summary>
    /// Texte d'une valeur lue dans un document XML, convertible vers le type de sa colonne.
    /// The text is in XML's invariant form: dot decimals, ISO dates, true/false or 1/0, base64 for
    /// bytes.
    /// </summary>
    public sealed class XmlConvertibleString
    {
        private readonly string _value;

        public XmlConvertibleString(string value)
        {
            _value = value;
        }

        /// <summary>
        /// Converts the text to conversionType; a null provider means the invariant culture.
        /// </summary>
        public object ToType(Type conversionType, IFormatProvider provider)
        {
            if (conversionType == null)
                throw new ArgumentNullException("conversionType");

            if (conversionType == typeof(string) || conversionType == typeof(object))
                return _value;
            if (conversionType == typeof(bool))
                return XmlConvert.ToBoolean(_value);
            if (conversionType == typeof(DateTime))
                return XmlConvert.ToDateTime(_value, XmlDateTimeSerializationMode.RoundtripKind);
            if (conversionType == typeof(DateTimeOffset))
                return XmlConvert.ToDateTimeOffset(_value);
            if (conversionType == typeof(TimeSpan))
                return XmlConvert.ToTimeSpan(_value);
            if (conversionType == typeof(Guid))
                return new Guid(_value);
            if (conversionType == typeof(byte[]))
                return Convert.FromBase64String(_value);

            return Convert.ChangeType(_value, conversionType, provider ?? CultureInfo.InvariantCulture);
        }
    }
}
