using System;
using System.Collections.Generic;
using System.Windows;
using System.Reflection;
using System.Windows.Threading;
using System.Globalization;

namespace Lanlavik.Windows.Host
{
    /// <summary>
    /// All public methods funnel into the two private ShowCustomMessage overloads, which resolve
    /// the title key through FrameworkResources and pick the icon, buttons and default button.
    /// </summary>
    public class DialogBoxService : IDialogBoxService
    {

        #region IDialogBoxService Members
        readonly Window _owner = null;
        readonly Window _windowOwner;

        public DialogBoxService(Window owner)
        {
            this._windowOwner = owner;
        }
        
        /// <summary>
        /// Returns null here, so MessageForm gets no presenter unless a subclass overrides this.
        /// </summary>
        internal virtual UIPresenterBase GetCurrentPresenter()
        {
            return null;
        }
        /// <summary>
        /// Display a confirmation message.
        /// </summary>
        /// <param name="messageOrResourceId">Message string or resource Id</param>
        public MessageBoxResult Confirm(string messageOrResourceId)
        {
            // The null binds to args as a null array, not as an array holding one null element.
            return Confirm(messageOrResourceId, null);
        }

        /// <summary>
        /// Display a confirmation message.
        /// </summary>
        /// <param name="messageOrResourceId">Message string or resource Id</param>
        /// <param name="args">Message arguments</param>
        public MessageBoxResult Confirm(string messageOrResourceId, params object[] args)
        {
            // OK is the default button. MessageBoxImage.None only matters to the MessageBox
            // branch; MessageForm gets the icon name instead.
            return ShowCustomMessage(
                 "Main.ConfirmTitle",
                 LocalizedResourceManager.GetString(messageOrResourceId, args),
                 "IconeConfirmationInformation",
                 MessageBoxButton.OKCancel,
                 MessageBoxImage.None,
                 MessageBoxResult.OK
             );
        }

        /// <summary>
        /// Show confirmation message that apply updates
        /// </summary>
        public MessageBoxResult ShowApplyUpdates()
        {
            return ShowApplyUpdates("Main.ShowApplyUpdates");
        }

        /// <summary>
        /// Show confirmation message that apply updates
        /// </summary>
        public MessageBoxResult ShowApplyUpdates(string messageOrResourceId)
        {
            // Yes is preselected, and callers must handle Cancel as a third outcome besides Yes
            // and No.
            return ShowCustomMessage(
                "Main.ConfirmTitle",
                LocalizedResourceManager.GetString(messageOrResourceId),
                "IconeConfirmationInformation",
                MessageBoxButton.YesNoCancel,
                MessageBoxImage.Question,
                MessageBoxResult.Yes);
        }

        /// <summary>
        /// Show confirmation message to delete
        /// </summary>
        public MessageBoxResult ShowDeletingWarning()
        {
            // The text is resolved here, and the overload then passes it through
            // LocalizedResourceManager.GetString again.
            return ShowDeletingWarning(FrameworkResources.Instance.GetString("Main.ShowDeletingWarning"));
        }

        /// <summary>
        /// Show confirmation message to delete
        /// </summary>
        public MessageBoxResult ShowDeletingWarning(string messageOrResourceId)
        {
            // No is the default, so accepting the default button does not delete.
            return ShowCustomMessage(
                "Main.ConfirmTitle",
                LocalizedResourceManager.GetString(messageOrResourceId),
                "IconeConfirmationInformation",
                MessageBoxButton.YesNo,
                MessageBoxImage.Question,
                MessageBoxResult.No);
        }



        /// <summary>
        /// Show warning message to cancel
        /// </summary>
        public MessageBoxResult ShowCancelingWarning()
        {
            return ShowCancelingWarning(FrameworkResources.Instance.GetString("Main.ShowCancelingWarning"));
        }

        /// <summary>
        /// Show warning message to cancel
        /// </summary>
        public MessageBoxResult ShowCancelingWarning(string messageOrResourceId)
        {
            // No is the default here as well, so accepting the default button does not cancel.
            return ShowCustomMessage(
                "Main.ConfirmTitle",
                LocalizedResourceManager.GetString(messageOrResourceId),
                "IconeConfirmationInformation",
                MessageBoxButton.YesNo,
                MessageBoxImage.Question,
                MessageBoxResult.No);
        }


        /// <summary>
        /// Show confirmation message saved.
        /// </summary>
        public void ShowSaved()
        {
            // The message key is passed on as it is, without being resolved here.
            ShowCustomMessage("Main.InfoTitle",
                "Main.ShowSaved",
                "IconeConfirmationInformation",
                MessageBoxButton.OK,
                MessageBoxImage.Information,
                MessageBoxResult.OK);
        }

        /// <summary>
        /// Display warning 
        /// </summary>
        /// <param name="messageOrResourceId">Message string</param>
        public void Warning(string messageOrResourceId)
        {
            // This call binds to the non-params overload, so no message arguments are passed.
            Warning(messageOrResourceId, MessageBoxButton.OK, MessageBoxResult.OK);
        }

        /// <summary>
        /// Display warning 
        /// </summary>
        /// <param name="messageOrResourceId">Message string</param>
        /// <param name="args">Message arguments</param>
        public void Warning(string messageOrResourceId, params object[] args)
        {
            Warning(messageOrResourceId, MessageBoxButton.OK, MessageBoxResult.OK, args);
        }

        /// <summary>
        /// Display warning
        /// </summary>
        /// <param name="messageOrResourceId">Message string</param>
        /// <param name="button">Button choices</param>
        public MessageBoxResult Warning(string messageOrResourceId, MessageBoxButton button)
        {
            // None is passed as the default button, and args arrives as a null array.
            return Warning(messageOrResourceId, button, MessageBoxResult.None, null);
        }

        /// <summary>
        /// Display warning
        /// </summary>
        /// <param name="messageOrResourceId">Message string or resource Id</param>
        /// <param name="button">Button choices</param>
        /// <param name="defaultButton">Default Button</param>
        public MessageBoxResult Warning(string messageOrResourceId, MessageBoxButton button, MessageBoxResult defaultButton)
        {
            return Warning(messageOrResourceId, button, defaultButton, null);
        }

        /// <summary>
        /// Display warning
        /// </summary>
        /// <param name="messageOrResourceId">Message string or resource Id</param>
        /// <param name="button">Button choices</param>
        /// <param name="args">Message arguments</param>
        public MessageBoxResult Warning(string messageOrResourceId, MessageBoxButton button, params object[] args)
        {
            return Warning(messageOrResourceId, button, MessageBoxResult.None, args);
        }

        /// <summary>
        /// Display warning
        /// </summary>
        /// <param name="messageOrResourceId">Message string or resource Id</param>
        /// <param name="button">Button choices</param>
        /// <param name="defaultButton">Default Button</param>
        /// <param name="args">Message arguments</param>
        public MessageBoxResult Warning(string messageOrResourceId, MessageBoxButton button, MessageBoxResult defaultButton, params object[] args)
        {
            return ShowCustomMessage(
              "Main.WarningTitle",
              LocalizedResourceManager.GetString(messageOrResourceId, args),
              "IconeAvertissement",
              button,
              MessageBoxImage.Warning,
              defaultButton
          );
        }

        /// <summary>
        /// Send a warning as a dispatched message to be sure that it's displayed at the more appropriate time.
        /// </summary>
        /// <param name="messageOrResourceId">Message string or resource Id</param>
        public void WarningDispatched(string messageOrResourceId)
        {
            // CurrentDispatcher is the calling thread's dispatcher, so call this on the UI thread.
            // The call returns at once and the warning's result is dropped. Loaded priority lets
            // pending Normal, DataBind and Render work run first.
            Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Loaded, (Action)delegate
            {
                this.Warning(messageOrResourceId);
            });
        }

        /// <summary>
        /// Send an error as a dispatched message to be sure that it's displayed at the more appropriate time.
        /// </summary>
        /// <param name="messageOrResourceId">Message string or resource Id</param>
        public void ErrorDispatched(string messageOrResourceId)
        {
            Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Loaded, (Action)delegate
            {
                // Three arguments bind to the overload taking defaultButton, because the identity
                // conversion beats boxing to object. So OK is the default button, not a format
                // argument.
                this.Error(messageOrResourceId,
                    MessageBoxButton.OK,
                    MessageBoxResult.OK);
            });
        }

        /// <summary>
        /// Display an error
        /// </summary>
        /// <param name="messageOrResourceId">Message string or resource Id</param>
        /// <param name="button">Button choices</param>
        /// <param name="args">Message arguments</param>
        public MessageBoxResult Error(string messageOrResourceId, MessageBoxButton button, params object[] args)
        {
            return Error(messageOrResourceId, button, MessageBoxResult.None, args);
        }

        /// <summary>
        /// Display an error
        /// </summary>
        /// <param name="messageOrResourceId">Message string or resource Id</param>
        /// <param name="button">Button choices</param>
        /// <param name="defaultButton">Default Button</param>
        /// <param name="args">Message arguments</param>
        public MessageBoxResult Error(string messageOrResourceId, MessageBoxButton button, MessageBoxResult defaultButton, params object[] args)
        {
            return ShowCustomMessage(
               "Main.ErrorTitle",
               LocalizedResourceManager.GetString(messageOrResourceId, args),
               "IconeErreur",
               button,
               MessageBoxImage.Error,
               defaultButton
           );
        }

        /// <summary>
        /// Display a default message.
        /// </summary>
        /// <param name="messageOrResourceId">Message string or resource Id</param>
        /// <param name="button">Button choices</param>
        public MessageBoxResult ShowMessage(string messageOrResourceId, MessageBoxButton button)
        {
            return ShowMessage(messageOrResourceId, button, MessageBoxResult.None);
        }
        /// <summary>
        /// Display a default message.
        /// </summary>
        /// <param name="messageOrResourceId">Message string or resource Id</param>
        /// <param name="button">Button choices</param>
        /// <param name="args">Message arguments</param>
        public MessageBoxResult ShowMessage(string messageOrResourceId, MessageBoxButton button, params object[] args)
        {
            return ShowMessage(messageOrResourceId, button, MessageBoxResult.None, args);
        }

        /// <summary>
        ///  Display a default message.
        /// </summary>
        /// <param name="messageOrResourceId">Message string or resource Id</param>
        /// <param name="button">Button choices</param>
        /// <param name="defaultButton">Default Button</param>
        public MessageBoxResult ShowMessage(string messageOrResourceId, MessageBoxButton button, MessageBoxResult defaultButton)
        {
            return ShowCustomMessage(
               "Main.InfoTitle",
                LocalizedResourceManager.GetString(messageOrResourceId),
               string.Empty,
               button,
               MessageBoxImage.None,
               defaultButton
           );
        }

        /// <summary>
        /// Display a default message.
        /// </summary>
        /// <param name="messageOrResourceId">Message string or resource Id</param>
        /// <param name="button">Button choices</param>
        /// <param name="defaultButton">Default Button</param>
        /// <param name="args">Message arguments</param>
        public MessageBoxResult ShowMessage(string messageOrResourceId, MessageBoxButton button, MessageBoxResult defaultButton, params object[] args)
        {
            // The formatted text is passed on as messageOrResourceId and goes through GetString
            // once more, this time without arguments.
            return ShowMessage(LocalizedResourceManager.GetString(messageOrResourceId, args), button, defaultButton);
        }

        public DialogResult ShowMessage(string messageOrResourceId, ICollection<DialogButtonDescription> buttons)
        {
            return ShowMessage(messageOrResourceId, buttons, DialogResult.None);
        }

        public DialogResult ShowMessage(string messageOrResourceId, ICollection<DialogButtonDescription> buttons, DialogResult defaultButton)
        {
            // An empty array is passed as args instead of null.
            return ShowMessage(messageOrResourceId, buttons, defaultButton, new object[0]);
        }

        public DialogResult ShowMessage(string messageOrResourceId, ICollection<DialogButtonDescription> buttons, DialogResult defaultButton, params object[] args)
        {
            return ShowCustomMessage(
                "Main.InfoTitle",
                LocalizedResourceManager.GetString(messageOrResourceId, args),
                string.Empty,
                buttons,
                defaultButton
            );
        }

        public void ShowCriticalError(string exceptionMessage)
        {
            // The form is created first because the presenter lookup needs it.
            ExceptionMessageForm form = new ExceptionMessageForm() { DisplayedMessage = exceptionMessage };
            UIPresenterBase parentPresenter = UIManager.GetPresenterFromForm(form);
            Window mainWindow = Application.Current.MainWindow;
            // This falls back to a plain MessageBox when the form has no presenter, when the main
            // window cannot be activated, or when the application is shutting down. Activate runs
            // only when a presenter exists and a main window is set, and it brings that window
            // forward as a side effect.
            if (parentPresenter == null || (mainWindow != null && !mainWindow.Activate()) || ApplicationIsShuttingDown())
            {
                /* In this case, we must disable this log in the IErrorHandler because it means we have an exception 
                 * thrown in an Error Presenter. For example when on an appClosing event, first a context menu is displayed
                 * (which raise a Presenter) and then the main window is disabled, making Activate() returns false.
                 */
                MessageBox.Show(exceptionMessage);
                return;
            }
            form.ShowDialog(false);
        }

        static bool ApplicationIsShuttingDown()
        {
            // IsShuttingDown is a non-public static property of Application, so it is read by
            // reflection with a null target.
            var applicationHolder =
                typeof (Application).GetProperty("IsShuttingDown",
                    BindingFlags.Static | BindingFlags.NonPublic).GetValue(null, null);
            // The boxed value is converted using the invariant culture.
            return Convert.ToBoolean(applicationHolder, System.Globalization.CultureInfo.InvariantCulture);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Create MessageForm and show it with defaultResultButton
        /// </summary>
        private MessageBoxResult ShowCustomMessage(string titleResource, string messageResource, string iconeResource, MessageBoxButton button, MessageBoxImage messageBoxImage, MessageBoxResult defaultResultButton)
        {
            String title = Lanlavik.FrameworkResources.Instance.GetString(titleResource);
            // Only the MessageForm branch uses the icon name. The MessageBox branch uses
            // messageBoxImage and resolves messageResource again through FrameworkResources.
            if (null == _owner)
            {
                var messageBox = new MessageForm
                {
                    Msg = messageResource,
                    Title = title,
                    Icone = iconeResource,
                    DefaultDialogHostButton = MessageFormHelper.MessageBoxButtonToDialogHostButton(button),
                    DefaultResultButton = MessageFormHelper.MessageBoxDefaultResultToDialogHostFlags(defaultResultButton),
                    Presenter = GetCurrentPresenter()
                };
                // The form's DialogResult is mapped back so callers get a MessageBoxResult.
                return MessageFormHelper.DialogResultToMessageBoxResult(messageBox.ShowDialog(false));

            }
            return MessageBox.Show(_owner, Lanlavik.FrameworkResources.Instance.GetString(messageResource), title, button, messageBoxImage, defaultResultButton);
        }

        /// <summary>
        /// This custom-button variant works only through MessageForm, and it returns the form's
        /// DialogResult without mapping it.
        /// </summary>
        private DialogResult ShowCustomMessage(string titleResource, string messageResource, string iconResource, ICollection<DialogButtonDescription> buttonDescriptions, DialogResult defaultResultButton)
        {
            String title = Lanlavik.FrameworkResources.Instance.GetString(titleResource);
            if (null == _owner)
            {
                var messageBox = new MessageForm()
                {
                    Msg = messageResource,
                    Title = title,
                    Icone = iconResource,
                    DefaultDialogHostButton = DialogHostButton.Specific,
                    DefaultResultButton = MessageFormHelper.MessageBoxDefaultResultToDialogHostFlags(MessageFormHelper.DialogResultToMessageBoxResult(defaultResultButton)),
                    Presenter = GetCurrentPresenter()
                };
                // The list is cleared first so that only the caller's buttons are shown, in
                // collection order. An empty collection leaves no buttons.
                messageBox.SpecificButtonDescriptions.Clear();
                foreach (DialogButtonDescription button in buttonDescriptions)
                {
                    messageBox.SpecificButtonDescriptions.Add(button);
                }
                return messageBox.ShowDialog(false);
            }
            // MessageBox only supports the fixed MessageBoxButton sets.
            throw new NotSupportedException("Cannot display a MessageBox with custom buttons.");
        }
        #endregion

        #region Information messages

        public void ShowInformation(string messageOrResourceId)
        {
            ShowInformation(messageOrResourceId, null);
        }

        /// <summary>
        /// Display a Message information with OK button
        /// </summary>
        /// <param name="messageOrResourceId">Message string or resource Id</param>
        /// <param name="args">Message arguments</param>
        public void ShowInformation(string messageOrResourceId, params object[] args)
        {
            // The title is resolved here, and ShowCustomMessage then looks up the result again as
            // a key.
            ShowCustomMessage(
                     Lanlavik.FrameworkResources.Instance.GetString("Main.InfoTitle"),
                     LocalizedResourceManager.GetString(messageOrResourceId, args),
                     "IconeInformation",
                     MessageBoxButton.OK,
                     MessageBoxImage.Information,
                     MessageBoxResult.OK
                 );
        }

        #endregion

    }
}
