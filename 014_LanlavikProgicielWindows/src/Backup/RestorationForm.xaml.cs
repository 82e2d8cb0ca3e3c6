using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Host;
using Lanlavik.Data;
using Lanlavik.Data.Internal;
using Lanlavik.Data.Backup;
using Lanlavik.Windows.Controls;

namespace Lanlavik.Progiciel.Windows.Backup
{
    /// <summary>
    /// Fenetre principale de la restauration
    /// </summary>
    public partial class RestorationForm : UIFormBase
    {
        /// <summary>
        /// Specific commmand associate to launch command
        /// </summary>
        public static readonly RoutedCommand LaunchRestorationCommand = new RoutedCommand("LaunchRestorationCommand", typeof(RestorationModule));

        #region " Properties "

        /// <summary>
        /// Scrolling is turned off by default for this form.
        /// </summary>
        public override bool IsScrollableDefault
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Provides the view's main module
        /// </summary>
        /// <value></value>
        public RestorationModule Module
        {
            get
            {
                // The cast fails if InternalModule was set to anything other than a
                // RestorationModule.
                return (RestorationModule)InternalModule;
            }
        }

        /// <summary>
        /// Method used to create ui module
        /// </summary>
        private void InitializeModule()
        {
            // Used only by the parameterless constructor; the other constructor takes its module
            // from the caller.
            InternalModule = new RestorationModule();
        }

        #endregion

        #region " Constructor "

        public RestorationForm(RestorationModule module)
        {
            this.InitializeComponent();
            // The module must be set before InitializeAfterModuleValuation, which reads it through
            // Module right away.
            this.InternalModule = module;

            this.InitializeAfterModuleValuation();
        }

        /// <summary>
        /// Standard constructor, initializes a new instance of the <see cref="RestorationForm"/> class.
        /// </summary>
        public RestorationForm()
        {
            InitializeComponent();

            // Create our module
            InitializeModule();
            // Must come after InitializeModule, because the wiring below goes through Module.
            InitializeAfterModuleValuation();
        }

        private void InitializeAfterModuleValuation()
        {
            this.ParamChanged += new EventHandler<ParamChangeEventArgs>(RestorationForm_ParamChanged);
            PreviewKeyDown += new System.Windows.Input.KeyEventHandler(RestorationForm_PreviewKeyDown);
            this.CommandBindings.Add(new CommandBinding(RestorationForm.LaunchRestorationCommand, LaunchRestorationCommandExecuted, LaunchRestorationCommandCanExecute));

            //----------------------------------------------------------
            WizardManager wizardManager = new WizardManager();

            // The wizard control and the module share one manager, so button state and navigation
            // act on the same steps.
            this.BackupRestorationWizard.Manager = wizardManager;
            this.Module.WizardManager = wizardManager;
            this.Module.WizardManager.CanCancelExecute += new EventHandler<WizardCanExecuteEventArgs>(WizardManager_CanCancelExecute);
            this.Module.WizardManager.CancelExecuted += new EventHandler<WizardFinishEventArgs>(WizardManager_CancelExecuted);
            this.Module.WizardManager.CanFinishExecute += new EventHandler<WizardCanExecuteEventArgs>(WizardManager_CanFinishExecute);
            this.Module.WizardManager.FinishExecuted += new EventHandler<WizardFinishEventArgs>(WizardManager_FinishExecuted);
            this.Module.WizardManager.CanNextExecute += new EventHandler<WizardCanExecuteEventArgs>(WizardManager_CanNextExecute);
            this.Module.WizardManager.NextExecuted += new EventHandler(WizardManager_NextExecuted);
            
            // All handlers are wired before the first step is opened below, so that step already
            // sees working commands.
            this.BackupRestorationWizard.Finished += new EventHandler<WizardFinishedRoutedEventArgs>(this.BackupRestorationWizard_Finished);

            //----------------------------------------------------------
            this.Module.Manager.Add();
            // Adds an item to the module's manager, then moves to the first wizard step.
            this.Module.GoToNextStep();
        }

        #endregion

        #region " Close Wizard"

        private void BackupRestorationWizard_Finished(object sender, WizardFinishedRoutedEventArgs e)
        {
            // Close runs before DialogResult is set; the result still tells a finished run (OK)
            // from a cancelled one (Cancel).
            this.Close();

            DialogResult = e.IsCanceled ? Lanlavik.Windows.DialogResult.Cancel : Lanlavik.Windows.DialogResult.OK;
            // la liaison entre commande et sous commandes EST UTILISEE en amont
            e.Handled = true;
        }

        #endregion

        #region " Methods "

        /// <summary>
        /// Méthode invoquée lors l'appui sur une touche en phase d'aperçu du form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RestorationForm_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Return works like Next only when the Next guard allows it; any other key does
            // nothing here.
            WizardCanExecuteEventArgs wza = new WizardCanExecuteEventArgs();
            if (e.Key == System.Windows.Input.Key.Return)
            {
                WizardManager_CanNextExecute(sender, wza);
                if (wza.CanExecute)
                {
                    WizardManager_NextExecuted(sender, new System.EventArgs());
                }
            }
        }

        /// <summary>
        ///  Methode invoquée lors de l'appui sur le bouton suivant
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WizardManager_NextExecuted(object sender, EventArgs e)
        {
            this.Module.GoToNextStep();
        }

        /// <summary>
        /// Méthode invoquée pour définir des paramètres
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RestorationForm_ParamChanged(object sender, ParamChangeEventArgs e)
        {
            // A parameter that is not RestoreArgs sets the module's arguments to null.
            this.Module.RestoreArgs = e.Param as RestoreArgs;
        }

        /// <summary>
        /// Returns a boolean that indicates if dialoghost must have borders
        /// </summary>
        public override bool DialogHostWithBorder
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Méthode invoquée pour savoir si l'action suivante peut être executée
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WizardManager_CanNextExecute(object sender, WizardCanExecuteEventArgs e)
        {
            e.CanExecute = this.Module.CanGoToNextStep();
        }

        /// <summary>
        /// Méthode invoquée lors l'appui sur le bouton terminer
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WizardManager_FinishExecuted(object sender, WizardFinishEventArgs e)
        {
            // Finish succeeds only when the new data set label passes this check; otherwise the
            // edit stays open and the wizard is told it failed.
            if (this.Module.CanFinishWithNewDataSetLabel())
            {
                this.Module.EndEdit();
                e.Success = true;
            }
            else
            {
                e.Success = false;
            }
        }

        /// <summary>
        /// Méthode invoquée pour savoir si l'action de terminer peut être executée
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WizardManager_CanFinishExecute(object sender, WizardCanExecuteEventArgs e)
        {
            e.CanExecute = this.Module.CanFinish();
        }

        /// <summary>
        /// Méthode invoquée lors l'appui sur le bouton annuler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WizardManager_CancelExecuted(object sender, EventArgs e)
        {
            // Business results are cleared before the edit is rolled back, so no earlier errors
            // carry over.
            this.Module.ClearBusinessResult();
            this.Module.CancelEdit();
        }

        /// <summary>
        /// Méthode invoquée pour savoir si l'action d'annulation peut être executée
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WizardManager_CanCancelExecute(object sender, WizardCanExecuteEventArgs e)
        {
            // Cancel is always allowed, whatever the wizard step.
            e.CanExecute = true;
        }

        /// <summary>
        /// Méthode invoquée pour savoir si la commande LaunchRestorationCommand peut être executée
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LaunchRestorationCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // The launch command uses the same guard as the Finish button.
            e.CanExecute = this.Module.CanFinish();
        }

        /// <summary>
        /// Méthode invoquée lorsque la commande LaunchRestorationCommand a été executée
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LaunchRestorationCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // The label check gates the move to the next step; the command is marked handled even
            // when the check fails.
            if (this.Module.CanFinishWithNewDataSetLabel())
            {
                this.Module.GoToNextStep();
            }
            e.Handled = true;
        }

        #endregion
    }
}
