namespace Lanlavik.Reporting.Rendering
{
	/// <summary>
	/// The preview's contextual ribbon commands that go to the native preview.
	/// </summary>
	public enum PreviewNativeCommand
	{
		PrintCurrentPage,
		PrintAllPage,
		PdfExportCurrentPage,
		PdfExportAllPage,
		ZoomPage,
		ZoomFullWidth,
		ZoomRealSize,
		Refresh
	}

	/// <summary>
	/// Notifies that the host of a document render's preview has closed.
	/// </summary>
	public delegate void HosterClosed(DocumentRender documentRender);

	/// <summary>
	/// The contextual ribbon tab of a report preview, filled by the preview settings.
	/// </summary>
	public class PreviewToolBarAction : Lanlavik.Windows.Input.ToolBarContextualTabGroupAction
	{
	}
}
