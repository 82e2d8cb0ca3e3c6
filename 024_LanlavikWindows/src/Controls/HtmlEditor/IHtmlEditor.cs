/*
 * Editor contract exposing its document, an edit toolbar toggle and events for load, focus loss,
 * edits and pastes about to run.
 */
using System;

namespace Lanlavik.Windows.Controls.HtmlEditor
{
	/// <summary>
	/// Html editor hosting an editable document
	/// </summary>
	internal interface IHtmlEditor
	{
		event EventHandler EditorLoaded;
		event EventHandler EditorLostFocus;
		event EventHandler ContentEdited;
		event EventHandler<BeforePasteEventArgs> BeforeContentPasteExecuted;

		bool IsHtmlEditToolBarVisible { get; set; }

		IHtmlEditorDocument Document { get; }
	}
}
