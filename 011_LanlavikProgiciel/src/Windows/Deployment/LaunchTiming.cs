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
		Close
	}
}
