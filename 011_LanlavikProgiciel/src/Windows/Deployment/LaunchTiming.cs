using Lanlavik.Data;

namespace Lanlavik.Progiciel.Windows.Deployment
{
	/// <summary>
	/// When applications are launched.
	/// </summary>
	public enum LaunchTiming
	{
		/// <summary>
		/// Just before starting the update.
		/// </summary>
		Start,
		/// <summary>
		/// During the update.
		/// </summary>
		Execution,
		/// <summary>
		/// After the update has finished.
		/// </summary>
		Close,
		/// <summary>
		/// The update may wait: the user can install it later.
		/// </summary>
		Awaitable,
		/// <summary>
		/// Asked from the application (the update centre).
		/// </summary>
		FromProgiciel
	}
}
