using System.IO;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;

namespace Lanlavik.Data
{
    /// <summary>
    /// Writes an object to its data contract XML text and reads it back.
    /// </summary>
    public static class DataContractSerializerHelper
    {
        /// <summary>
        /// The data contract XML text of the object.
        /// </summary>
        public static string SerializeObject<T>(this T objectToSerialize)
        {
            var serializer = new DataContractSerializer(objectToSerialize.GetType());
            var builder = new StringBuilder();
            using (XmlWriter writer = XmlWriter.Create(builder))
            {
                serializer.WriteObject(writer, objectToSerialize);
            }

            return builder.ToString();
        }

        /// <summary>
        /// The object read from its data contract XML text.
        /// </summary>
        public static T Deserialize<T>(string serializedObject)
        {
            var serializer = new DataContractSerializer(typeof(T));
            using (XmlReader reader = XmlReader.Create(new StringReader(serializedObject)))
            {
                return (T)serializer.ReadObject(reader);
            }
        }
    }
}
