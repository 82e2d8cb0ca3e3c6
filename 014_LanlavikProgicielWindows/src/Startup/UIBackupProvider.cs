using System;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Progiciel.Backup;
using Lanlavik.Progiciel.Data.Backup;
using Lanlavik.Progiciel.Data.Domain;
using Lanlavik.Progiciel.Startup;
using Lanlavik.Progiciel.Windows.Backup;

namespace Lanlavik.Progiciel.Windows.Startup
{
    /// <summary>
    /// Backups of the start sequence (<see cref="StartupManager"/>): a new domain restored from a backup chosen by the
    /// user, through the backup manager of 010 and its controller.
    /// </summary>
    public class UIBackupProvider : IBackupProvider
    {
        /// <summary>
        /// Description of the provider, as the start sequence takes it.
        /// </summary>
        public static readonly ObjectDescription<UIBackupProvider> Description = new ObjectDescription<UIBackupProvider>(ObjectScope.Container);

        /// <summary>
        /// Restores a backup into a new domain of the application. False when no backup was restored.
        /// </summary>
        public bool RestoreNewDomain(ApplicationDescription applicationInfo, out BusinessResult br)
        {
            var context = new BackupContext
            {
                DomainFilter = new DomainFilter(Application.Current.RadicalApplication, new Version(applicationInfo.Version), string.Empty, -1, null),
            };
            BusinessResult<bool> result = BackupManager.RestoreUserBackupDomain(UIBackupController.Description, context, true);
            br = result;
            return result.Value;
        }

        public void AfterDomainCreated(DomainFilter createdDomainInfo)
        {
        }

        public bool BeforeDomainClosed()
        {
            return true;
        }
    }
}
