namespace Lanlavik.Progiciel.Data.Domain
{
	public enum DataBaseState
	{
		/// <summary>
		/// Explicit values; keep them stable if they are stored.
		/// </summary>
		Normal = 0,
		AutoCloseOn = 1
	}
}
