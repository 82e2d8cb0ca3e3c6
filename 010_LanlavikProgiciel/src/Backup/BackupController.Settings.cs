using Lanlavik.Data;
using Lanlavik.Rights;

namespace Lanlavik.Progiciel.Backup
{
    /// <summary>Client controller for the backup's service.</summary>
    public partial class BackupController
    {
        /// <summary>
        /// This controller has no screen to change the backup settings: nothing is changed.
        /// </summary>
        public virtual BusinessResult ManageBackupSettings(RightType rights)
        {
            return new BusinessResult();
        }
    }
}
