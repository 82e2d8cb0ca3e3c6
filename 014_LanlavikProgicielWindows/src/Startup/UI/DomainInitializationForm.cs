using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Data;
using Lanlavik.Progiciel.Data.Domain;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using DialogResult = Lanlavik.Windows.DialogResult;
using Lanlavik.Windows.Controls;
using System.Windows.Input;
using Microsoft.Win32;
using Lanlavik.Progiciel.Data.Licence;

namespace Lanlavik.Progiciel.Windows.Startup.UI
{
    /// <summary>
    /// Interaction logic for DomainInitializationForm.xaml
    /// </summary>
    public partial class DomainInitializationForm : UIFormBase
    {
        #region Properties

        /// <summary>
        /// Gets the module used by this instance.
        /// </summary>
        public DomainInitializationModule Module
        {
            // The cast throws if InternalModule is ever set to anything other than a
            // DomainInitializationModule. InitializeModule is the only place shown that assigns
            // it.
            get { return (DomainInitializationModule)InternalModule; }
        }

        /// <summary>
        /// Initializes the modules.
        /// </summary>
        private void InitializeModule()
        {
            InternalModule = new DomainInitializationModule();
        }

        /// <summary>
        /// Gets the domain initialization.
        /// </summary>
        /// <value>The domain initialization.</value>
        public DomainInitializationInfo DomainInitialization
        {
            // This reads the module's final result, so it is meaningful only after
            // FinishDomainInitialization has run on a successful finish.
            get { return Module.FinalDomainInitializationInfo; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DomainInitializationForm"/> class.
        /// </summary>
        /// <param name="manageUsers">if set to <c>true</c> then licence information is in a separate file, and the information is a user will be registered as the administrator.</param>
        public DomainInitializationForm(bool manageUsers)
        {
            InitializeComponent();

            // Initializing the module
            InitializeModule();

            // ManageUsers must be set before Loaded fires, because the CanNext and CanFinish
            // handlers branch on it from the first step.
            Module.ManageUsers = manageUsers;
            Loaded += new RoutedEventHandler(DomainInitializationForm_Loaded);

            // One WizardManager instance is shared by the module and the wizard control. Both must
            // see the same current step and commands.
            WizardManager wizardManager = new WizardManager();
            Module.WizardManager = wizardManager;
            DomainInitialisationWizard.Manager = wizardManager;

            // We handle cancel
            wizardManager.CanCancelExecute += new EventHandler<WizardCanExecuteEventArgs>(wizardManager_CanCancelExecute);
            wizardManager.CancelExecuted += new EventHandler<WizardFinishEventArgs>(wizardManager_CancelExecuted);

            // We handle finish
            wizardManager.CanFinishExecute += new EventHandler<WizardCanExecuteEventArgs>(wizardManager_CanFinishExecute);
            wizardManager.FinishExecuted += new EventHandler<WizardFinishEventArgs>(wizardManager_FinishExecuted);

            // We handle next
            wizardManager.CanNextExecute += new EventHandler<WizardCanExecuteEventArgs>(wizardManager_CanNextExecute);
            wizardManager.NextExecuted += new EventHandler(wizardManager_NextExecuted);

            // We need to handle the finish event of the wizard
            DomainInitialisationWizard.Finished += DomainInitialisationWizard_Finished;

            // Adding the open command for loading the license file
            CommandBindings.Add(new CommandBinding(ApplicationCommands.Open, OpenLicenseFileExecute, OpenLicenseFileCanExecute));
        }

        #endregion

        #region Event handlers

        #region DomainInitialisationWizard_Finished

        /// <summary>
        /// Handles the Finished event of the DomainInitialisationWizard control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Lanlavik.Windows.Controls.WizardFinishedRoutedEventArgs"/> instance containing the event data.</param>
        private void DomainInitialisationWizard_Finished(object sender, WizardFinishedRoutedEventArgs e)
        {
            // The dialog result is taken from the Finished event: a cancelled wizard maps to
            // Cancel and anything else to Ok.
            Close();
            DialogResult = e.IsCanceled ? DialogResult.Cancel : DialogResult.OK;
            // Marking the event handled stops the routed Finished event from bubbling to parent
            // elements.
            e.Handled = true;
        }

        #endregion

        #region DomainInitializationForm_Loaded

        /// <summary>
        /// Handles the Loaded event of the DomainInitializationForm control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void DomainInitializationForm_Loaded(object sender, RoutedEventArgs e)
        {
            // Adding initialization data
            Module.Manager.Add();

            // Starting the wizard manager
            Module.WizardManager.Next();
        }

        #endregion

        #region OpenLicenseFileCanExecute

        /// <summary>
        /// Event handler for CanExecute of the Open command.
        /// </summary>
        /// <param name="sender">Object that raised the event.</param>
        /// <param name="e">Event args.</param>
        private void OpenLicenseFileCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // We can only execute when we are in the license entry step
            e.CanExecute = Module.WizardManager.CurrentStep != null &&
                Module.WizardManager.CurrentStep.Id == DomainInitializationModule.LicenseEntryStep;
        }

        #endregion

        #region OpenLicenseFileExecute

        /// <summary>
        /// Event handler for Executed of the Open command.
        /// </summary>
        /// <param name="sender">Object that raised the event.</param>
        /// <param name="e">Event args.</param>
        private void OpenLicenseFileExecute(object sender, ExecutedRoutedEventArgs e)
        {
            // The initial false is overwritten by ShowDialog, which returns false or null when the
            // user dismisses the dialog.
            bool? result = false;

            // We retrieve an existing file
            OpenFileDialog dialog = new OpenFileDialog();
            // The filter string comes from the resources, so the accepted file extensions are
            // defined there and not in this code.
            dialog.Filter = FrameworkResources.Instance.GetString("Startup.DomainInitialization.LicenceFileFilter");
            dialog.CheckFileExists = true;

            result = dialog.ShowDialog();

            // Only an explicit true, meaning the user confirmed a file, updates the module. Cancel
            // and null leave the current licence file unchanged.
            if (result == true && result.HasValue)
            {
                Module.SetLicenseFileName(dialog.FileName);
            }
        }

        #endregion

        #region wizardManager_NextExecuted

        /// <summary>
        /// Handles the NextExecuted event of the wizardManager control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The event.</param>
        private void wizardManager_NextExecuted(object sender, EventArgs e)
        {
            Module.GoToNextStep();
        }

        #endregion

        #region wizardManager_CanNextExecute

        /// <summary>
        /// Handles the CanNextExecute event of the wizardManager control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Lanlavik.Data.WizardCanExecuteEventArgs"/> instance containing the event data.</param>
        private void wizardManager_CanNextExecute(object sender, WizardCanExecuteEventArgs e)
        {
            // Before the wizard has started there is no current step. Next must then be allowed so
            // that the Next() call in the Loaded handler can enter the first step.
            WizardStep step = Module.WizardManager.CurrentStep;

            if (step == null)
            {
                e.CanExecute = true;
                return;
            }

            // Next is possible only from the licence step, and only in ManageUsers mode, where
            // user steps follow. The licence must be given either as a code that passes
            // LicenceId.Check or as a non-empty file name. Every other step disables Next.
            if (step.Id == DomainInitializationModule.LicenseEntryStep && Module.CurrentItem != null)
            {
                e.CanExecute = Module.ManageUsers &&
                    (LicenceId.Check(Module.CurrentItem.LicenceCode) ||
                    !string.IsNullOrEmpty(Module.CurrentItem.LicenseFile));
            }
            else
                e.CanExecute = false;
        }

        #endregion

        #region wizardManager_FinishExecuted

        /// <summary>
        /// Handles the FinishExecuted event of the wizardManager control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The instance containing the event data.</param>
        private void wizardManager_FinishExecuted(object sender, WizardFinishEventArgs e)
        {
            // The result defaults to failure, so any early exit, such as no step or a failed save,
            // keeps the wizard open.
            e.Success = false;

            // The save must succeed before FinishDomainInitialization runs. If the save fails,
            // nothing further is attempted.
            if (Module.WizardManager.CurrentStep != null && Module.Manager.SaveExecutedDefault(this))
            {
                Module.FinishDomainInitialization();

                // FinishDomainInitialization may record business violations. Only when none
                // reaches Error level is the finish reported as a success and the wizard stopped.
                if (!Module.HasViolation(BusinessViolationLevel.Error))
                {
                    // Everything went well
                    e.Success = true;
                    Module.WizardManager.Stop();
                }
            }
        }

        #endregion

        #region wizardManager_CanFinishExecute

        private void wizardManager_CanFinishExecute(object sender, WizardCanExecuteEventArgs e)
        {
            WizardStep step = Module.WizardManager.CurrentStep;

            // With ManageUsers, Finish is offered on the user creation step or the admin choice
            // step. Without it, the licence step is the last step and Finish needs a valid code or
            // a file.
            if (Module.ManageUsers)
            {
                e.CanExecute = step != null &&
                    (step.Id == DomainInitializationModule.UserCreationStep ||
                     step.Id == DomainInitializationModule.AdminUserChoiceStep);
            }
            else
            {
                if (step == null)
                    e.CanExecute = false;
                else
                {
                    if (step.Id == DomainInitializationModule.LicenseEntryStep && Module.CurrentItem != null)
                    {
                        e.CanExecute = LicenceId.Check(Module.CurrentItem.LicenceCode) ||
                            !string.IsNullOrEmpty(Module.CurrentItem.LicenseFile);
                    }
                }
            }
        }

        #endregion

        #region wizardManager_CancelExecuted

        private void wizardManager_CancelExecuted(object sender, EventArgs e)
        {
            // Cancelling discards pending edits on the module's current item.
            Module.CancelEdit();
        }

        #endregion

        #region wizardManager_CanCancelExecute

        /// <summary>
        /// Handles the CanCancelExecute event of the wizardManager control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Lanlavik.Data.WizardCanExecuteEventArgs"/> instance containing the event data.</param>
        private void wizardManager_CanCancelExecute(object sender, WizardCanExecuteEventArgs e)
        {
            // Cancel is available at every step, including before the first one.
            e.CanExecute = true;
        }
        #endregion

        #endregion

        #region Overridden properties

        #region DialogHostWithBorder

        /// <summary>
        /// Specifies whether the dialog host must have a border.
        /// </summary>
        public override bool DialogHostWithBorder
        {
            get
            {
                // The form supplies no border of its own to the dialog host.
                return false;
            }
        }
        #endregion
        #endregion
    }
}
