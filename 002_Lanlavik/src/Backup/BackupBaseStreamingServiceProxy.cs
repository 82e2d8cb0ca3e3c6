/*
 * Binds ServiceProviderHelper to IBackupBaseStreamingService; the empty class adds no behaviour of
 * its own.
 */
using System.ServiceModel;
using Lanlavik.Backup;
using Lanlavik.ServiceModel;

namespace Lanlavik.Backup
{
	public class BackupBaseStreamingServiceProxy : ServiceProviderHelper<IBackupBaseStreamingService>
	{
		public BackupBaseStreamingServiceProxy()
		{
		}
	}
}
