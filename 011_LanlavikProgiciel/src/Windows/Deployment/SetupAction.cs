using Lanlavik.Data;

namespace Lanlavik.Progiciel.Windows.Deployment
{
	/// <summary>
	/// During update, what to do with the applications that ask to not be launched.
	/// </summary>
	public enum SetupAction
	{
		/// <summary>
		/// Do nothing. The installation will stop until stopped applications
		/// are closed by the user.
		/// </summary>
		None,
		/// <summary>
		/// Force applications to stop and the setup to complete the
		/// download.
		/// </summary>
		CloseAndInstall,
		/// <summary>
		/// Stop the setup and the download.
		/// </summary>
		CancelInstall,
		/// <summary>
		/// Launch the setup now (callers' name of <see cref="CloseAndInstall"/>).
		/// </summary>
		Launch = CloseAndInstall
	}
}
