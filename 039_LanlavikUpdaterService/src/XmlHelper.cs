/*
 * Adds typed attributes to XML nodes and reads them back as Guid, int, int?, Version or string, as
 * extension methods on XmlNode and XmlElement. AddAttribute writes the value with the invariant
 * culture and falls back to the type's default value when that conversion throws FormatException.
 * GetAttributeValue finds the attribute by exact name, rejects missing or blank values, trims the
 * text and parses it according to the requested type. Each read failure raises a
 * NotSupportedException with a French message.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.UpdaterService
{
    internal static class XmlHelper
    {
        public static void AddAttribute<TAttributeValue>(this XmlNode node, XmlDocument document, string attributeName, TAttributeValue attributeValue)
        {
            try
            {
                var attribute = document.CreateAttribute(attributeName);
                // The invariant culture keeps the text independent of the machine's locale, so a
                // double 1.5 is written as "1.5" rather than "1,5".
                attribute.Value = Convert.ToString(attributeValue, CultureInfo.InvariantCulture);
                node.Attributes.Append(attribute);
            }
            catch (FormatException)
            {
                // On FormatException the call is repeated with the type's default value already
                // turned into a string, so TAttributeValue is string the second time and the
                // attribute is still added.
                AddAttribute(node, document, attributeName, Convert.ToString(default(TAttributeValue), CultureInfo.InvariantCulture));
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        [SuppressMessage("Microsoft.Design", "CA1059:MembersShouldNotExposeCertainConcreteTypes", MessageId = "System.Xml.XmlNode")]
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "Lanlavik.Data.Deployment.LayerDescription.ThrowXmlError(System.String,System.Exception)")]
        public static TType GetAttributeValue<TType>(this XmlElement element, string attributeName)
        {
            Requires.NotNull(element, "element");
            Requires.NotNullOrEmpty(attributeName, "attributeName");

            // Matching is ordinal and therefore case-sensitive, so asking for "version" does not
            // find an attribute named "Version".
            var attribute = element.Attributes.OfType<XmlAttribute>().FirstOrDefault(A => string.Equals(A.Name, attributeName, StringComparison.Ordinal));

            if (attribute == null)
            {
                throw new NotSupportedException(string.Format(CultureInfo.InvariantCulture, "Erreur lors de la lecture, l'attribut '{0}' est introuvable sur l'élément '{1}'.", attributeName, element.Name ?? "<null>"));
            }

            var value = attribute.Value;

            if (string.IsNullOrWhiteSpace(value))
            {
                throw new NotSupportedException(string.Format(CultureInfo.InvariantCulture, "Erreur lors de la lecture, l'attribut '{0}' est présent sur l'élément '{1}' mais ne possède pas de valeur.", attributeName, element.Name ?? "<null>"));
            }

            // Trimming lets a value such as " 42 " parse as 42 in the branches below.
            value = value.Trim();

            if (typeof(TType) == typeof(Guid))
            {
                Guid result = Guid.Empty;

                if (Guid.TryParse(value, out result))
                {
                    return (TType)(object)result;
                }

                throw new NotSupportedException(string.Format(CultureInfo.InvariantCulture, "Erreur lors de la lecture, l'attribut {0} est erroné.", attributeName));
            }

            if (typeof(TType) == typeof(int))
            {
                var result = 0;

                // int.TryParse without a format provider reads the number using the current
                // culture.
                if (int.TryParse(value, out result))
                {
                    return (TType)(object)result;
                }

                throw new NotSupportedException(string.Format(CultureInfo.InvariantCulture, "Erreur lors de la lecture, l'attribut {0} est erroné.", attributeName));
            }

            // A non-integer value throws here instead of yielding null, and blank values were
            // already rejected above, so this branch never returns null.
            if (typeof(TType) == typeof(int?))
            {
                int tempResult;
                if (int.TryParse(value, out tempResult))
                {
                    return (TType)(object)tempResult;
                }

                throw new NotSupportedException(string.Format(CultureInfo.InvariantCulture, "Erreur lors de la lecture, l'attribut {0} est erroné.", attributeName));
            }

            if (typeof(TType) == typeof(Version))
            {
                Version result = null;

                // Version parsing needs two to four dot-separated numbers, so "1.2.3" succeeds
                // while "1" alone fails and throws.
                if (Version.TryParse(value, out result))
                {
                    return (TType)(object)result;
                }

                throw new NotSupportedException(string.Format(CultureInfo.InvariantCulture, "Erreur lors de la lecture, l'attribut {0} est erroné.", attributeName));
            }

            if (typeof(TType) == typeof(string))
            {
                return (TType)(object)value;
            }

            // Any other TType, such as long or bool, ends up here.
            throw new NotImplementedException("The specified type is not supported.");
        }
    }
}
