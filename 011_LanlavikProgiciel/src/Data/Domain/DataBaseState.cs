namespace Lanlavik.Progiciel.Data.Domain
{
	public enum DataBaseState
	{
		/// <summary>
		/// Explicit values; keep them stable if they are stored.
		/// </summary>
		Normal = 0,
		AutoCloseOn = 1,
		/// <summary>The database is flagged detached in the domain list (column 6 of the full listing).</summary>
		Detached = 2,
		/// <summary>The database is flagged locked in the domain list (column 6 of the cached listing).</summary>
		Locked = 3,
		/// <summary>The database is read-only, in standby (column 4 of the listing).</summary>
		StandBy = 4,
		/// <summary>The database is in use (callers' name of Normal).</summary>
		Operational = Normal,
		/// <summary>The database closes automatically when unused (callers' name of AutoCloseOn).</summary>
		OfflineAvailable = AutoCloseOn,
		/// <summary>The domain is disabled: left out of the client's domain list.</summary>
		Disabled = 5
	}
}
