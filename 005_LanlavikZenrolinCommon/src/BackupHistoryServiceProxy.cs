/*
 * Gives typed access to the backup history service without adding members of its own.
 */
using Lanlavik.ServiceModel;

namespace Lanlavik.Zenrolin.Common
{
    public class BackupHistoryServiceProxy : ServiceProviderHelper<IBackupHistoryService>
    {
    }
}
