using System.Text.RegularExpressions;

namespace Lanlavik.Windows.Messaging
{
	/// <summary>
	/// Lecture et modification d'un contenu HTML sous forme de texte : éléments repérés par leur identifiant, balises
	/// d'image.
	/// </summary>
	internal static class HtmlContentParsingHelper
	{
		/// <summary>
		/// Value of an attribute, quoted or not (the HTML of the editor gives "id=X" as well as "id=\"X\"").
		/// </summary>
		private const string AttributeValuePattern = "(\"[^\"]*\"|'[^']*'|[^\\s\"'>]+)";

		private static readonly Regex ImageTagRegex = new Regex("<img\\b[^>]*>", RegexOptions.IgnoreCase | RegexOptions.Singleline);

		private static readonly Regex UnquotedAttributeRegex = new Regex("(?<name>\\s[\\w-]+\\s*=\\s*)(?:\"[^\"]*\"|'[^']*'|(?<value>[^\\s\"'>]+))", RegexOptions.Singleline);

		private static readonly Regex LineBreakTagRegex = new Regex("<(br|/p|/div|/li|/tr|/h[1-6])\\b[^>]*>", RegexOptions.IgnoreCase);

		private static readonly Regex TagRegex = new Regex("<[^>]*>", RegexOptions.Singleline);

		/// <summary>
		/// The text of an HTML content: a line break for each line or block end, the other tags dropped (entities are
		/// left as they are).
		/// </summary>
		public static string ConvertHtmlToText(string htmlContent)
		{
			return TagRegex.Replace(LineBreakTagRegex.Replace(htmlContent, "\n"), string.Empty).Trim();
		}

		public static bool ExistHtmlElement(string htmlContent, string htmlElementId)
		{
			return FindStartTag(htmlContent, htmlElementId).Success;
		}

		/// <summary>
		/// HTML inside the element, null when no element has this identifier.
		/// </summary>
		public static string GetHtmlElementContent(string htmlContent, string htmlElementId)
		{
			Match startTag = FindStartTag(htmlContent, htmlElementId);
			if (!startTag.Success)
			{
				return null;
			}
			int contentStart = startTag.Index + startTag.Length;
			return htmlContent.Substring(contentStart, FindEndTagIndex(htmlContent, startTag.Groups["tag"].Value, contentStart) - contentStart);
		}

		/// <summary>
		/// The content with the HTML inside the element replaced; unchanged when no element has this identifier.
		/// </summary>
		public static string SetHtmlElementContent(string htmlContent, string htmlElementId, string htmlElementNewContent)
		{
			Match startTag = FindStartTag(htmlContent, htmlElementId);
			if (!startTag.Success)
			{
				return htmlContent;
			}
			int contentStart = startTag.Index + startTag.Length;
			int contentEnd = FindEndTagIndex(htmlContent, startTag.Groups["tag"].Value, contentStart);
			return htmlContent.Substring(0, contentStart) + htmlElementNewContent + htmlContent.Substring(contentEnd);
		}

		/// <summary>
		/// The content with the attribute taken off the opening tag of the element.
		/// </summary>
		public static string RemoveHtmlElementAttribute(string htmlContent, string htmlElementId, string attributeName)
		{
			Match startTag = FindStartTag(htmlContent, htmlElementId);
			if (!startTag.Success)
			{
				return htmlContent;
			}
			string newStartTag = Regex.Replace(startTag.Value, "\\s+" + Regex.Escape(attributeName) + "\\s*=\\s*" + AttributeValuePattern, string.Empty, RegexOptions.IgnoreCase);
			return htmlContent.Substring(0, startTag.Index) + newStartTag + htmlContent.Substring(startTag.Index + startTag.Length);
		}

		/// <summary>
		/// Quotes the unquoted attribute values of the image tags, so that the sending finds the source of each image
		/// (it only reads a src between double quotes).
		/// </summary>
		public static string UpdateHtmlContentImageTagAttributes(string htmlContent)
		{
			return ImageTagRegex.Replace(htmlContent, tag => UnquotedAttributeRegex.Replace(tag.Value, attribute => attribute.Groups["value"].Success ? attribute.Groups["name"].Value + "\"" + attribute.Groups["value"].Value + "\"" : attribute.Value));
		}

		private static Match FindStartTag(string htmlContent, string htmlElementId)
		{
			return Regex.Match(htmlContent ?? string.Empty, "<(?<tag>[a-z][a-z0-9]*)\\b[^>]*?\\sid\\s*=\\s*([\"']?)" + Regex.Escape(htmlElementId) + "\\1(?=[\\s/>])[^>]*>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
		}

		/// <summary>
		/// Index of the closing tag matching an opening tag, the elements of the same name nested in it skipped; the end
		/// of the content when it is not closed.
		/// </summary>
		private static int FindEndTagIndex(string htmlContent, string tagName, int contentStart)
		{
			int depth = 0;
			Regex tagRegex = new Regex("<(?<close>/?)" + Regex.Escape(tagName) + "\\b[^>]*>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
			for (Match tag = tagRegex.Match(htmlContent, contentStart); tag.Success; tag = tag.NextMatch())
			{
				if (tag.Groups["close"].Length == 0)
				{
					depth++;
				}
				else if (depth-- == 0)
				{
					return tag.Index;
				}
			}
			return htmlContent.Length;
		}
	}
}
