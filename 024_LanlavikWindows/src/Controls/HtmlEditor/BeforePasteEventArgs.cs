using System.ComponentModel;

namespace Lanlavik.Windows.Controls.HtmlEditor
{
	/// <summary>
	/// Data of a paste into the Html Editor, raised before the pasted content reaches the document; cancelled, nothing
	/// is pasted.
	/// </summary>
	public class BeforePasteEventArgs : CancelEventArgs
	{
	}
}
