using Lanlavik.Data.Messaging;
using Lanlavik.Windows.Messaging;

namespace Lanlavik.Windows.Controls.HtmlEditor
{
	/// <summary>
	/// Document of the Html Editor as the messaging screens handle it: its content, its cursor and the conversions of
	/// its content.
	/// </summary>
	internal class HtmlEditorDocument
	{
		private readonly IHtmlEditorDocument _document;

		public HtmlEditorDocument(IHtmlEditorDocument document)
		{
			_document = document;
		}

		public string InnerText
		{
			get { return _document.InnerText; }
			set { _document.InnerText = value; }
		}

		public string InnerHtml
		{
			get { return _document.InnerHtml; }
			set { _document.InnerHtml = value; }
		}

		/// <summary>
		/// Conversions of a content between text and HTML, and the cleaning of an HTML content.
		/// </summary>
		public IHtmlEditorDocumentObjectModelManager ParsingHelper
		{
			get { return _document.DOMManager; }
		}

		public bool HasCursor
		{
			get { return _document.DOMManager.HasCursor; }
		}

		public void FocusOnCurrentDocument()
		{
			_document.DOMManager.FocusOnCurrentDocument();
		}

		public void MoveCursor(HtmlContentLocation newCursorPosition)
		{
			_document.DOMManager.MoveCursor(newCursorPosition);
		}

		public void MoveCursor(HtmlContentLocation newCursorPosition, string htmlElementId)
		{
			_document.DOMManager.MoveCursor(newCursorPosition, htmlElementId);
		}

		public bool ExistHtmlElement(string htmlElementId)
		{
			return _document.DOMManager.ExistHtmlElement(htmlElementId);
		}

		public void InsertHtmlContentAtCursorPosition(string htmlContentToInsert)
		{
			_document.DOMManager.InsertHtmlContentAtCursorPosition(htmlContentToInsert);
		}

		/// <summary>
		/// Replaces the content of the document by the given one converted to the format: as text in text format, as
		/// HTML otherwise.
		/// </summary>
		public void UpdateEditorContent(TextOrHtmlContentElement textOrHtmlContent, MessageContentFormat contentFormat)
		{
			string newContent = _document.DOMManager.GetContentByContentFormat(textOrHtmlContent, contentFormat);
			if (contentFormat == MessageContentFormat.Text)
			{
				InnerText = newContent;
			}
			else
			{
				InnerHtml = newContent;
			}
		}
	}
}
