using System;
using System.Collections;
using System.IO;
using System.Reflection;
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

        /// <summary>
        /// Copies <paramref name="source"/> deeply into <paramref name="target"/>: a list gets copies of the items
        /// added, another object gets its fields set from those of a copy of the source.
        /// </summary>
        public static void DeepCopy(object source, object target)
        {
            if (source == null || target == null)
            {
                return;
            }
            object copy = DeepCopy(source);
            IList list = target as IList;
            if (list != null)
            {
                foreach (object item in (IEnumerable)copy)
                {
                    list.Add(item);
                }
                return;
            }
            for (Type type = source.GetType(); type != null; type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    field.SetValue(target, field.GetValue(copy));
                }
            }
        }
    }
}
