namespace Lanlavik.Windows.Controls.HtmlEditor
{
	/// <summary>
	/// Css rules of the document edited in the Html Editor
	/// </summary>
	internal interface IHtmlEditorDocumentCssStyle
	{
		/// <summary>
		/// Each method names a rule by its selector; the attribute methods then target one
		/// declaration inside that rule.
		/// </summary>
		void AddCurrentHtmlDocumentCssRule(string cssRuleSelector, string cssRuleSelectorText);

		string GetCurrentHtmlDocumentCssRuleText(string cssRuleSelector);

		/// <summary>
		/// Reads one attribute of a rule, where GetCurrentHtmlDocumentCssRuleText returns the whole
		/// rule text.
		/// </summary>
		string GetCurrentHtmlDocumentCssAttributeValue(string cssRuleSelector, string cssRuleSelectorAttribute);

		void RemoveCurrentHtmlDocumentCssAttribute(string cssRuleSelector, string cssRuleSelectorAttribute);

		/// <summary>
		/// Removes every attribute of the selector, unlike the single-attribute overload above.
		/// </summary>
		void RemoveCurrentHtmlDocumentCssAttributes(string cssRuleSelector);
	}
}
