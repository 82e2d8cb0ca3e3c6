/*
 * Writes objects as XML with XmlSerializer, to a stream or to a string, and reads them back from a
 * stream. Writing uses the value's runtime type, so a null value throws. Reading uses T, which
 * must match the type that was written.
 */
using System.IO;
using System.Xml.Serialization;

namespace Lanlavik.Runtime.InteropServices.Serialization
{
    /// <summary>
    /// Sérialisation XML des paramètres échangés avec les programmes natifs.
    /// </summary>
    public static class SoapFormater
    {
        public static void Serialize(object value, Stream stream)
        {
            new XmlSerializer(value.GetType()).Serialize(stream, value);
        }

        public static string Serialize(object value)
        {
            var writer = new StringWriter(System.Globalization.CultureInfo.InvariantCulture);
            new XmlSerializer(value.GetType()).Serialize(writer, value);
            return writer.ToString();
        }

        public static void Deserialize<T>(Stream stream, out T value)
        {
            value = (T)new XmlSerializer(typeof(T)).Deserialize(stream);
        }
    }
}
