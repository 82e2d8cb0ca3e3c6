namespace Lanlavik.Windows.Controls.HtmlEditor
{
	/// <summary>
	/// Document edited in the Html Editor
	/// </summary>
	internal interface IHtmlEditorDocument
	{
		/// <summary>
		/// Text and HTML are two views of the same content; setting one replaces what the other
		/// returns.
		/// </summary>
		string InnerText { get; set; }

		string InnerHtml { get; set; }

		IHtmlEditorDocumentCssStyle CssStyle { get; }

		IHtmlEditorDocumentObjectModelManager DOMManager { get; }
	}
}
