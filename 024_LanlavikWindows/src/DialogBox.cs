using System;
using System.Collections.Generic;
using System.Windows;
using Lanlavik.Windows.Host;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Windows
{
    /// <summary>
    /// Dispatcher of the dialog services
    /// </summary>
    public static class DialogBox
    {
        /// <summary>
        /// Gets the dialog box service
        /// </summary>
        public static IDialogBoxService DialogBoxService
        {
            // Resolves the service on every call, so a registration swap, including trace mode,
            // takes effect immediately.
            get { return UIManager.Instance.GetService(typeof(IDialogBoxService)) as IDialogBoxService; }

        }

        /// <summary>
        /// Nesting count for trace mode. Only the first Enable call swaps in the mock service, and
        /// only the matching last Disable call restores the saved one.
        /// </summary>
        static int _traceModeSemaphore;
        static IDialogBoxService _traceModeSaveService;
        static MockDialogBoxService _traceModeService;
        /// <summary>
        /// Gets the dialogBoxService in trace mode  (returns an instance of MockDialogBoxService)
        /// </summary>
        public static MockDialogBoxService Trace
        {
            get
            {
                return _traceModeService;
            }
        }

        /// <summary>
        /// Enables the trace mode : the service DialogBoxService returns  an instance of MockDialogBoxService
        /// </summary>
        public static void EnableTraceMode()
        {
            if (_traceModeSemaphore == 0)
            {
                _traceModeSaveService = DialogBoxService;
                _traceModeService = new MockDialogBoxService();
                UIManager.Instance.RegisterService(typeof(IDialogBoxService), _traceModeService);
            }
            _traceModeSemaphore++;
        }

        /// <summary>
        /// Disables the trace mode
        /// </summary>
        public static void DisableTraceMode()
        {
            // The count is decremented before the check, so an unmatched Disable leaves the
            // counter negative when it throws.
            _traceModeSemaphore--;
            if (_traceModeSemaphore < 0)
                throw new InvalidOperationException("Each call of DialogBox.DisableTraceMode must be preceed by a call of EnableTraceMode");
            if (_traceModeSemaphore == 0)
            {
                // Puts back the service captured at the first Enable and drops the mock along with
                // its recorded calls.
                UIManager.Instance.RegisterService(typeof(IDialogBoxService), _traceModeSaveService);
                _traceModeService = null;
                _traceModeSaveService = null;
            }
        }

        /// <summary>
        /// Gets the state of the trace mode
        /// </summary>
        public static bool IsTraceMode
        {
            get
            {
                return _traceModeSemaphore > 0;
            }
        }

        #region Confirm Methods

        /// <summary>
        /// Displays a warning message and a Yes/No dialog button box.
        /// </summary>
        /// <param name="messageOrResourceId">The message or a resource identifier</param>
        /// <returns>The returned result is based on the user's dialog button selection.</returns>
        public static MessageBoxResult Confirm(string messageOrResourceId)
        {
            return DialogBoxService.Confirm(messageOrResourceId);
        }

        /// <summary>
        /// Displays a warning message and a Yes/No dialog button box.
        /// </summary>
        /// <param name="messageOrResourceId">The message or a resource identifier</param>
        /// <param name="args">The message substitution parameters</param>
        /// <returns>The returned result is based on the user's dialog button selection.</returns>
        public static MessageBoxResult Confirm(string messageOrResourceId, params object[] args)
        {
            return DialogBoxService.Confirm(messageOrResourceId, args);
        }
        #endregion

        #region Specialized Show Methods based on generic message number substitution
        /// <summary>
        /// Displays the "Apply Updates" generic warning message and a Yes/No dialog button box.
        /// </summary>
        /// <returns>The returned result is based on the user's dialog button selection.</returns>

        public static MessageBoxResult ShowApplyUpdates()
        {
            return DialogBoxService.ShowApplyUpdates();
        }

        /// <summary>
        /// Displays the "Apply Updates" generic warning message and a Yes/No dialog button box.
        /// </summary>
        /// <param name="messageOrResourceId">The message or a resource identifier</param>
        /// <returns>The returned result is based on the user's dialog button selection.</returns>

        public static MessageBoxResult ShowApplyUpdates(string messageOrResourceId)
        {
            return DialogBoxService.ShowApplyUpdates(messageOrResourceId);
        }

        /// <summary>
        /// Displays the "Deleting" generic warning message and a Yes/No dialog button box.
        /// </summary>
        /// <returns>The returned result is based on the user's dialog button selection.</returns>
        public static MessageBoxResult ShowDeletingWarning()
        {
            return DialogBoxService.ShowDeletingWarning();
        }


        /// <summary>
        /// Displays the "Deleting " generic warning message and a Yes/No dialog button box.
        /// </summary>
        /// <param name="messageOrResourceId">The message or a resource identifier</param>
        /// <returns>The returned result is based on the user's dialog button selection.</returns>
        public static MessageBoxResult ShowDeletingWarning(string messageOrResourceId)
        {
            return DialogBoxService.ShowDeletingWarning(messageOrResourceId);
        }

        /// <summary>
        /// Displays the "Canceling" generic warning message and a Yes/No dialog button box.
        /// </summary>
        /// <returns>The returned result is based on the user's dialog button selection.</returns>
        public static MessageBoxResult ShowCancelingWarning()
        {
            return DialogBoxService.ShowCancelingWarning();
        }
        /// <summary>
        /// Displays the "Canceling" generic warning message and a Yes/No dialog button box.
        /// </summary>
        /// <param name="messageOrResourceId">The message or a resource identifier</param>
        /// <returns>The returned result is based on the user's dialog button selection.</returns>
        public static MessageBoxResult ShowCancelingWarning(string messageOrResourceId)
        {
            return DialogBoxService.ShowCancelingWarning(messageOrResourceId);
        }

        /// <summary>
        /// Displays a wait notification with substitution number Saved.
        /// </summary>
        public static void ShowSaved()
        {
            DialogBoxService.ShowSaved();
        }

        /// <summary>
        /// Passes through internal warning dispatches so that trace mode records them too.
        /// </summary>
        internal static void WarningDispatched(string messageOrResourceId)
        {
            DialogBoxService.WarningDispatched(messageOrResourceId);
        }
        #endregion


        #region Warning Methods

        /// <summary>
        /// Displays a warning message and a OK button box.
        /// </summary>
        /// <param name="messageOrResourceId">The message or a resource identifier</param>
        public static void Warning(string messageOrResourceId)
        {
            DialogBoxService.Warning(messageOrResourceId);
        }

        /// <summary>
        /// Displays a warning message and a OK button box.
        /// </summary>
        /// <param name="messageOrResourceId">The message or a resource identifier</param>
        /// <param name="args">The message substitution parameters</param>
        public static void Warning(string messageOrResourceId, params object[] args)
        {
            DialogBoxService.Warning(messageOrResourceId, args);
        }

        /// <summary>
        /// Same pass-through for error dispatches.
        /// </summary>
        internal static void ErrorDispatched(string messageOrResourceId)
        {
            DialogBoxService.ErrorDispatched(messageOrResourceId);
        }


        /// <summary>
        /// Displays an error message and a OK button box.
        /// </summary>
        /// <param name="messageOrResourceId">The message or a resource identifier</param>
        /// <param name="args">The message substitution parameters</param>
        public static void Error(string messageOrResourceId, params object[] args)
        {
            // Error offers only an OK button, with OK as the default result.
            DialogBoxService.Error(messageOrResourceId, MessageBoxButton.OK, MessageBoxResult.OK, args);
        }

        /// <summary>
        /// Displays a warning message and one of MessageBoxButton variente dialog button box.
        /// </summary>
        /// <param name="messageOrResourceId">The message or a resource identifier</param>
        /// <param name="button">The dialog button pattern</param>
        /// <param name="args">The message substitution parameters</param>
        public static MessageBoxResult Warning(string messageOrResourceId, MessageBoxButton button, params object[] args)
        {
            return DialogBoxService.Warning(messageOrResourceId, button, args);
        }

        /// <summary>
        /// Displays a warning message and one of MessageBoxButton variente dialog button box.
        /// </summary>
        /// <param name="messageOrResourceId">The message or a resource identifier</param>
        /// <param name="button">The dialog button pattern</param>
        /// <param name="defaultButton">The result returned if the user hit the enter (Return) key</param>
        /// <param name="args">The message substitution parameters</param>
        public static MessageBoxResult Warning(string messageOrResourceId, MessageBoxButton button, MessageBoxResult defaultButton, params object[] args)
        {
            return DialogBoxService.Warning(messageOrResourceId, button, defaultButton, args);
        }


        /// <summary>
        /// Displays a warning message and one of MessageBoxButton variente dialog button box.
        /// </summary>
        /// <param name="messageOrResourceId">The message or a resource identifier</param>
        /// <param name="button">The dialog button pattern</param>
        public static MessageBoxResult Warning(string messageOrResourceId, MessageBoxButton button)
        {
            return DialogBoxService.Warning(messageOrResourceId, button);
        }

        /// <summary>
        /// Displays a warning message and one of MessageBoxButton variente dialog button box.
        /// </summary>
        /// <param name="messageOrResourceId">The message or a resource identifier</param>
        /// <param name="button">The dialog button pattern</param>
        /// <param name="defaultButton">The result returned if the user hit the enter (Return) key</param>
        public static MessageBoxResult Warning(string messageOrResourceId, MessageBoxButton button, MessageBoxResult defaultButton)
        {
            return DialogBoxService.Warning(messageOrResourceId, button, defaultButton);
        }

        #endregion 

        #region MessageBoxButton show Methods

        /// <summary>
        /// Displays a message box that has a message and that returns a result.
        /// </summary>
        /// <param name="messageOrResourceId">A String that specifies the text to display.</param>
        /// <param name="button">A MessageBoxButton value that specifies the buttons to display.</param>
        /// <returns></returns>
        public static MessageBoxResult ShowMessage(string messageOrResourceId, MessageBoxButton button)
        {
            return DialogBoxService.ShowMessage(messageOrResourceId, button);
        }

        /// <summary>
        /// Displays a message box that has a message and that returns a result.
        /// </summary>
        /// <param name="messageOrResourceId">A String that specifies the text to display.</param>
        /// <param name="button">A MessageBoxButton value that specifies the buttons to display.</param>
        /// <param name="args">The message substitution parameters</param>
        /// <returns></returns>
        public static MessageBoxResult ShowMessage(string messageOrResourceId, MessageBoxButton button, params object[] args)
        {
            return DialogBoxService.ShowMessage(messageOrResourceId, button, args);
        }

        /// <summary>
        /// Displays a message box that has a message and that returns a result.
        /// </summary>
        /// <param name="messageOrResourceId">A String that specifies the text to display.</param>
        /// <param name="button">A MessageBoxButton value that specifies the buttons to display.</param>
        /// <param name="defaultButton">A MessageBoxResult value that specifies the default result of the message box. 
        /// This is the result that is returned if the user clicks on the close box or hits the esc key.</param>
        /// <returns></returns>
        public static MessageBoxResult ShowMessage(string messageOrResourceId, MessageBoxButton button, MessageBoxResult defaultButton)
        {
            return DialogBoxService.ShowMessage(messageOrResourceId, button, defaultButton);
        }

        /// <summary>
        /// Displays a message box that has a message and that returns a result.
        /// </summary>
        /// <param name="messageOrResourceId">TA String that specifies the text to display.</param>
        /// <param name="button">A MessageBoxButton value that specifies the buttons to display.</param>
        /// <param name="defaultButton">A MessageBoxResult value that specifies the default result of the message box. 
        /// This is the result that is returned if the user clicks on the close box or hits the esc key.</param>
        /// <param name="args">The message substitution parameters</param>
        /// <returns></returns>
        public static MessageBoxResult ShowMessage(string messageOrResourceId, MessageBoxButton button, MessageBoxResult defaultButton, params object[] args)
        {
            return DialogBoxService.ShowMessage(messageOrResourceId, button, defaultButton, args);
        }
        #endregion

        #region DialogResult show methods

        /// <summary>
        /// Displays a message box that has a message and that returns a result.
        /// </summary>
        /// <param name="messageOrResourceId">A String that specifies the text to display.</param>
        /// <param name="buttons">A collection of DialogButtonDescription that specifies the buttons to display.</param>
        /// <returns></returns>
        public static DialogResult ShowMessage(string messageOrResourceId, ICollection<DialogButtonDescription> buttons)
        {
            return DialogBoxService.ShowMessage(messageOrResourceId, buttons);
        }

        /// <summary>
        /// Displays a message box that has a message and that returns a result.
        /// </summary>
        /// <param name="messageOrResourceId">A String that specifies the text to display.</param>
        /// <param name="buttons">A collection of DialogButtonDescription that specifies the buttons to display.</param>
        /// <param name="defaultButton">A DialogResult value that specifies the default result of the message box. 
        /// This is the result that is returned if the user clicks on the close box or hits the esc key.</param>
        /// <returns></returns>

        public static DialogResult ShowMessage(string messageOrResourceId, ICollection<DialogButtonDescription> buttons, DialogResult defaultButton)
        {
            return DialogBoxService.ShowMessage(messageOrResourceId, buttons, defaultButton);
        }


        /// <summary>
        /// Displays a message box that has a message and that returns a result.
        /// </summary>
        /// <param name="messageOrResourceId">A String that specifies the text to display.</param>
        /// <param name="buttons">A collection of DialogButtonDescription that specifies the buttons to display.</param>
        /// <param name="defaultButton">A DialogResult value that specifies the default result of the message box. 
        /// This is the result that is returned if the user clicks on the close box or hits the esc key.</param>
        /// <param name="args">The message substitution parameters.</param>
        /// <returns></returns>
        public static DialogResult ShowMessage(string messageOrResourceId, ICollection<DialogButtonDescription> buttons, DialogResult defaultButton, params object[] args)
        {
            return DialogBoxService.ShowMessage(messageOrResourceId, buttons, defaultButton, args);
        }
        #endregion

        #region TRACE
        /// <summary>
        ///  Displays an exception employing the current service
        /// </summary>
        /// <param name="exceptionMessage">The exception message to display</param>
        public static void ShowCriticalError(string exceptionMessage)
        {
            // Goes through the service, so in trace mode a critical error is recorded instead of
            // shown.
            DialogBoxService.ShowCriticalError(exceptionMessage);
        }
        #endregion

        #region Information

        /// <summary>
        /// Displays an information message with an 'Information' title
        /// </summary>
        /// <param name="messageOrResourceId">Message to display</param>
        public static void ShowInformation(string messageOrResourceId)
        {
            DialogBoxService.ShowInformation(messageOrResourceId);
        }

        /// <summary>
        /// Displays an information message with an 'Information' title
        /// </summary>
        /// <param name="messageOrResourceId">Message to display</param>
        /// <param name="args">The message substitution parameters</param>
        public static void ShowInformation(string messageOrResourceId, params object[] args)
        {
            DialogBoxService.ShowInformation(messageOrResourceId, args);
        }
        #endregion
    }
}
