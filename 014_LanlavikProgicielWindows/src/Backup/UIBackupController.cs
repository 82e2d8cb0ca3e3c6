using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Data.Backup;
using Lanlavik.Progiciel.Backup;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;

namespace Lanlavik.Progiciel.Windows.Backup
{
    /// <summary>
    /// Screen controller of the backups: <see cref="BackupManager"/> keeps the destination the user chose for this one
    /// (by its type name). The arguments are asked in the backup forms (<see cref="GenerationForm"/>,
    /// <see cref="RestorationForm"/>), the process is followed in the <see cref="ProgressForm"/> and the violations are
    /// shown.
    /// </summary>
    public class UIBackupController : BackupController, IBackupController
    {
        /// <summary>
        /// <see cref="IObjectDescription{T}"/> for a <see cref="UIBackupController"/> instance.
        /// </summary>
        new public static readonly IObjectDescription<UIBackupController> Description = new ObjectDescription<UIBackupController>(ObjectScope.Applicative);

        /// <summary>
        /// The progress form of the backup process.
        /// </summary>
        new public IBackupProcessMonitor ProcessMonitor
        {
            get { return new ProgressForm { DataProvider = InstanceFor(BackupManager.BackupDataProviderDescription) }; }
        }

        /// <summary>
        /// The backup's location is found as the client controller finds it, then the generation form asks to go ahead
        /// and generates the backup itself: false, so that the manager does not generate it a second time.
        /// </summary>
        new public BusinessResult<bool> GenerateArgs(GenerateArgs args)
        {
            BusinessResult<bool> br = base.GenerateArgs(args);
            if (br.IsSuccess)
            {
                new GenerationForm().ShowDialog(args);
                br.Value = false;
            }
            return br;
        }

        /// <summary>
        /// The backup to restore is chosen in the restoration form; false when the form was left without a choice.
        /// </summary>
        new public BusinessResult<bool> RestoreArgs(RestoreArgs args)
        {
            BusinessResult<bool> br = new BusinessResult<bool>();
            br.Value = new RestorationForm().ShowDialog(args) == DialogResult.OK && args.BackupFileInfo != null;
            return br;
        }

        /// <summary>
        /// Shows the errors and warnings of the result.
        /// </summary>
        new public void ThrowBusinessResult(BusinessResult br)
        {
            if (br != null && br.HasViolations())
            {
                UIBusinessResultHelper.ShowViolations(br, false);
            }
        }
    }
}
