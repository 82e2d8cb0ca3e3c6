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
    }
}
