/*
 * Implements IDialogBoxService on top of the WPF MessageBox. Each method takes its title from a
 * FrameworkResources key (confirm, info, warning or error), turns its argument into message text,
 * and shows a box with set buttons, icon and default button, passing _owner as owner only when it
 * is not null. Most overloads funnel into one full Warning, Error or ShowMessage method. The
 * Dispatched variants queue that call on the application dispatcher, and the overloads taking
 * custom button descriptions throw.
 */
namespace Lanlavik.Windows.Host
{
    using System.Collections.Generic;
    using System.Windows;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Provides a wrapper around the .NET's <see cref="MessageBox"/>.
    /// </summary>
    public class MessageBoxService : IDialogBoxService
    {
        private readonly Window _owner;
        private readonly Window _windowOwner;

        public MessageBoxService(Window owner)
        {
            _owner = null;
            _windowOwner = owner;
        }

        /// <summary>
        /// The message comes from LocalizedResourceManager and the title from FrameworkResources;
        /// OK and Cancel are offered with no icon and no preset default.
        /// </summary>
        public MessageBoxResult Confirm(string messageOrResourceId)
        {
            string title = FrameworkResources.Instance.GetString("Main.ConfirmTitle");
            string message = LocalizedResourceManager.GetString(messageOrResourceId);

            if (_owner == null)
            {
                return MessageBox.Show(message, title, MessageBoxButton.OKCancel);
            }

            return MessageBox.Show(_owner, message, title, MessageBoxButton.OKCancel);
        }
        /// <summary>
        /// Formats the message with args first, then hands the resulting text to the
        /// single-argument Confirm, which passes it through LocalizedResourceManager.GetString once
        /// more.
        /// </summary>
        public MessageBoxResult Confirm(string messageOrResourceId, params object[] args)
        {
            return Confirm(LocalizedResourceManager.GetString(messageOrResourceId, args));
        }
        /// <summary>
        /// Uses the Main.ShowApplyUpdates resource as the message.
        /// </summary>
        public MessageBoxResult ShowApplyUpdates()
        {
            return ShowApplyUpdates("Main.ShowApplyUpdates");
        }
        /// <summary>
        /// Unlike Confirm, the message key is looked up in FrameworkResources, not
        /// LocalizedResourceManager; Yes, No and Cancel are shown with a question icon and Yes
        /// preset as default.
        /// </summary>
        public MessageBoxResult ShowApplyUpdates(string messageOrResourceId)
        {
            string title = FrameworkResources.Instance.GetString("Main.ConfirmTitle");
            if (_owner == null)
            {
                return MessageBox.Show(FrameworkResources.Instance.GetString(messageOrResourceId), title,
                    MessageBoxButton.YesNoCancel, MessageBoxImage.Question, MessageBoxResult.Yes);
            }

            return MessageBox.Show(_owner,
                FrameworkResources.Instance.GetString(messageOrResourceId), title,
                MessageBoxButton.YesNoCancel, MessageBoxImage.Question, MessageBoxResult.Yes);
        }

        /// <summary>
        /// Shows the Main.ShowDeletingWarning text with Yes and No, with No as the default button,
        /// so pressing Enter answers No.
        /// </summary>
        public MessageBoxResult ShowDeletingWarning()
        {
            string title = FrameworkResources.Instance.GetString("Main.ConfirmTitle");

            if (_owner == null)
            {
                return MessageBox.Show(FrameworkResources.Instance.GetString("Main.ShowDeletingWarning"),
                    title, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No);
            }

            return MessageBox.Show(_owner,
                FrameworkResources.Instance.GetString("Main.ShowDeletingWarning"),
                title, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No);
        }

        /// <summary>
        /// The argument is shown as the message text exactly as given, with no resource lookup;
        /// buttons, icon and default match the parameterless overload.
        /// </summary>
        public MessageBoxResult ShowDeletingWarning(string messageOrResourceId)
        {
            string title = FrameworkResources.Instance.GetString("Main.ConfirmTitle");

            if (_owner == null)
            {
                return MessageBox.Show(messageOrResourceId,
                    title, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No);
            }

            return MessageBox.Show(_owner,messageOrResourceId,
                title, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No);
        }

        /// <summary>
        /// Same layout as ShowDeletingWarning, with the Main.ShowCancelingWarning text.
        /// </summary>
        public MessageBoxResult ShowCancelingWarning()
        {
            string title = FrameworkResources.Instance.GetString("Main.ConfirmTitle");

            if (_owner == null)
            {
                return MessageBox.Show(FrameworkResources.Instance.GetString("Main.ShowCancelingWarning"),
                    title, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No);
            }

            return MessageBox.Show(_owner,
                FrameworkResources.Instance.GetString("Main.ShowCancelingWarning"),
                title, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No);
        }

        /// <summary>
        /// As with ShowDeletingWarning(string), the argument is used as literal text.
        /// </summary>
        public MessageBoxResult ShowCancelingWarning(string messageOrResourceId)
        {
            string title = FrameworkResources.Instance.GetString("Main.ConfirmTitle");

            if (_owner == null)
            {
                return MessageBox.Show(messageOrResourceId,
                    title,MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No);
            }

            return MessageBox.Show(_owner, messageOrResourceId,
                title,MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No);
        }

        /// <summary>
        /// Informational box with only OK, so there is no result to return.
        /// </summary>
        public void ShowSaved()
        {
            string title = FrameworkResources.Instance.GetString("Main.InfoTitle");

            if (_owner == null)
            {
                MessageBox.Show(FrameworkResources.Instance.GetString("Main.ShowSaved"), title,
                    MessageBoxButton.OK, MessageBoxImage.Information);
            }
            else
            {
                MessageBox.Show(_owner, FrameworkResources.Instance.GetString("Main.ShowSaved"), title,
                    MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        /// <summary>
        /// Calls through Warning(string, MessageBoxButton) and discards the result.
        /// </summary>
        public void Warning(string messageOrResourceId)
        {
            Warning(messageOrResourceId, MessageBoxButton.OK);
        }

        public void Warning(string messageOrResourceId, params object[] args)
        {
            Warning(messageOrResourceId, MessageBoxButton.OK, args);
        }

        public MessageBoxResult Warning(string messageOrResourceId, MessageBoxButton button, params object[] args)
        {
            return Warning(messageOrResourceId, button, MessageBoxResult.None, args);
        }

        /// <summary>
        /// Every Warning overload ends here: the message is looked up and formatted with args, the
        /// title is Main.WarningTitle and the warning icon is shown. Example: Warning(id) reaches
        /// this method with button OK, default None and a null args array.
        /// </summary>
        public MessageBoxResult Warning(string messageOrResourceId, MessageBoxButton button,
            MessageBoxResult defaultButton, params object[] args)
        {
            string message = LocalizedResourceManager.GetString(messageOrResourceId, args);
            string title = FrameworkResources.Instance.GetString("Main.WarningTitle");

            if (_owner == null)
            {
                return MessageBox.Show(message, title, button, MessageBoxImage.Warning, defaultButton);
            }
            return MessageBox.Show(_owner, message, title, button, MessageBoxImage.Warning, defaultButton);
        }

        /// <summary>
        /// Queues Error on the application dispatcher with BeginInvoke and returns at once, so it
        /// can be called off the UI thread; the box's result is discarded.
        /// </summary>
        public void ErrorDispatched(string messageOrResourceId)
        {
            ApplicationBase.Current.Dispatcher.BeginInvoke(
                (System.Action)(() => Error(messageOrResourceId, MessageBoxButton.OK,
                                            new object[] {MessageBoxButton.OK})));
        }

        public MessageBoxResult Error(string messageOrResourceId, MessageBoxButton button, params object[] args)
        {
            return Error(messageOrResourceId, button, MessageBoxResult.None, args);
        }

        /// <summary>
        /// Full Error overload: same flow as the full Warning overload, but titled Main.ErrorTitle
        /// with the error icon.
        /// </summary>
        public MessageBoxResult Error(string messageOrResourceId, MessageBoxButton button,
            MessageBoxResult defaultButton, params object[] args)
        {
            string message = LocalizedResourceManager.GetString(messageOrResourceId, args);
            string title = FrameworkResources.Instance.GetString("Main.ErrorTitle");

            if (_owner == null)
                return MessageBox.Show(message, title, button, MessageBoxImage.Error, defaultButton);
            else
                return MessageBox.Show(_owner, message, title, button, MessageBoxImage.Error, defaultButton);
        }

        public MessageBoxResult Warning(string messageOrResourceId, MessageBoxButton button)
        {
            // The cast passes a null args array to the params overload taking a button, which then
            // adds the default None.
            return Warning(messageOrResourceId, button, (object[])null);
        }

        public MessageBoxResult Warning(string messageOrResourceId, MessageBoxButton button, MessageBoxResult defaultButton)
        {
            // The null goes through as the args array itself, not as one null argument.
            return Warning(messageOrResourceId, button, defaultButton, null);
        }

        /// <summary>
        /// Queues Warning(string) on the dispatcher like ErrorDispatched; the call returns before
        /// the box appears.
        /// </summary>
        public void WarningDispatched(string messageOrResourceId)
        {
            ApplicationBase.Current.Dispatcher.BeginInvoke((System.Action)(() => Warning(messageOrResourceId)));
        }

        public MessageBoxResult ShowMessage(string messageOrResourceId, MessageBoxButton button)
        {
            return ShowMessage(messageOrResourceId, button, MessageBoxResult.None);
        }

        public MessageBoxResult ShowMessage(string messageOrResourceId, MessageBoxButton button, params object[] args)
        {
            return ShowMessage(messageOrResourceId, button, MessageBoxResult.None, args);
        }

        /// <summary>
        /// Plain message box: Main.InfoTitle title, no icon, and the message looked up by key with
        /// no formatting.
        /// </summary>
        public MessageBoxResult ShowMessage(string messageOrResourceId, MessageBoxButton button, MessageBoxResult defaultButton)
        {
            string title = FrameworkResources.Instance.GetString("Main.InfoTitle");
            string message = LocalizedResourceManager.GetString(messageOrResourceId);

            if (_owner == null)
            {
                return MessageBox.Show(message, title, button, MessageBoxImage.None, defaultButton);
            }

            return MessageBox.Show(_owner, message, title, button, MessageBoxImage.None, defaultButton);
        }

        /// <summary>
        /// Formats first, then passes the text to the overload above, which looks it up once more.
        /// </summary>
        public MessageBoxResult ShowMessage(string messageOrResourceId, MessageBoxButton button, MessageBoxResult defaultButton, params object[] args)
        {
            return ShowMessage(LocalizedResourceManager.GetString(messageOrResourceId, args), button, defaultButton);
        }

        /// <summary>
        /// Tries ExceptionMessageForm first; when UIManager finds no presenter for it, falls back
        /// to a bare MessageBox carrying only the text, with no title.
        /// </summary>
        public void ShowCriticalError(string exceptionMessage)
        {
            var form = new ExceptionMessageForm {DisplayedMessage = exceptionMessage};
            var presenter = UIManager.GetPresenterFromForm(form);
            if (presenter == null)
            {
                MessageBox.Show(exceptionMessage);
                return;
            }

            form.ShowDialog(false);
        }

        /// <summary>
        /// Custom button descriptions cannot be mapped onto MessageBox, so all three of these
        /// overloads throw NotSupportedException.
        /// </summary>
        public DialogResult ShowMessage(string messageOrResourceId, ICollection<DialogButtonDescription> buttons)
        {
            throw new System.NotSupportedException("Cannot show a .NET MessageBox with custom buttons.");
        }

        public DialogResult ShowMessage(string messageOrResourceId, ICollection<DialogButtonDescription> buttons, DialogResult defaultButton)
        {
            throw new System.NotSupportedException("Cannot show a .NET MessageBox with custom buttons.");
        }

        public DialogResult ShowMessage(string messageOrResourceId, ICollection<DialogButtonDescription> buttons, DialogResult defaultButton, params object[] args)
        {
            throw new System.NotSupportedException("Cannot show a .NET MessageBox with custom buttons.");
        }

        public void ShowInformation(string messageOrResourceId)
        {
            // The null is passed as the args array, as in Warning(string, MessageBoxButton,
            // MessageBoxResult).
            ShowInformation(messageOrResourceId, null);
        }

        /// <summary>
        /// Information icon with only OK, preset as default; the title is Main.InfoTitle.
        /// </summary>
        public void ShowInformation(string messageOrResourceId, params object[] args)
        {
            string message = LocalizedResourceManager.GetString(messageOrResourceId, args);
            string title = FrameworkResources.Instance.GetString("Main.InfoTitle");

            if (_owner == null)
            {
                MessageBox.Show(message, title, MessageBoxButton.OK, MessageBoxImage.Information, MessageBoxResult.OK);
            }
            else
            {
                MessageBox.Show(_owner, message, title, MessageBoxButton.OK, MessageBoxImage.Information, MessageBoxResult.OK);
            }
        }
    }
}
