/*
 * Formatting, alignment, list, clipboard and image commands on the editor's document; font and
 * size take HtmlFontKind and HtmlFontSizeKind values.
 */
using System.Windows.Media;

namespace Lanlavik.Windows.Controls.HtmlEditor
{
	/// <summary>
	/// Edit commands available on the document of the Html Editor
	/// </summary>
	internal interface IHtmlEditorDocumentEditCommands
	{
		void SetHtmlFontColor(Color newColor);
		void SetHtmlBackColor(Color backgroundColor);
		void SetHtmlFontStyle(HtmlFontKind htmlFont);
		void SetHtmlFontSize(HtmlFontSizeKind htmlFontSize);
		/// <summary>
		/// The AddOrRemove methods take no argument, so whether the style is added or removed is
		/// left to the implementation.
		/// </summary>
		void AddOrRemoveBoldStyle();
		void AddOrRemoveItalicStyle();
		void AddOrRemoveUnderlineStyle();
		void AddOrRemoveStrikethroughtStyle();
		void RemoveHtmlFormat();
		void JustifyLeft();
		void JustifyCenter();
		void JustifyRigh();
		void JustifyFull();
		void Indent();
		void Outdent();
		void AddOrRemoveBullet();
		void ExecuteCopyCommand();
		void ExecutePasteCommand();
		void ExecuteCutCommand();
		void InsertImage(string fileName);
	}
}
