using System.IO;
using System.Runtime.Serialization;

namespace Lanlavik.Data
{
    /// <summary>
    /// Copies of entities (the whole object graph, through data contract serialization).
    /// </summary>
    public static class CloneableManager
    {
        /// <summary>
        /// A deep copy of the object (null gives null).
        /// </summary>
        public static T DeepCopy<T>(this T source)
        {
            if (source == null)
            {
                return default(T);
            }
            var serializer = new DataContractSerializer(source.GetType());
            using (var stream = new MemoryStream())
            {
                serializer.WriteObject(stream, source);
                stream.Position = 0;
                return (T)serializer.ReadObject(stream);
            }
        }
    }
}
