/*
 * Defines static application commands, each pairing an execute handler from the private methods
 * below with a can-execute handler where the control needs one. The window-closing commands enable
 * themselves only while UIManager.Instance.CurrentForm is set, and they act through UIManager. The
 * calculator and tutorial-video commands start external processes. The swapper-mode and
 * swap-selector commands only forward to ApplicationBase.Current. The handlers keep no state of
 * their own, so each call reads UIManager or ApplicationBase afresh.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Lanlavik.Diagnostics;
using Lanlavik.Windows.Host;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Scaling;

namespace Lanlavik.Windows.Commands
{
    /// <summary>
    /// Application commands
    /// </summary>
    public static class BaseCommands
    {
        /// <summary>
        /// Command to close the current opened window.
        /// </summary>
        public static readonly UIDelegateCommand CloseActiveFormCommand
            = new UIDelegateCommand("CloseActiveFormCommand",
                                    typeof(BaseCommands),
                                    CloseActiveFormCommand_Executed,
                                    CloseActiveFormCommand_CanExecute);

        /// <summary>
        /// Command to close all the windows currently opened except the active window.
        /// </summary>
        public static readonly UIDelegateCommand CloseAllFormButActiveFormCommand
            = new UIDelegateCommand("CloseAllFormButActiveFormCommand",
                                    typeof(BaseCommands),
                                    CloseAllFormButActiveFormCommand_Executed,
                                    CloseAllFormButActiveFormCommand_CanExecute);

        /// <summary>
        /// Command to call the Windows calculator.
        /// </summary>
        public static readonly DelegateCommand CalcCommand = new DelegateCommand("CalcCommand",
                                                                                 typeof(BaseCommands),
                                                                                 CalcCommandExecute);

        /// <summary>
        /// Command to close all currently open windows.
        /// </summary>
        public static readonly UIDelegateCommand CloseAllFormCommand
            = new UIDelegateCommand("CloseAllFormCommand",
                                    typeof(BaseCommands),
                                    CloseAllFormCommand_Executed,
                                    CloseAllFormCommand_CanExecute);

        /// <summary>
        /// Shows the scaling options.
        /// </summary>
        public static readonly DelegateCommand ShowScalingOptionsCommand
            = new DelegateCommand("ShowScalingOptionsCommand",
                                  typeof(BaseCommands),
                                  ShowScalingOptions_Executed);

        /// <summary>
        /// Command to start a video for tutorials.
        /// </summary>
        public static readonly DelegateCommand<string> VideoCommand
            = new DelegateCommand<string>("VideoCommand",
                                          typeof(BaseCommands),
                                          OnVideoCommandExecuted);

        /// <summary>
        /// Command to go to the next swapper mode
        /// </summary>
        public static readonly UIDelegateCommand CallApplicationNextSwapperModeCommand
            = new UIDelegateCommand("CallApplicationNextSwapperModeCommand",
                                    typeof(BaseCommands),
                                    CallApplicationNextSwapperModeExecute);

        /// <summary>
        /// Swap the selector
        /// </summary>
        public static readonly ICommand SwapSelectorCommand
            = new UIDelegateCommand("SwapSelectorCommand",
                                    typeof(BaseCommands),
                                    SwapSelectorCommandExecute);

        #region Private Methods

        #region CloseActiveFormCommand

        /// <summary>
        /// Closes the form that UIManager currently reports as active; when CurrentForm is null
        /// nothing happens.
        /// </summary>
        private static void CloseActiveFormCommand_Executed(object parameter)
        {
            if (UIManager.Instance.CurrentForm != null)
            {
                // CurrentForm is read a second time into a local and checked again, so Close is
                // skipped if that second read returns null.
                UIFormBase currentWindow = UIManager.Instance.CurrentForm;
                if (currentWindow != null) currentWindow.Close();
            }
        }

        /// <summary>
        /// Enabled only while CurrentForm is non-null, which keeps the close command disabled when
        /// UIManager has no active form.
        /// </summary>
        private static bool CloseActiveFormCommand_CanExecute(object parameter)
        {
            if (UIManager.Instance.CurrentForm == null)
            {
                return false;
            }

            return true;
        }

        #endregion //CloseActiveFormCommand

        #region CloseAllFormButActiveFormCommand

        /// <summary>
        /// Closes every form except the active one, and does so only when a current form exists.
        /// </summary>
        private static void CloseAllFormButActiveFormCommand_Executed(object parameter)
        {
            if (UIManager.Instance.CurrentForm != null)
            {
                UIManager.CloseAllButCurrentForm();
            }
        }

        private static bool CloseAllFormButActiveFormCommand_CanExecute(object parameter)
        {
            // Disabled when there is no current form or when DefaultPresenter holds exactly one
            // entry. Example: with a current form and Count 1 it returns false, and with Count 3
            // it returns true; a Count of 0 with a current form still returns true.
            if (UIManager.Instance.CurrentForm == null || UIManager.DefaultPresenter.Count == 1)
            {
                return false;
            }

            return true;
        }

        #endregion //CloseAllFormButActiveFormCommand

        #region CalcCommand

        private static void CalcCommandExecute(object parameter)
        {
            // Starts the process by its bare name "calc", so the operating system must resolve it;
            // if it can't, Process.Start throws.
            Process.Start("calc");
        }

        #endregion //CalcCommand

        #region CloseAllFormCommand

        private static void CloseAllFormCommand_Executed(object parameter)
        {
            // Closes all forms unconditionally; the can-execute handler below keeps the command
            // disabled while CurrentForm is null.
            UIManager.CloseAll();
        }

        private static bool CloseAllFormCommand_CanExecute(object parameter)
        {
            if (UIManager.Instance.CurrentForm == null)
                return false;

            return true;
        }

        #endregion //CloseAllFormCommand

        #region ShowScalingOptionsCommand

        private static void ShowScalingOptions_Executed(object parameter)
        {
            // Opens the shared ScreenSizeUserControl instance as a dialog, passing false to
            // ShowDialog.
            ScreenSizeUserControl.Instance.ShowDialog(false);
        }

        #endregion //ShowScalingOptionsCommand

        #region VideoCommand

        /// <summary>
        /// Plays a tutorial video named by the command parameter, looked up in a Videos folder
        /// under the program directory.
        /// </summary>
        private static void OnVideoCommandExecuted(string parameter)
        {
            // A null or empty parameter is ignored silently, with no trace entry.
            if (!String.IsNullOrEmpty(parameter))
            {
                // Example: with ProgramPath C:\App and parameter intro.wmv, the file looked for is
                // C:\App\Videos\intro.wmv.
                string fileName = Path.Combine(Path.Combine(ApplicationBase.Current.ProgramPath, "Videos"), parameter);
                // An existing file is opened by Process.Start with the program associated with its
                // extension. A missing file raises no exception; it writes an Error-level trace
                // entry that contains the full path it looked for.
                if (File.Exists(fileName))
                {
                    Process.Start(fileName);
                }
                else
                {
                    Lanlavik.Diagnostics.Trace.WriteLine(
                        String.Format(CultureInfo.CurrentCulture, "Vidéo introuvable : {0}",
                                      fileName),
                        Lanlavik.Diagnostics.TraceLevel.Error);
                }
            }
        }

        #endregion //VideoCommand

        #region CallApplicationNextSwapperModeCommand

        /// <summary>
        /// Forwards to ApplicationBase.Current to move to the next swapper mode; the command
        /// parameter is ignored.
        /// </summary>
        private static void CallApplicationNextSwapperModeExecute(object parameter)
        {
            ApplicationBase.Current.CallNextSwapperModeCommand();
        }

        #endregion

        #region SwapSelectorCommand

        /// <summary>
        /// Public, so it can be called directly as well as through SwapSelectorCommand.
        /// </summary>
        public static void SwapSelectorCommandExecute(object parameter)
        {
            // The parameter is cast with as, so a null or a value that isn't a Selector is passed
            // on as null.
            ApplicationBase.Current.SwapSelectorCommandExecute(parameter as Selector);
        }

        #endregion
        #endregion
    }
}
