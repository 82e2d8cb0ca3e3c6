namespace Lanlavik.Reporting.Rendering
{
	/// <summary>
	/// Whether the engine generates the document or opens it for editing.
	/// </summary>
	public enum RenderManageMode
	{
		Generation = 0,
		Edition = 1
	}
}
