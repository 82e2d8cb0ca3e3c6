using System;
using System.Linq;
using System.Text;
using System.Runtime.Serialization;
using System.IO;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Diagnostics;
using Lanlavik.Data;

namespace Lanlavik.Progiciel.Windows.Startup.UI.Authentication
{
    /// <summary>
    /// A small record of the last sign-in choice, meaning domain id, dataset label and user,
    /// written and read as DataContract XML.
    /// </summary>
    [DataContract]
    public class LightAuthenticationInfo
    {
        [DataMember()]
        public int DomainId { get; set; }
        [DataMember()]
        public string DomainDataSetLabel { get; set; }
        [DataMember()]
        public string UserName { get; set; }
    }

    public static class LightAuthenticationInfoSerializationHelper
    {
        /// <summary>
        /// Sérialiseur général pour un objet
        /// </summary>
        /// <typeparam name="T">Le nom de la classe à sérialiser</typeparam>
        /// <param name="objectToSerialize">L'objet à sérialiser</param>
        /// <returns>Une chaine de caractère correspondant à l'ojet sérialisé </returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static string SerializeObject<T>(T objectToSerialize)
        {
            try
            {
                System.Runtime.Serialization.DataContractSerializer transform = new System.Runtime.Serialization.DataContractSerializer(typeof(T));
                using (Stream stream = new MemoryStream())
                {
                    // Serializes the authentication users list instance to the memory stream.
                    transform.WriteObject(stream, objectToSerialize);
                    // The position goes back to 0 so the reader starts at the beginning of the XML
                    // just written.
                    stream.Position = 0;
                    // Retrieves serialized object as string.
                    StreamReader reader = new StreamReader(stream);
                    stream.Flush();
                    // The reader is not disposed here; the using block disposes the stream.
                    return reader.ReadToEnd();
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Erreur rencontrée lors de la sérialisation de la liste des utilisateurs authentifiés sur le poste\n" + ex.Message, TraceLevel.Error);
                // Any failure is traced and then returned as null, so callers must check for null
                // instead of catching an exception.
                return null;
            }
        }

        /// <summary>
        /// Désérialisateur général pour un objet
        /// </summary>
        /// <typeparam name="T">Le nom de la classe à désérializer</typeparam>
        /// <param name="str">La chaîne à désérialiser</param>
        /// <returns>L'objet reconstitué à partir de la chaîne </returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static T DeserializeObject<T>(string str)
        {

            try
            {
                using (Stream stream = new MemoryStream())
                {
                    // A null str makes GetBytes throw, and that ends up as default(T) through the
                    // catch.
                    byte[] data = UTF8Encoding.UTF8.GetBytes(str);
                    stream.Write(data, 0, data.Length);
                    //// Restore stream position.
                    stream.Position = 0;
                    // Deserializes the authentication users list instance from the memory stream.

                    DataContractSerializer transform = new DataContractSerializer(typeof(T));
                    return (T)transform.ReadObject(stream);
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Erreur rencontrée lors de la désérialisation de la liste des utilisateurs authentifiés sur le poste\n" + ex.Message, TraceLevel.Error);
                // For a reference type such as LightAuthenticationInfo, bad or empty XML gives
                // null.
                return default(T);
            }
        }
    }
}
