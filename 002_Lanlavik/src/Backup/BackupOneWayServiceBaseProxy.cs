/*
 * Binds ServiceProviderHelper to IBackupBaseOneWayService; the empty subclass only fixes the
 * helper's contract type.
 */
using System.ServiceModel;
using Lanlavik.Backup;
using Lanlavik.ServiceModel;

namespace Lanlavik.Backup
{
	public class BackupOneWayServiceBaseProxy : ServiceProviderHelper<IBackupBaseOneWayService>
	{
		public BackupOneWayServiceBaseProxy()
		{
		}
	}
}
