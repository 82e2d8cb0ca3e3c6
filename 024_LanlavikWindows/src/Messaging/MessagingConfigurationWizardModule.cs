/*
 * Runs a wizard that configures one messaging account, either SMTP or LanlavikActiveMail, over the
 * module's MessagingParameterView item. The constructor starts the wizard at AccountTypeSelection
 * and attaches handlers: Next branches on the account type and validates SMTP account details
 * before moving on, while CanNext and CanFinish make Next and Finish mutually exclusive outside
 * the first step. Finish validates the chosen branch and saves through Manager only on success.
 * Cancel discards the edits. The module also exposes a cached provider list, test-send commands
 * and help commands; the help-video visibility and launch come from static delegates that other
 * code assigns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using System.Windows;
using Lanlavik.Data;
using Lanlavik.Data.Internal;
using Lanlavik.Data.Messaging;
using Lanlavik.Messaging;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Security;

namespace Lanlavik.Windows.Messaging
{
    /// <summary>
    /// A UI module that manage a simplified view on domain entity 
    /// </summary>
    public class MessagingConfigurationWizardModule : UIItemModule<MessagingParameter, MessagingParameterView>
    {
        #region Wizard

        /// <summary>
        /// Start step, set by the constructor; Next leaves it for SmtpAccountInformations or
        /// MapiSendParameters depending on CurrentItem.AccountType.
        /// </summary>
        public static readonly WizardStepId AccountTypeSelection = new WizardStepId("AccountTypeSelection");

        /// <summary>
        /// Second SMTP step; Next validates it with ValidateSMTPAccountInformations and stays here
        /// on any error.
        /// </summary>
        public static readonly WizardStepId SmtpAccountInformations = new WizardStepId("SMTPAccountInformations");

        /// <summary>
        /// Last SMTP step; Finish checks it with ValidateSMTPAccountParameters.
        /// </summary>
        public static readonly WizardStepId SmtpSendParameters = new WizardStepId("SMTPSendParameters");

        /// <summary>
        /// Last step of the LanlavikActiveMail branch, reached straight from AccountTypeSelection;
        /// Finish there only requires an account name.
        /// </summary>
        public static readonly WizardStepId MapiSendParameters = new WizardStepId("MAPISendParameters");

        /// <summary>
        /// True on either terminal step. CanNext uses its negation and CanFinish uses it directly,
        /// so the wizard never offers both buttons at once after the first step.
        /// </summary>
        private bool IsLastStep
        {
            get
            {
                return WizardManager.CurrentStep.Id == SmtpSendParameters
                       || WizardManager.CurrentStep.Id == MapiSendParameters;
            }
        }

        /// <summary>
        /// Created on first read of WizardManager; the constructor's first access creates it, so
        /// every handler attaches to this one instance.
        /// </summary>
        private WizardManager _wizardManager;

        public WizardManager WizardManager
        {
            get
            {
                if(_wizardManager == null)
                {
                    _wizardManager = new WizardManager
                        {
                        };
                }
                return _wizardManager;
            }
        }
        #endregion

        #region Providers

        /// <summary>
        /// Stays null until a load succeeds.
        /// </summary>
        IEnumerable<MessagingProvider> _providerList;

        /// <summary>
        /// Gets the provider list.
        /// </summary>
        /// <value>
        /// The provider list.
        /// </value>
        public IEnumerable<MessagingProvider> ProviderList
        {
            get
            {
                // A failed load is reported by CheckBusinessResult and leaves the field null, so
                // the getter returns null and the next read tries the data provider again.
                if(_providerList == null)
                {
                    BusinessResult<IEnumerable<MessagingProvider>> result = InstanceFor<MessagingProviderDataProvider>(MessagingProviderDataProvider.Description).GetEntities();
                    if(this.CheckBusinessResult(result))
                    {
                        _providerList = result.Value;
                    }
                }
                return _providerList;
            }
        }

        /// <summary>
        /// Gets the provider from id.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns></returns>
        public MessagingProvider ProviderFromId(Guid id)
        {
            // Queries the data provider on every call instead of searching the cached
            // ProviderList, and returns null when the lookup fails. TileSelector uses it to turn a
            // selected key back into a provider.
            var result = InstanceFor<MessagingProviderDataProvider>(MessagingProviderDataProvider.Description).KeyToEntity(id);
            if(this.CheckBusinessResult(result))
            {
                return result.Value;
            }
            return null;
        }

        #endregion

        /// <summary>
        /// Asked at most once per module instance whether a help video exists for
        /// MessagingParameterHelpVideoId.
        /// </summary>
        internal static Func<string, bool> HasHelpVideoFunction;

        public static readonly string MessagingParameterHelpVideoId = "MessagingConfigurationWizard";

        /// <summary>
        /// Null means the hook has not been asked yet; otherwise it caches the hook's answer.
        /// </summary>
        private bool? HasMessagingParameterHelpVideo { get; set; }

        public Visibility LaunchHelpVideoButtonVisibility
        {
            get
            {
                if(HasMessagingParameterHelpVideo == null)
                {
                    // Without a hook the button is collapsed, and nothing is cached, so a hook
                    // assigned later is still consulted on the next read.
                    if(HasHelpVideoFunction == null)
                    {
                        return Visibility.Collapsed;
                    }
                    HasMessagingParameterHelpVideo = HasHelpVideoFunction(MessagingParameterHelpVideoId);
                }
                return BoolToVisibility(HasMessagingParameterHelpVideo.Value);
            }
        }

        /// <summary>
        /// Called by LaunchHelpVideoCommmand with MessagingParameterHelpVideoId.
        /// </summary>
        internal static Action<string> LaunchHelpVideoAction;

        /// <summary>
        /// Binds the command name to the static handler; the handler reaches this module instance
        /// through e.EntityView.
        /// </summary>
        public static readonly ViewBase<ItemOfEntity<MessagingParameter>>.ViewCommandProperty<MessagingConfigurationWizardModule> TestSmtpMailCommandProperty = new ViewBase<ItemOfEntity<MessagingParameter>>.ViewCommandProperty<MessagingConfigurationWizardModule>
            ("TestSmtpMailCommand",
            TestSmtpMailCommandProperty_Execute
            );

        public ViewCommand TestSmtpMailCommand
        {
            get
            {
                return GetValue(TestSmtpMailCommandProperty);
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private static void TestSmtpMailCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<MessagingConfigurationWizardModule> e)
        {
            // Application.Current must be an ApplicationBase, or this cast throws before anything
            // is sent.
            var applicationName = ((ApplicationBase)Application.Current).ApplicationProductName;

            //Send test message
            string messageSubject = FrameworkResources.Instance.GetString("//Messaging.MessagingConfigurationWizardForm.TestMessageSubject", applicationName);
            string messageText = FrameworkResources.Instance.GetString("//Messaging.MessagingConfigurationWizardForm.TestMessageBody", applicationName);
            // The sender is left empty; the sending account comes from the MessagingParameter
            // passed to SendMail.
            var message = new Message(new Sender
                {

                })
                {
                    Title = messageSubject,
                    ContentText = messageText
                };
            // The test mail goes to the configured account's own address, using the entered user
            // name as the first name, so the user can see it arrive in that mailbox.
            message.To.Add(new Receiver
                               {
                                   FirstName = e.EntityView.CurrentItem.UserName,
                                   EMail = e.EntityView.CurrentItem.AccountAddress
                               });
            // Sends with the current item's UpdatingEntity, so the values typed into the wizard
            // are used.
            MessagingParameter updatingEntity = e.EntityView.CurrentItem.UpdatingEntity;
            BusinessResult result = MessageManager.SendMail(message, updatingEntity);
            // A failure is reported through CheckBusinessResult; the confirmation box appears only
            // when the send succeeds.
            e.EntityView.CheckBusinessResult(result);
            if(result.IsSuccess)
            {
                DialogBox.ShowMessage(FrameworkResources.Instance.GetString("//Messaging.MessagingConfigurationWizardForm.TestMessageSent"), MessageBoxButton.OK);
            }
        }

        public static readonly ViewBase<ItemOfEntity<MessagingParameter>>.ViewCommandProperty<MessagingConfigurationWizardModule> TestMapiMailCommandProperty = new ViewBase<ItemOfEntity<MessagingParameter>>.ViewCommandProperty<MessagingConfigurationWizardModule>
            ("TestMapiMailCommand",
            TestMapiMailCommandProperty_Execute
            );

        public ViewCommand TestMapiMailCommand
        {
            get
            {
                return GetValue(TestMapiMailCommandProperty);
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private static void TestMapiMailCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<MessagingConfigurationWizardModule> e)
        {
            var applicationName = ((ApplicationBase)Application.Current).ApplicationProductName;

            //Send test message
            string messageSubject = FrameworkResources.Instance.GetString("//Messaging.MessagingConfigurationWizardForm.TestMessageSubject", applicationName);
            string messageText = FrameworkResources.Instance.GetString("//Messaging.MessagingConfigurationWizardForm.TestMessageBody", applicationName);

            // Unlike the SMTP test, no receiver is added and no confirmation is shown after a
            // successful send.
            Message message = new Message(new Sender())
                {
                    Title = messageSubject,
                    ContentText = messageText
                };

            MessagingParameter updatingEntity = e.EntityView.CurrentItem.UpdatingEntity;
            // The flag is set on the edited entity itself, so it stays set after the test.
            updatingEntity.DisplayMessagingWindows = true;
            BusinessResult result = MessageManager.SendMail(message, updatingEntity);
            e.EntityView.CheckBusinessResult(result);
        }

        /// <summary>
        /// Collects every problem on the account step instead of stopping at the first, and ties
        /// each error to its property so the view can mark that field.
        /// </summary>
        private BusinessResult ValidateSMTPAccountInformations()
        {
            BusinessResult businessResult = new BusinessResult();
            if(string.IsNullOrEmpty(CurrentItem.AccountName))
            {
                businessResult.AddError(() => CurrentItem.AccountName, 0, FrameworkResources.Instance.GetString("//Messaging.MessagingConfigurationWizardForm.AccountNameMandatoryField"));
            }
            if(string.IsNullOrEmpty(CurrentItem.AccountAddress))
            {
                businessResult.AddError(() => CurrentItem.AccountAddress, 0, FrameworkResources.Instance.GetString("//Messaging.MessagingConfigurationWizardForm.AccountAddressMandatoryField"));
            }
            else
            {
                BusinessResult accountAddressCheck;
                // CheckEmail reports its result through the out parameter.
                BusinessHelper.CheckEmail(CurrentItem.AccountAddress, out accountAddressCheck);
                if(!accountAddressCheck.IsSuccess)
                {
                    // ToList copies the violations first, because each one is removed from the
                    // same collection inside the loop.
                    foreach(BusinessViolation item in accountAddressCheck.Violations.ToList())
                    {
                        // Each address violation is re-added against AccountAddress with its
                        // original kind and message, then removed from the check result, so the
                        // Merge below does not add it a second time.
                        businessResult.AddError(() => CurrentItem.AccountAddress, item.ErrorKind, item.Message);
                        accountAddressCheck.Violations.Remove(item);
                    }
                }
                businessResult.Merge(accountAddressCheck);
            }
            // The password counts as missing only when authentication is required; it is converted
            // to a string to test for emptiness.
            if(CurrentItem.AccountPassword.ConvertToString().IsNullOrEmpty() && CurrentItem.AuthenticationRequired)
            {
                businessResult.AddError(() => CurrentItem.AccountPassword, 0, FrameworkResources.Instance.GetString("//Messaging.MessagingConfigurationWizardForm.UserPasswordMandatoryField"));
            }
            return businessResult;
        }

        /// <summary>
        /// Checks the last SMTP step at Finish. A ServerPort of 0 counts as missing. The user name
        /// and password are required only with authentication, and Next may already have filled
        /// them from the account address and password.
        /// </summary>
        private BusinessResult ValidateSMTPAccountParameters()
        {
            BusinessResult businessResult = new BusinessResult();

            if(string.IsNullOrEmpty(CurrentItem.SmtpServerAddress))
            {
                businessResult.AddError(() => CurrentItem.SmtpServerAddress, 0, FrameworkResources.Instance.GetString("//Messaging.MessagingConfigurationWizardForm.STMPServerAddressMandatoryField"));
            }
            if(CurrentItem.ServerPort == 0)
            {
                businessResult.AddError(() => CurrentItem.ServerPort, 0, FrameworkResources.Instance.GetString("//Messaging.MessagingConfigurationWizardForm.ServerPortMandatoryField"));
            }
            if(string.IsNullOrEmpty(CurrentItem.UserName) && CurrentItem.AuthenticationRequired)
            {
                businessResult.AddError(() => CurrentItem.UserName, 0, FrameworkResources.Instance.GetString("//Messaging.MessagingConfigurationWizardForm.UserNameMandatoryField"));
            }
            if(string.IsNullOrEmpty(CurrentItem.UserPassword.ConvertToString()) && CurrentItem.AuthenticationRequired)
            {
                businessResult.AddError(() => CurrentItem.UserPassword, 0, FrameworkResources.Instance.GetString("//Messaging.MessagingConfigurationWizardForm.UserPasswordMandatoryField"));
            }
            return businessResult;
        }

        private static void OpenLineHelpUrlCommmandProperty_Execute(object sender, ViewCommandExecutedEventArgs<MessagingConfigurationWizardModule> e)
        {
            // Opens the help URL's AbsoluteUri through the shell; the URL must be set, which is
            // also the condition LaunchLineHelpButtonVisibility uses to show the button.
            Process.Start(new ProcessStartInfo(e.EntityView.MessagingConfigurationWizardLineHelpUrl.AbsoluteUri));
            // Marks the command handled once the URL has been handed to Process.Start.
            e.Handled = true;
        }

        /// <summary>
        /// Gets or sets the messaging configuration wizard line help URL.
        /// </summary>
        /// <value>
        /// The messaging configuration wizard line help URL.
        /// </value>
        public Uri MessagingConfigurationWizardLineHelpUrl { get; set; }

        private static void LaunchHelpVideoCommmandProperty_Execute(object sender, ViewCommandExecutedEventArgs<MessagingConfigurationWizardModule> e)
        {
            // Invokes the static hook directly with the video id.
            LaunchHelpVideoAction(MessagingConfigurationWizardModule.MessagingParameterHelpVideoId);
        }

        public static readonly ViewBase<ItemOfEntity<MessagingParameter>>.ViewCommandProperty<MessagingConfigurationWizardModule> OpenLineHelpUrlCommmandProperty = new ViewBase<ItemOfEntity<MessagingParameter>>.ViewCommandProperty<MessagingConfigurationWizardModule>
        (
        "OpenLineHelpUrlCommmand",
        OpenLineHelpUrlCommmandProperty_Execute
        );

        public static readonly ViewBase<ItemOfEntity<MessagingParameter>>.ViewCommandProperty<MessagingConfigurationWizardModule> LaunchHelpVideoCommmandProperty = new ViewBase<ItemOfEntity<MessagingParameter>>.ViewCommandProperty<MessagingConfigurationWizardModule>
        (
        "LaunchHelpVideoCommmand",
        LaunchHelpVideoCommmandProperty_Execute
        );

        public Visibility LaunchLineHelpButtonVisibility
        {
            get
            {
                // The help button shows only when the form has supplied a help URL.
                return BoolToVisibility(MessagingConfigurationWizardLineHelpUrl != null);
            }
        }

        /// <summary>
        /// Gets the open line help URL command.
        /// </summary>
        /// <value>
        /// The open line help URL command.
        /// </value>
        public ViewCommand OpenLineHelpUrlCommmand
        {
            get
            {
                return GetValue(OpenLineHelpUrlCommmandProperty);
            }
        }

        /// <summary>
        /// Gets the open line help video command.
        /// </summary>
        /// <value>
        /// The open line help video command.
        /// </value>
        public ViewCommand LaunchHelpVideoCommmand
        {
            get
            {
                return GetValue(LaunchHelpVideoCommmandProperty);
            }
        }

        #region Constructor

        public MessagingConfigurationWizardModule()
        {
            // The start step is set first, then the handlers are attached; the form's ParamChanged
            // may later jump to MapiSendParameters.
            this.WizardManager.GotoStep(AccountTypeSelection);
            this.WizardManager.NextExecuted += WizardManager_NextExecuted;
            this.WizardManager.CanNextExecute += WizardManager_CanNextExecute;
            this.WizardManager.CancelExecuted += WizardManager_CancelExecuted;
            this.WizardManager.CanFinishExecute += WizardManager_CanFinishExecute;
            this.WizardManager.FinishExecuted += WizardManager_FinishExecuted;
        }

        /// <summary>
        /// Does the navigation itself with GotoStep. On the first step it picks the branch; on the
        /// SMTP account step it validates first. On either last step nothing happens.
        /// </summary>
        private void WizardManager_NextExecuted(object sender, EventArgs e)
        {
            if(this.WizardManager.CurrentStep.Id == AccountTypeSelection)
            {
                if(CurrentItem.AccountType == AccountType.Smtp)
                {
                    this.WizardManager.GotoStep(SmtpAccountInformations);
                }
                else
                {
                    this.WizardManager.GotoStep(MapiSendParameters);
                }
            }
            else if(this.WizardManager.CurrentStep.Id == SmtpAccountInformations)
            {
                BusinessResult businessResult = ValidateSMTPAccountInformations();
                CheckBusinessResult(businessResult);
                // On errors the step stays SmtpAccountInformations and the user fixes the marked
                // fields.
                if(!businessResult.IsSuccess)
                {
                    return;
                }

                // With authentication, a blank UserName takes the account address and a blank
                // UserPassword takes the account password. For example, entering only the address
                // and password carries both into SmtpSendParameters.
                if(CurrentItem.AuthenticationRequired)
                {
                    if(string.IsNullOrEmpty(CurrentItem.UserName))
                    {
                        CurrentItem.UserName = CurrentItem.AccountAddress;
                    }
                    if(string.IsNullOrEmpty(CurrentItem.UserPassword.ConvertToString()))
                    {
                        CurrentItem.UserPassword = CurrentItem.AccountPassword;
                    }
                }

                this.WizardManager.GotoStep(SmtpSendParameters);
            }
        }

        private void WizardManager_CanNextExecute(object sender, WizardCanExecuteEventArgs e)
        {
            if(this.WizardManager.CurrentStep.Id == AccountTypeSelection)
            {
                // Next needs a current item and either an SMTP account whose MessagingProvider is
                // not Guid.Empty, or a LanlavikActiveMail account with a default messaging client
                // on this machine.
                bool canFinish = CurrentItem != null
                       && ((CurrentItem.AccountType == AccountType.Smtp && !GuidHelper.IsEqual(CurrentItem.MessagingProvider, Guid.Empty))
                       || (CurrentItem.AccountType == AccountType.LanlavikActiveMail && !MessagingHelper.DefaultMessagingClient.IsNullOrEmpty()));
                e.CanExecute = canFinish;
            }
            else
            {
                e.CanExecute = !IsLastStep;
            }
        }

        private void WizardManager_CancelExecuted(object sender, WizardFinishEventArgs e)
        {
            // Discards the item's pending edits when the wizard is cancelled.
            CancelEdit();
        }

        private void WizardManager_CanFinishExecute(object sender, WizardCanExecuteEventArgs e)
        {
            e.CanExecute = IsLastStep;
        }

        private void WizardManager_FinishExecuted(object sender, WizardFinishEventArgs e)
        {
            // SMTP accounts get the server checks; every other type only needs an account name.
            if(CurrentItem.AccountType == AccountType.Smtp)
            {
                var businessResult = ValidateSMTPAccountParameters();
                e.Success = CheckBusinessResult(businessResult);
            }
            else
            {
                //MAPI result
                var businessResult = new BusinessResult();
                if(string.IsNullOrEmpty(CurrentItem.AccountName))
                {
                    businessResult.AddError(() => CurrentItem.AccountName, 0, FrameworkResources.Instance.GetString("//Messaging.MessagingConfigurationWizardForm.AccountNameMandatoryField"));
                }
                e.Success = CheckBusinessResult(businessResult);
            }
            // Saves only after validation passes; on failure nothing is persisted.
            if(e.Success)
            {
                Manager.SaveExecutedDefault(this);
            }
        }
        #endregion
    }
}
