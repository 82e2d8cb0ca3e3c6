using System;
using System.Windows;
using Lanlavik.Data;
using Lanlavik.Data.Messaging;
using Lanlavik.Messaging;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Themes;
using System.Windows.Controls;
using Lanlavik.Windows.Host;
using Lanlavik.Data.Internal;
using Lanlavik.Windows.Messaging;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Windows.Messaging
{
	/// <summary>
	/// Interaction logic for MessagingConfigurationWizardForm.xaml
	/// </summary>
	public partial class MessagingConfigurationWizardForm : UIFormBase
	{
		#region Properties

		/// <summary>
		/// Gets or sets the messaging configuration wizard line help URL.
		/// </summary>
		/// <value>
		/// The messaging configuration wizard line help URL.
		/// </value>
		public static Uri MessagingConfigurationWizardLineHelpUrl { get; set; }

        /// <summary>
        /// Gets or sets the type of the wizard account types source, can be null.
        /// </summary>
        /// <value>
        /// The type of the wizard account.
        /// </value>
        public AccountType? WizardAccountTypeContext { get; set; }

        /// <summary>
        /// The dialog host always draws a border around this form.
        /// </summary>
        public override bool DialogHostWithBorder
        {
            get { return true; }
        }
        #endregion

        // Implements an internal module instance
        private void InitializeModule()
        {
            // Create it
            this.InternalModule = UIModuleFactory.CreateModule<MessagingConfigurationWizardModule>();
        }

        /// <summary>
        /// Gets the internal MessagingConfigurationWizard module, strongly typed
        /// </summary>
        public MessagingConfigurationWizardModule Module
        {
            get
            {
                return (MessagingConfigurationWizardModule)this.InternalModule;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MessagingConfigurationWizardForm"/> class.
        /// </summary>
        public MessagingConfigurationWizardForm()
        {
            //Initialize Module
            this.InitializeModule();

            // The module is created first so that Module.WizardManager exists when the wizard
            // control built here receives it as its manager.
            this.InitializeComponent();

            // Provide the data structure for auto-generated wizard UI
            this.xMessagingConfigurationWizard.Manager = Module.WizardManager;

            // This handler blocks Previous on the first step, and on the MAPI step when the form
            // opened straight onto it.
            this.xMessagingConfigurationWizard.Manager.CanPreviousExecute += Manager_CanPreviousExecute;
            this.xMessagingConfigurationWizard.Finished += XMessagingConfigurationWizard_Finished;
            this.ParamChanged += MessagingConfigurationWizardForm_ParamChanged;
        }

        /// <summary>
        /// The parameter may be a MessagingConfigurationWizardParameter or a bare
        /// MessagingParameter. Anything else, including null, starts creation of a new entity with
        /// no account type context.
        /// </summary>
        private void MessagingConfigurationWizardForm_ParamChanged(object sender, ParamChangeEventArgs e)
        {
            MessagingParameter messagingParameter = null;
            AccountType? wizardAccountTypeContext = null;
            if(e.Param != null)
            {
                var messagingConfigurationWizardParameter = e.Param as MessagingConfigurationWizardParameter;
                if(messagingConfigurationWizardParameter != null)
                {
                    messagingParameter = messagingConfigurationWizardParameter.MessagingParameter;
                    wizardAccountTypeContext = messagingConfigurationWizardParameter.WizardAccountTypeContext;
                }
                else
                {
                    messagingParameter = e.Param as MessagingParameter;
                }
            }
            //Help url
            if(MessagingConfigurationWizardLineHelpUrl != null)
            {
                // The static URL is copied only when set, so a URL already on the module is kept
                // when the static one is null.
                Module.MessagingConfigurationWizardLineHelpUrl = MessagingConfigurationWizardLineHelpUrl;
            }

            // The wizard edits the object returned by CloneableManager.DeepCopy, not the passed
            // parameter. ShowDialog returns Module.CurrentEntity, never the argument.
            if(messagingParameter != null)
            {
                //Editing
                this.Module.CurrentEntity = Lanlavik.Data.CloneableManager.DeepCopy(messagingParameter);
            }
            else
            {
                //Creation
                Module.Manager.Add();
            }
            //Context account type source
            WizardAccountTypeContext = wizardAccountTypeContext;
            // A context limits the wizard to one account type. The conditions here must stay in
            // step with Manager_CanPreviousExecute.
            if(WizardAccountTypeContext.HasValue)
            {
                // With an SMTP context the account type selection zone is hidden, so the user
                // cannot switch to MAPI.
                if(WizardAccountTypeContext.Value == AccountType.Smtp)
                {
                    //SMTP account settings view context
                    this.Module.CurrentItem.BeginEdit();
                    this.Module.CurrentItem.AccountTypeSelectZoneVisibility = Visibility.Collapsed;
                    this.Module.CurrentItem.AccountType = AccountType.Smtp;
                }
                else if(WizardAccountTypeContext.Value == AccountType.LanlavikActiveMail && !string.IsNullOrEmpty(this.Module.CurrentItem.MessagingClient))
                {
                    //MAPI account settings view context
                    this.Module.CurrentItem.BeginEdit();
                    // The wizard jumps to the MAPI step only when the item already names a
                    // messaging client. Otherwise it starts at account type selection as usual.
                    this.Module.CurrentItem.AccountType = AccountType.LanlavikActiveMail;
                    //Goto last step
                    this.Module.WizardManager.GotoStep(MessagingConfigurationWizardModule.MapiSendParameters);
                }
            }
            //Force smtp account configuration if no MAPI client is defined on computer
            if(this.Module.CurrentItem.AccountType == AccountType.LanlavikActiveMail
               && MessagingHelper.DefaultMessagingClient.IsNullOrEmpty())
            {
                // This runs after the context handling on purpose. It overrides a MAPI choice when
                // the computer has no default messaging client, and shows the selection zone again
                // even if an SMTP context hid it.
                this.Module.CurrentItem.BeginEdit();
                this.Module.CurrentItem.AccountTypeSelectZoneVisibility = Visibility.Visible;
                this.Module.CurrentItem.AccountType = AccountType.Smtp;
            }
        }

        private void Manager_CanPreviousExecute(object sender, WizardCanExecuteEventArgs e)
        {
            bool canExecute = true;
            // This must mirror the condition in ParamChanged that jumped straight to this step.
            // Going back from here would reach a step the user never saw.
            if(Module.WizardManager.CurrentStep.Id == MessagingConfigurationWizardModule.MapiSendParameters)
            {
                if(WizardAccountTypeContext != null)
                {
                    //User can't change account type
                    if(WizardAccountTypeContext.Value == AccountType.LanlavikActiveMail
                       && !string.IsNullOrEmpty(this.Module.CurrentItem.MessagingClient))
                    {
                        canExecute = false;
                    }
                }
            }
            else if(Module.WizardManager.CurrentStep.Id == MessagingConfigurationWizardModule.AccountTypeSelection)
            {
                // Account type selection is the first step, so there is nothing before it.
                canExecute = false;
            }
            e.CanExecute = canExecute;
        }

        private void XMessagingConfigurationWizard_Finished(object sender, WizardFinishedRoutedEventArgs e)
        {
            // Wizard completion is turned into the form's Cancel or Ok command, which sets
            // DialogResult for ShowDialog.
            if(e.IsCanceled)
            {
                UICommands.Cancel.Execute(null, this);
            }
            else
            {
                UICommands.Ok.Execute(null, this);
            }
        }

        /// <summary>
        /// Displays the dialog.
        /// </summary>
        /// <param name="messagingParameter">The messaging parameter.</param>
        /// <returns></returns>
        public MessagingParameter ShowDialog(MessagingParameter messagingParameter = null)
        {
            // This overload passes no account type context, so all account types stay selectable.
            var messagingConfigurationWizardParameter = new MessagingConfigurationWizardParameter();
            messagingConfigurationWizardParameter.MessagingParameter = messagingParameter;
            return ShowDialog(messagingConfigurationWizardParameter);
        }

        /// <summary>
        /// Displays the dialog.
        /// </summary>
        /// <param name="messagingConfigurationWizardParameter">The messaging configuration wizard parameter.</param>
        /// <returns></returns>
        public MessagingParameter ShowDialog(MessagingConfigurationWizardParameter messagingConfigurationWizardParameter)
        {
            // The wrapper must not be null. Its MessagingParameter may be null, which opens the
            // wizard in creation mode.
            Requires.NotNull(messagingConfigurationWizardParameter, "messagingConfigurationWizardParameter");
            this.ShowDialog(messagingConfigurationWizardParameter, DialogHostButton.None);
            // The edited entity is returned only on OK. Cancel or any other result returns null.
            if(this.DialogResult == DialogResult.OK)
            {
                return Module.CurrentEntity;
            }
            return null; ;
        }
    }
}
