using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Lanlavik.Diagnostics
{
    /// <summary>
    /// Writes trace lines of calls (events, methods, commands), describing the objects involved through the
    /// descriptors registered per type (<see cref="RegisterDescriptor"/>), else by their short type name and text.
    /// </summary>
    public class TraceHelper
    {
        private static readonly Dictionary<Type, Func<object, TraceHelper, string>> _descriptors = new Dictionary<Type, Func<object, TraceHelper, string>>();
        private static readonly TraceHelper _default = new TraceHelper();

        /// <summary>
        /// Describes the objects of <paramref name="type"/> (and of the types deriving from it) with <paramref name="descriptor"/>.
        /// </summary>
        public static void RegisterDescriptor(Type type, Func<object, TraceHelper, string> descriptor)
        {
            if (type == null)
                throw new ArgumentNullException("type");
            lock (_descriptors)
            {
                _descriptors[type] = descriptor;
            }
        }

        /// <summary>
        /// The description of <paramref name="value"/>: by the descriptor of its type or of the nearest base type, else its
        /// short type name (and its text when it has one of its own).
        /// </summary>
        public static string ToDescription(object value)
        {
            if (value == null)
                return "null";
            string text = value as string;
            if (text != null)
                return text;
            Func<object, TraceHelper, string> descriptor = FindDescriptor(value.GetType());
            if (descriptor != null)
                return descriptor(value, _default);
            return ToShortTypeName(value);
        }

        /// <summary>
        /// The description of <paramref name="value"/> followed by its items when it is a collection.
        /// </summary>
        public static string ToDescriptionWithContents(object value)
        {
            string description = ToDescription(value);
            IEnumerable items = value as IEnumerable;
            if (items == null || value is string)
                return description;
            StringBuilder contents = new StringBuilder();
            foreach (object item in items)
            {
                if (contents.Length > 0)
                    contents.Append(", ");
                contents.Append(ToDescription(item));
            }
            return string.Format(CultureInfo.InvariantCulture, "{0} [{1}]", description, contents);
        }

        /// <summary>
        /// The name of the type of <paramref name="value"/> (of <paramref name="value"/> itself if it is a type), without
        /// namespace and with its generic arguments.
        /// </summary>
        public static string ToShortTypeName(object value)
        {
            if (value == null)
                return "null";
            Type type = value as Type ?? value.GetType();
            if (!type.IsGenericType)
                return type.Name;
            StringBuilder name = new StringBuilder(type.Name.Split('`')[0]).Append('<');
            Type[] arguments = type.GetGenericArguments();
            for (int index = 0; index < arguments.Length; index++)
            {
                if (index > 0)
                    name.Append(", ");
                name.Append(ToShortTypeName(arguments[index]));
            }
            return name.Append('>').ToString();
        }

        /// <summary>
        /// Mode of a line written by <see cref="AppendLine"/>, read back from its mark: "&gt; " opens a block, "&lt; "
        /// closes it, anything else is a line within the block.
        /// </summary>
        public static TraceAppendLineMode ParseLineMode(string line)
        {
            if (line != null && line.StartsWith("> ", StringComparison.Ordinal))
                return TraceAppendLineMode.Begin;
            if (line != null && line.StartsWith("< ", StringComparison.Ordinal))
                return TraceAppendLineMode.End;
            return TraceAppendLineMode.InLine;
        }

        /// <summary>
        /// Writes the line of the call <paramref name="parameter"/> (mode, sender, call, argument, target, comments) at
        /// the debug level.
        /// </summary>
        public void AppendLine(TraceParameter parameter)
        {
            if (parameter == null)
                throw new ArgumentNullException("parameter");
            StringBuilder line = new StringBuilder();
            line.Append(parameter.Mode == TraceAppendLineMode.Begin ? "> " : parameter.Mode == TraceAppendLineMode.End ? "< " : "- ");
            line.Append(parameter.CallType).Append(' ');
            if (parameter.Sender != null)
                line.Append(ToDescription(parameter.Sender));
            if (!string.IsNullOrEmpty(parameter.SenderDescriptionSup))
                line.Append('.').Append(parameter.SenderDescriptionSup);
            line.Append('.').Append(parameter.CallName);
            if (!string.IsNullOrEmpty(parameter.Argument))
                line.Append('(').Append(parameter.Argument).Append(')');
            if (parameter.Target != null)
                line.Append(" -> ").Append(ToDescription(parameter.Target));
            if (!string.IsNullOrEmpty(parameter.Handled))
                line.Append(" handled: ").Append(parameter.Handled);
            if (!string.IsNullOrEmpty(parameter.Comments))
                line.Append(" : ").Append(parameter.Comments);
            Trace.WriteLine(line.ToString(), TraceLevel.Debug);
        }

        private static Func<object, TraceHelper, string> FindDescriptor(Type type)
        {
            lock (_descriptors)
            {
                for (Type current = type; current != null; current = current.BaseType)
                {
                    Func<object, TraceHelper, string> descriptor;
                    if (_descriptors.TryGetValue(current, out descriptor))
                        return descriptor;
                }
                foreach (KeyValuePair<Type, Func<object, TraceHelper, string>> descriptor in _descriptors)
                {
                    if (descriptor.Key.IsAssignableFrom(type))
                        return descriptor.Value;
                }
            }
            return null;
        }
    }
}
