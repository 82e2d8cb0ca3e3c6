/*
 * Binds ServiceProviderHelper to IMaintenanceService; the empty subclass takes all its behaviour
 * from that base.
 */
using System.ServiceModel;
using Lanlavik.Backup;
using Lanlavik.ServiceModel;

namespace Lanlavik.Progiciel
{
	public class MaintenanceServiceProxy : ServiceProviderHelper<IMaintenanceService>
	{
		#region Constructeurs
		public MaintenanceServiceProxy()
		{
		}

		#endregion
	}
}
