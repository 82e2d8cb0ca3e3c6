/*
 * Binds ServiceProviderHelper to IBackupBaseService; the empty class takes all its behaviour from
 * that base.
 */
using System.ServiceModel;
using Lanlavik.Backup;
using Lanlavik.ServiceModel;

namespace Lanlavik.Backup
{
	public class BackupBaseServiceProxy : ServiceProviderHelper<IBackupBaseService>
	{
		public BackupBaseServiceProxy()
		{
		}
	}
}
