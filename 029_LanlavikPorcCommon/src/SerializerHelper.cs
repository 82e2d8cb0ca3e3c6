using System;
using System.IO;
using System.Xml.Serialization;

namespace Lanlavik.Porc.Common
{
    /// <summary>
    /// Sérialisation XML des paramètres (tâches en file d'attente, paramètres de partenariat) stockés en texte.
    /// </summary>
    public static class SerializerHelper
    {
        /// <summary>
        /// Sérialise l'objet en XML selon le type donné.
        /// </summary>
        public static string Serialize(Type type, object value)
        {
            using (StringWriter writer = new StringWriter())
            {
                new XmlSerializer(type).Serialize(writer, value);
                return writer.ToString();
            }
        }

        /// <summary>
        /// Relit un objet du type donné depuis son XML.
        /// </summary>
        public static object Deserialize(Type type, string xml)
        {
            using (StringReader reader = new StringReader(xml))
            {
                return new XmlSerializer(type).Deserialize(reader);
            }
        }
    }
}
