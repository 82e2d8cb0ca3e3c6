/*
 * Answers the licence check through message boxes and dialogs. Warnings and failures show their
 * text with an OK button, and confirmations and terms of use turn a Yes/No box into a boolean.
 * Activation goes either through a key control, where the install key is shown and the activation
 * key is typed back, or through the activation form driven by an activation provider. Whether
 * licence warnings may be shown is asked of the application through an event. The only state held
 * is that event's subscribers.
 */
using System;
using System.Linq;
using System.Windows;
using Lanlavik.ComponentModel;
using Lanlavik.Progiciel.Data.Domain;
using Lanlavik.Progiciel.Data.Licence;
using Lanlavik.Progiciel.Data.Licence.ActivationProcess;
using Lanlavik.Progiciel.Data.Licence.CheckVolumes;
using Lanlavik.Progiciel.Startup;
using Lanlavik.Progiciel.Windows.Startup.UI;
using Lanlavik.Windows;
using Lanlavik.Windows.Host;

namespace Lanlavik.Progiciel.Windows.Startup
{
    /// <summary>
    /// The licence check's questions and messages (<see cref="LicenceProvider"/>) put to the user: warnings and
    /// refusals, confirmations, and the activation wizard.
    /// </summary>
    public class UILicenceInputProvider : ILicenceInputProvider
    {
        /// <summary>
        /// Description of the provider, as the start sequence takes it.
        /// </summary>
        public static readonly ObjectDescription<UILicenceInputProvider> Description = new ObjectDescription<UILicenceInputProvider>(ObjectScope.Container);

        public void Warning(string message)
        {
            DialogBox.ShowMessage(message, MessageBoxButton.OK);
        }

        public void Failure(string message)
        {
            DialogBox.ShowMessage(message, MessageBoxButton.OK);
        }

        public void Failure(string message, string accessKind, UsedVolumeCollection usedVolumes = null)
        {
            // When accessKind is null or empty, only the message is shown; otherwise the access
            // kind comes first, separated from the message by a blank line.
            DialogBox.ShowMessage(string.IsNullOrEmpty(accessKind) ? message : accessKind + "\n\n" + message, MessageBoxButton.OK);
        }

        /// <summary>
        /// Shows the install key and asks the activation key that the licensing service gives for it. False when the
        /// user cancels or leaves a field empty.
        /// </summary>
        public bool Activation(byte[] installKey, out byte[] activationKey)
        {
            // Set first so that every false return leaves the out key null.
            activationKey = null;
            string[] installKeyParts = BaseKey.ToStrings(installKey);
            // ElementAtOrDefault gives null for any of the four fields past the end of the parts,
            // so a key with fewer than four parts leaves the later fields empty instead of
            // throwing.
            var control = new ActivationKeyControl
            {
                InstallKeyFieldOne = installKeyParts.ElementAtOrDefault(0),
                InstallKeyFieldTwo = installKeyParts.ElementAtOrDefault(1),
                InstallKeyFieldThree = installKeyParts.ElementAtOrDefault(2),
                InstallKeyFieldFour = installKeyParts.ElementAtOrDefault(3),
            };
            if (UIManager.ShowDialog(control) != DialogResult.OK)
            {
                return false;
            }
            string[] activationKeyParts = { control.ActivationKeyFieldOne, control.ActivationKeyFieldTwo, control.ActivationKeyFieldThree, control.ActivationKeyFieldFour };
            // A null or empty field fails the activation before BaseKey.FromStrings is called.
            if (activationKeyParts.Any(string.IsNullOrEmpty))
            {
                return false;
            }
            activationKey = BaseKey.FromStrings(activationKeyParts);
            return true;
        }

        public bool Activation(IActivationProvider activationProvider)
        {
            var form = new ActivationForm();
            // Closing the form with OK is not enough: the module must also report the activation
            // as done.
            return form.ShowDialog(activationProvider) == DialogResult.OK && form.Module.IsActivated;
        }

        public bool AskConfirmation(string message, string caption)
        {
            // The caption goes into the message text, ahead of the message, rather than into a
            // title.
            return DialogBox.ShowMessage(caption + "\n\n" + message, MessageBoxButton.YesNo) == MessageBoxResult.Yes;
        }

        public bool AcceptTermsOfUse(string licenceName)
        {
            return DialogBox.ShowMessage(FrameworkResources.Instance.GetString("Licence.Licence.AcceptTermsOfUse", licenceName), MessageBoxButton.YesNo) == MessageBoxResult.Yes;
        }

        public bool IsInteractiveSession()
        {
            // False for a process with no interactive desktop, such as a service.
            return Environment.UserInteractive;
        }

        public event EventHandler<UserCanHandleLicenceWarningEventArgs> UserCanHandleLicenceWarnings;

        /// <summary>
        /// Whether the user may be shown the licence warnings: as the application answers, else yes.
        /// </summary>
        public bool UserCanHandleLicenceWarningsInternal(User authenticatedUser, InstalledLicence licence)
        {
            // Starts at true, so with no subscriber the user may see the warnings. Subscribers
            // share one args object, so the last one to set the flag decides.
            var args = new UserCanHandleLicenceWarningEventArgs { AuthenticatedUser = authenticatedUser, Licence = licence, UserCanHandleLicenceWarnings = true };
            // The handler is copied to a local so that an unsubscribe between the null check and
            // the call cannot make it null.
            EventHandler<UserCanHandleLicenceWarningEventArgs> handler = UserCanHandleLicenceWarnings;
            if (handler != null)
            {
                handler(this, args);
            }
            return args.UserCanHandleLicenceWarnings;
        }
    }
}
