/*
 * Event args with a CancelRefresh flag that starts true, so the refresh stays cancelled unless a
 * handler sets it to false.
 */
namespace Lanlavik.Reporting.Data.Behaviors
{
    using Lanlavik.Reporting.ReportDescription;
	using Lanlavik.Reporting.Behaviors;

    public class RenderRefreshShowEventArgs : BehaviorEventArgs
    {
        #region .ctor
		public RenderRefreshShowEventArgs()
		{
			CancelRefresh = true;
		}
        #endregion

		public bool CancelRefresh
		{
			get;
			set;
		}
    }
}
