namespace Lanlavik.Progiciel.Windows
{
	/// <summary>
	/// The window through which the application was entered (the host's entry form), set by the host that starts it.
	/// </summary>
	public static class WindowHelper
	{
		public static object ApplicationEntryWindow { get; set; }
	}
}
