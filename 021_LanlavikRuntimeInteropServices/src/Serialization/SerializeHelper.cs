/*
 * Converts objects to and from strings: XmlSerializer handles the plain XML form and SoapFormater
 * the SOAP form, and both deserializers read the text as UTF-8 bytes. An XmlException during SOAP
 * deserialization is rethrown as a SerializationException that carries the input text.
 */
using System;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization;
using Lanlavik.Serialization;

namespace Lanlavik.Runtime.InteropServices.Serialization
{
    public class SerializeHelper
    {
        /// <summary>
        /// The serializer is built from the runtime type, so a null argument throws before any
        /// output is written.
        /// </summary>
        public static string Serialize(Object objectToSerialize)
        {
            var serializer = new System.Xml.Serialization.XmlSerializer(objectToSerialize.GetType());
            using (var stream = new StringWriterWithEncoding(CultureInfo.InvariantCulture, System.Text.Encoding.UTF8))
            {
                serializer.Serialize(stream, objectToSerialize);
                return stream.ToString();
            }
        }

		public static string SerializeSoap(Object objectToSerialize)
		{
			string result = string.Empty;
			MemoryStream stream = null;
			try
			{
				stream = new MemoryStream();
				SoapFormater.Serialize(objectToSerialize, stream);
				// Rewinds to the start; otherwise the reader would begin at the end of what was
				// just written and read nothing.
				stream.Seek(0, SeekOrigin.Begin);

				// The StreamReader takes over the MemoryStream and disposes it with itself;
				// setting stream to null hands over ownership, so the finally block disposes it
				// only when a failure happened before the reader existed.
				using (StreamReader streamReader = new StreamReader(stream))
				{
					// le création de streamReader prend en charge la disposition du contenu de la mémoire stream.
					// => ne pas appeler stream.Dispose() après un usage normal.
					stream = null;
					result = streamReader.ReadToEnd().ToString();
				}
			}
			finally
			{
				// en cas d'exception, nettoyage complet
				if (stream != null)
					stream.Dispose();
			}
			return result;
		}

        public static T Deserialize<T>(string serializedObject)
        {
			var bytes = System.Text.Encoding.UTF8.GetBytes(serializedObject);
			using (var stream = new MemoryStream(bytes))
			{
				var serializer = new System.Xml.Serialization.XmlSerializer(typeof (T));
				var deserializedObject = (T) serializer.Deserialize(stream);
				return deserializedObject;
			}
        }

        public static T DeserializeSoap<T>(string serializedObject)
        {
			T result;
			try
			{
				using (new MemoryStream())
				{
					// Encoded as UTF-8, so non-ASCII characters survive before parsing.
					var bytes = System.Text.Encoding.UTF8.GetBytes(serializedObject);
					using (MemoryStream stream = new MemoryStream(bytes))
					{
						SoapFormater.Deserialize(stream, out result);
					}
				}
			}
			catch (System.Xml.XmlException e)
			{
				throw new SerializationException(serializedObject, e);
			}
			return result;
        }
    }
}
