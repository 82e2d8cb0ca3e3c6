using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace Lanlavik.Reporting.NativeInterop
{
    /// <summary>
    /// Writes the arguments of a native engine command as one text: the public read-write
    /// properties of the object in their declaration order, each as invariant text, separated by
    /// CommandArgs.SEPARATORSTR (so that a reader splits it into positional values); reads such a
    /// text back into an object of the type given.
    /// </summary>
    public class ArgumentsFormatter
    {
        private static PropertyInfo[] GetProperties(Type type)
        {
            return type.GetProperties(BindingFlags.Instance | BindingFlags.Public)
                       .Where(property => property.CanRead && property.CanWrite && property.GetIndexParameters().Length == 0)
                       .OrderBy(property => property.MetadataToken)
                       .ToArray();
        }

        public void Serialize(Stream stream, object graph, Encoding encoding)
        {
            var values = GetProperties(graph.GetType())
                .Select(property => Convert.ToString(property.GetValue(graph, null), CultureInfo.InvariantCulture));
            var writer = new StreamWriter(stream, encoding);
            writer.Write(string.Join(CommandArgs.SEPARATORSTR, values));
            writer.Flush();
        }

        public object Deserialize(Stream stream, Type type)
        {
            string text = new StreamReader(stream, true).ReadToEnd();
            string[] values = text.Split(new[] { CommandArgs.SEPARATORSTR }, StringSplitOptions.None);
            object graph = Activator.CreateInstance(type, true);
            PropertyInfo[] properties = GetProperties(type);
            for (int i = 0; i < properties.Length && i < values.Length; i++)
            {
                TypeConverter converter = TypeDescriptor.GetConverter(properties[i].PropertyType);
                properties[i].SetValue(graph, converter.ConvertFromInvariantString(values[i]), null);
            }
            return graph;
        }
    }
}
