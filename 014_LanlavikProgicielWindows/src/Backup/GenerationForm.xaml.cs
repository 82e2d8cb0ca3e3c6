/*
 * Hosts a backup-generation wizard in a form and relays the wizard's commands to a
 * GenerationModule. Both constructors first load the XAML and give the form a module, then create
 * one WizardManager. That manager is shared by the module and the wizard control, and the form
 * subscribes to its events. Each Can*Execute query is answered by the module. Next, Cancel and
 * Finish call the module's step, cancel and generate operations. Parameter changes go to the
 * module's GenerateArgs, and the wizard's Finished event closes the form with an OK or Cancel
 * result.
 */
using Lanlavik.Data;
using Lanlavik.Data.Backup;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using System;
using System.Windows;

namespace Lanlavik.Progiciel.Windows.Backup
{
    /// <summary>
    /// Interaction logic for GenerationForm.xaml
    /// </summary>
    public partial class GenerationForm : UIFormBase
    {
        #region Properties

        /// <summary>
        /// Module instance as <see cref="GenerationModule"/>.
        /// </summary>
        public GenerationModule Module
        {
            // A direct cast, so this throws InvalidCastException if InternalModule holds another
            // module type; a null InternalModule returns null.
            get { return (GenerationModule)InternalModule; }
        }

        #endregion

        #region Implementation

        private void InitializeModule()
        {
            InternalModule = new GenerationModule();
        }

        #endregion

        #region Contructors

        /// <summary>
        /// Initializes a new instance of the <see cref="GenerationForm"/> class.
        /// </summary>
        /// <param name="module"><see cref="GenerationModule"/> instance to set if any.</param>
        public GenerationForm(GenerationModule module)
        {
            InitializeComponent();

            // The module must be non-null: the next call assigns its WizardManager right away.
            InternalModule = module;

            InitializeAfterModuleIsValued();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GenerationForm"/> class.
        /// </summary>
        public GenerationForm()
        {
            InitializeComponent();

            InitializeModule();

            InitializeAfterModuleIsValued();
        }

        /// <summary>
        /// Must run only after InternalModule is set, since every line here goes through Module.
        /// The same manager instance is given to the module and the wizard so that both see one
        /// command state. The final GoToNextStep moves the wizard onto its first step.
        /// </summary>
        private void InitializeAfterModuleIsValued()
        {
            ParamChanged += GenerationForm_ParamChanged;

            WizardManager wizardManager = new WizardManager();
            Module.WizardManager = wizardManager;
            BackupGenerationWizard.Manager = wizardManager;
            Module.WizardManager.CanCancelExecute += new EventHandler<WizardCanExecuteEventArgs>(this.WizardManager_CanCancelExecute);
            Module.WizardManager.CancelExecuted += new EventHandler<WizardFinishEventArgs>(this.WizardManager_CancelExecuted);
            Module.WizardManager.CanNextExecute += new EventHandler<WizardCanExecuteEventArgs>(this.WizardManager_CanNextExecute);
            Module.WizardManager.CanPreviousExecute += new EventHandler<WizardCanExecuteEventArgs>(this.WizardManager_CanPreviousExecute);
            Module.WizardManager.CanFinishExecute += new EventHandler<WizardCanExecuteEventArgs>(this.WizardManager_CanFinishExecute);
            Module.WizardManager.FinishExecuted += new EventHandler<WizardFinishEventArgs>(this.WizardManager_FinishExecuted);
            Module.WizardManager.NextExecuted += new EventHandler(this.WizardManager_NextExecuted);
            BackupGenerationWizard.Finished += BackupGenerationWizard_Finished;
            Module.GoToNextStep();
        }

        #endregion

        #region Event handlers

        private void BackupGenerationWizard_Finished(object sender, Lanlavik.Windows.Controls.WizardFinishedRoutedEventArgs e)
        {
            Close();
            // A canceled finish maps to DialogResult.Cancel and any other finish to OK. Marking
            // the event handled stops it from routing further.
            DialogResult = e.IsCanceled ? DialogResult.Cancel : DialogResult.OK;
            e.Handled = true;
        }

        private void GenerationForm_ParamChanged(object sender, Lanlavik.Windows.ParamChangeEventArgs e)
        {
            // Because of the 'as' cast, a parameter that is not a GenerateArgs sets GenerateArgs
            // to null.
            Module.GenerateArgs = e.Param as GenerateArgs;
        }

        #endregion

        public override bool DialogHostWithBorder { get { return false; } }


        private void WizardManager_CanPreviousExecute(object sender, WizardCanExecuteEventArgs e)
        {
            e.CanExecute = Module.CanPreviousExecute();
        }

        private void WizardManager_CancelExecuted(object sender, EventArgs e)
        {
            // The backup is canceled before the manager stops.
            Module.CancelBackup();
            Module.WizardManager.Stop();
        }

        private void WizardManager_CanCancelExecute(object sender, WizardCanExecuteEventArgs e)
        {
            // Cancel is available on every step.
            e.CanExecute = true;
        }

        private void WizardManager_NextExecuted(object sender, EventArgs e)
        {
            Module.GoToNextStep();
        }

        private void WizardManager_FinishExecuted(object sender, WizardFinishEventArgs e)
        {
            // Pending edits are committed before the backup is generated. Success is set only when
            // GenerateBackup returns; an exception propagates before that line.
            Module.EndEdit();
            Module.GenerateBackup();
            e.Success = true;
        }

        private void WizardManager_CanFinishExecute(object sender, WizardCanExecuteEventArgs e)
        {
            e.CanExecute = this.Module.CanFinishExecute();
        }

        private void WizardManager_CanNextExecute(object sender, WizardCanExecuteEventArgs e)
        {
            e.CanExecute = this.Module.CanNextExecute();
        }
    }
}
