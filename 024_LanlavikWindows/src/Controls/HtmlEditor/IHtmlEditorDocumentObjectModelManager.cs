/*
 * Gives access to the cursor of the edited document, to its elements addressed by id, and to
 * message content in its different formats.
 */
using Lanlavik.Data.Messaging;
using Lanlavik.Windows.Messaging;

namespace Lanlavik.Windows.Controls.HtmlEditor
{
	/// <summary>
	/// Access to the elements and the cursor of the document edited in the Html Editor
	/// </summary>
	internal interface IHtmlEditorDocumentObjectModelManager
	{
		bool HasCursor { get; }

		string CursorSelection { get; }

		void FocusOnCurrentDocument();

		void MoveCursor(HtmlContentLocation newCursorPosition);

		void MoveCursor(HtmlContentLocation newCursorPosition, string htmlElementId);

		/// <summary>
		/// ExistHtmlElement lets a caller test an id before GetHtmlElementContent or
		/// SetHtmlElementContent is used with it.
		/// </summary>
		bool ExistHtmlElement(string htmlElementId);

		string GetHtmlElementContent(string htmlElementId);

		void SetHtmlElementContent(string htmlElementId, string htmlElementNewContent);

		void InsertHtmlContentAtCursorPosition(string htmlContentToInsert);

		void UpdateContent(Message textOrHtmlContent, string newContent, MessageContentFormat newContentFormat);

		string RemoveHtmlArtefacts(string textOrHtmlContent);

		/// <summary>
		/// This call and GetHtmlContentFollowingContentFormat both read a TextOrHtmlContentElement
		/// in a given MessageContentFormat, whereas UpdateContent writes new content and its format
		/// into a Message.
		/// </summary>
		string GetContentByContentFormat(TextOrHtmlContentElement textOrHtmlContent, MessageContentFormat targetedContentFormat);

		string GetHtmlContentFollowingContentFormat(TextOrHtmlContentElement textOrHtmlContent, MessageContentFormat contentFormat);
	}
}
