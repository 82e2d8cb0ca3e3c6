using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.ServiceModel.Channels;
using System.ServiceModel.Web;
using System.Text;
using System.Web.Script.Serialization;

namespace Lanlavik.ServiceModel.Web
{
    /// <summary>
    /// Outils de gestion de JSON
    /// </summary>
    public static class JsonHelper
    {
        /// <summary>
        /// Deserialise a JSON object to an object of the specified type
        /// </summary>
        /// <typeparam name="T">The type of object returned</typeparam>
        /// <param name="data">The JSON string</param>
        /// <param name="isValid">boolean indiquant si la conversion est valide</param>
        /// <param name="exceptionMessage">Description d'une eventuelle erreur lors de la conversion json</param>
        /// <returns>
        /// An object of type T
        /// </returns>
        public static T Deserialize<T>(string data, out bool isValid, out string exceptionMessage)
            where T : class, new()
        {
            // Same as the overload below, with no extra converters.
            return JsonHelper.Deserialize<T>(data, null, out isValid, out exceptionMessage);
        }

         
        /// <summary>
        /// Deserialise a JSON object to an object of the specified type
        /// </summary>
        /// <typeparam name="T">The type of object returned</typeparam>
        /// <param name="data">The JSON string</param>
        /// <param name="converters">Eventuelles convertisseurs à prendre en compte pour la désérialisation</param>
        /// <param name="isValid">boolean indiquant si la conversion est valide</param>
        /// <param name="exceptionMessage">Description d'une eventuelle erreur lors de la conversion json</param>
        /// <returns>
        /// An object of type T
        /// </returns>
        public static T Deserialize<T>(string data, IEnumerable<JavaScriptConverter> converters, out bool isValid, out string exceptionMessage)
            where T : class, new()
        {
            // The default instance is returned if deserialization fails; isValid and
            // exceptionMessage then describe the error.
            T deserialized = new T();
            isValid = true;
            exceptionMessage = string.Empty;
            // MaxJsonLength is raised to int.MaxValue so large payloads are not rejected by the
            // serializer's default limit.
            var jsSerializer = new JavaScriptSerializer() { MaxJsonLength = int.MaxValue };
            if (converters != null)
            {
                // Converters are registered before Deserialize runs; a null sequence means the
                // built-in conversion only.
                jsSerializer.RegisterConverters(converters);
            }
            try
            {
                deserialized = jsSerializer.Deserialize<T>(data);
            }
            catch (Exception ex)
            {
                // The out parameters report the error to callers.
                isValid = false;                
                exceptionMessage = ex.Message;
                // The default instance is returned instead of the exception.
                return deserialized;
            }
            return deserialized;
        }

        /// <summary>
        /// Serialize an object to a JSON string
        /// </summary>
        /// <param name="data">The objet to serialize</param>
        /// <returns>
        /// A string that represents the object
        /// </returns>
        public static Stream Serialize(object data)
        {
            return JsonHelper.Serialize(data, null);
        }

        /// <summary>
        /// Serialize an object to a JSON string
        /// </summary>
        /// <param name="data">The objet to serialize</param>
        /// <param name="converters">Eventuels convertisseurs à prendre en compte pour la sérialisation</param>
        /// <returns>
        /// A string that represents the object
        /// </returns>
        public static Stream Serialize(object data, IEnumerable<JavaScriptConverter> converters)
        {
            // Same unlimited length as Deserialize, so output of any size is serialized.
            var jsSerializer = new JavaScriptSerializer() { MaxJsonLength = int.MaxValue };
            if (converters != null)
            {
                jsSerializer.RegisterConverters(converters);
            }
            // The JSON text is UTF-8 encoded and the stream starts at position 0; the caller owns
            // and disposes it.
            return new MemoryStream(Encoding.UTF8.GetBytes(jsSerializer.Serialize(data)));
        }

        /// <summary>
        /// Permet de récupèrer une chaine représentant la date au format ISO_8601.
        /// </summary>
        /// <param name="date">La date à formatter.</param>
        /// <returns>La date au format ISO_8601 sous forme de chaine.</returns>
        public static string GetIsoFormatDate(DateTime? date)
        {
            string dateTime = null;
            if (date.HasValue)
            {
                // The "s" format with invariant culture gives a sortable form with no time zone,
                // e.g. 2020-03-05T14:07:09.
                dateTime = date.Value.ToString("s", System.Globalization.CultureInfo.InvariantCulture);
            }
            // Null input yields null rather than an empty string.
            if (String.IsNullOrEmpty(dateTime))
            {
                dateTime = null;
            }
            return dateTime;
        }

        /// <summary>
        /// Formate un JSON afin qu'il soit plus lisible.
        /// </summary>
        /// <param name="jsonData">JSON original</param>
        /// <returns>JSON re-formaté</returns>
        //// copie de http://stackoverflow.com/a/14061252
        /// le blanc est à spécifier par les appelants sinon blanc utilisé : blanc = new string(' ', 4)
        /// sous windows "\r\n" ou "\n" sous unix
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        public static string FormatJson(string jsonData)
        {
            // Null passes through; an empty string returns an empty string.
            if (jsonData == null)
            {
                return null;
            }

            bool isInsideQuotedString = false;
            int level = 0;
            // Each level adds four spaces: a value nested two deep is prefixed by eight.
            string identString = "    ";
            StringBuilder sb = new StringBuilder();

            for (int idx = 0; idx < jsonData.Length; idx++)
            {
                char ch = jsonData[idx];

                switch (ch)
                {
                    case '{':
                    case '[':
                        sb.Append(ch);
                        if (!isInsideQuotedString)
                        {
                            sb.AppendLine();
                            // The level is raised before indenting, so the content after an
                            // opening brace is indented one step further than the brace.
                            Enumerable.Range(0, ++level).ToList().ForEach(item => sb.Append(identString));
                        }
                        break;
                    case '}':
                    case ']':
                        if (!isInsideQuotedString)
                        {
                            sb.AppendLine();
                            // The level is lowered before indenting, so the closing brace lines up
                            // with the line of its opening brace.
                            Enumerable.Range(0, --level).ToList().ForEach(item => sb.Append(identString));
                        }
                        sb.Append(ch);
                        break;
                    case '"':
                        sb.Append(ch);
                        bool escaped = false;
                        int index = idx;
                        // Counts the backslashes just before the quote: an odd count means the
                        // quote is escaped, an even count means the backslashes escape each other.
                        while (index > 0 && jsonData[--index] == '\\')
                        {
                            escaped = !escaped;
                        }
                        if (!escaped)
                        {
                            // Brackets, commas and colons inside a string are copied unchanged
                            // while this flag is set.
                            isInsideQuotedString = !isInsideQuotedString;
                        }
                        break;
                    case ',':
                        sb.Append(ch);
                        if (!isInsideQuotedString)
                        {
                            sb.AppendLine();
                            Enumerable.Range(0, level).ToList().ForEach(item => sb.Append(identString));
                        }
                        break;
                    case ':':
                        sb.Append(ch);
                        if (!isInsideQuotedString)
                        {
                            // Only one space after a colon; existing whitespace in the input is
                            // copied as is, so already formatted JSON gains extra blank space.
                            sb.Append(" ");
                        }
                        break;
                    default:
                        sb.Append(ch);
                        break;
                }
            }

            return sb.ToString();
        }
    }
}
