using Lanlavik.Data;
using Lanlavik.Data.Backup;
using Lanlavik.Progiciel.Backup;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;

namespace Lanlavik.Progiciel.Windows.Backup
{
    /// <summary>
    /// Module of the backup generation wizard (<see cref="GenerationForm"/>): its one step asks to go ahead, and the end
    /// of the wizard generates the backup of the form's arguments through the backup data provider, followed by the
    /// backup progress form.
    /// </summary>
    public class GenerationModule : UIItemModule<GenerateArgs>
    {
        /// <summary>
        /// The wizard's steps.
        /// </summary>
        public WizardManager WizardManager { get; set; }

        /// <summary>
        /// The arguments of the backup to generate (the form's parameter).
        /// </summary>
        public GenerateArgs GenerateArgs { get; set; }

        /// <summary>
        /// Shows the wizard's step (its first and only page).
        /// </summary>
        public void GoToNextStep()
        {
            if (WizardManager.CurrentStep == null)
            {
                WizardManager.GotoStep(new WizardStep { Index = 0 });
            }
        }

        public bool CanNextExecute()
        {
            return WizardManager.CurrentStep == null;
        }

        public bool CanPreviousExecute()
        {
            return false;
        }

        /// <summary>
        /// The backup can be generated from the step once the form has given its arguments.
        /// </summary>
        public bool CanFinishExecute()
        {
            return WizardManager.CurrentStep != null && GenerateArgs != null;
        }

        /// <summary>
        /// Generates the backup; a refusal is shown.
        /// </summary>
        public void GenerateBackup()
        {
            IBackupDataProvider dataProvider = InstanceFor(BackupManager.BackupDataProviderDescription);
            BusinessResult br;
            dataProvider.Generate(GenerateArgs, new ProgressForm { DataProvider = dataProvider }, out br);
            if (!br.IsSuccess)
            {
                UIBusinessResultHelper.ShowViolations(br, false);
            }
        }

        /// <summary>
        /// Leaves the wizard without generating.
        /// </summary>
        public void CancelBackup()
        {
            CancelEdit();
        }
    }
}
