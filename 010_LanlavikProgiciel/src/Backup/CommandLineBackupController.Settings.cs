using Lanlavik.Data;
using Lanlavik.Rights;

namespace Lanlavik.Progiciel.Backup
{
    /// <summary>Controller of Backups that uses command line to access UI services</summary>
    public partial class CommandLineBackupController
    {
        /// <summary>
        /// The command line has no screen to change the backup settings: nothing is changed.
        /// </summary>
        public virtual BusinessResult ManageBackupSettings(RightType rights)
        {
            return new BusinessResult();
        }
    }
}
