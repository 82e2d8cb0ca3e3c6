using System;
using Lanlavik.Data;
using Lanlavik.Data.Backup;
using Lanlavik.Data.Internal;
using Lanlavik.Progiciel.Backup;
using Lanlavik.Progiciel.Data.Backup;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;

namespace Lanlavik.Progiciel.Windows.Backup
{
    /// <summary>
    /// Module of the backup restoration wizard (<see cref="RestorationForm"/>): its entry is the restore being chosen
    /// (the backup, and the new data set label when the backup needs one); the end of the wizard gives it to the form's
    /// arguments, from which the restore runs.
    /// </summary>
    public class RestorationModule : UIItemModule<RestoreArgs>
    {
        /// <summary>
        /// Step where the backup to restore is chosen.
        /// </summary>
        public static readonly WizardStepId BackupChoiceStep = new WizardStepId("BackupChoice");

        /// <summary>
        /// The wizard's steps.
        /// </summary>
        public WizardManager WizardManager { get; set; }

        /// <summary>
        /// The arguments of the restore (the form's parameter), given the chosen backup at the end.
        /// </summary>
        public RestoreArgs RestoreArgs { get; set; }

        /// <summary>
        /// Shows the choice of the backup, then ends the wizard (the restore is launched).
        /// </summary>
        public void GoToNextStep()
        {
            if (WizardManager.CurrentStep == null)
            {
                WizardManager.GotoStep(BackupChoiceStep);
            }
            else
            {
                WizardManager.Finish();
            }
        }

        public bool CanGoToNextStep()
        {
            return WizardManager.CurrentStep == null || CanFinish();
        }

        /// <summary>
        /// The restore can be launched once a backup is chosen.
        /// </summary>
        public bool CanFinish()
        {
            return CurrentEntity != null && CurrentEntity.BackupFileInfo != null;
        }

        /// <summary>
        /// A backup that needs a new data set label (a domain's data set already holds its label) is restored only under
        /// a label typed and not used by another database of the backup's domain; a refusal is shown. On success the
        /// choice is given to the form's arguments.
        /// </summary>
        public bool CanFinishWithNewDataSetLabel()
        {
            RestoreArgs entry = CurrentEntity;
            var description = entry.BackupFileInfo.ContainerRootDescription as BackupDescription;
            if (entry.BackupFileInfo.NeedNewDataSetLabel && description != null)
            {
                IBackupDataProvider dataProvider = InstanceFor(BackupManager.BackupDataProviderDescription);
                if (String.IsNullOrEmpty(entry.NewDataSetLabel) || dataProvider.ExistDataBase(String.Empty, description.IdDomain, description.BaseVersion, entry.NewDataSetLabel))
                {
                    var br = new BusinessResult();
                    br.Violations.Add(BusinessErrorKinds.BackupServices.BackupRestoreErrorsBase, BusinessViolationLevel.Error, ResourceTypes.Backup, "Backup.RestorationForm.NewDataSetLabelError");
                    UIBusinessResultHelper.ShowViolations(br, false);
                    return false;
                }
            }

            if (RestoreArgs != null)
            {
                RestoreArgs.BackupFileInfo = entry.BackupFileInfo;
                RestoreArgs.NewDataSetLabel = entry.NewDataSetLabel;
            }

            return true;
        }
    }
}
