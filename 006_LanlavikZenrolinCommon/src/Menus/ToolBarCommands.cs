using System.Windows.Input;

namespace Lanlavik.Zenrolin.Common.Menus
{
    /// <summary>
    /// Commands of the IM tool's toolbar: the application sets the delegate ones at its start and binds the routed
    /// ones to its main window.
    /// </summary>
    public static class ToolBarCommands
    {
        /// <summary>
        /// Opens the diagnostic tools (bound by the application to <see cref="DiagnosticFormManager"/>).
        /// </summary>
        public static readonly RoutedCommand DiagnosticFormCommand = new RoutedCommand("DiagnosticFormCommand", typeof(ToolBarCommands));

        /// <summary>
        /// Launches the debug application (bound by the application to <see cref="InfosApplication.LaunchDebugApplication"/>).
        /// </summary>
        public static readonly RoutedCommand DebugAppliCommand = new RoutedCommand("DebugAppliCommand", typeof(ToolBarCommands));

        /// <summary>
        /// Switches to the admin rights with the support code.
        /// </summary>
        public static ICommand AdminSwitchCommand { get; set; }

        /// <summary>
        /// Zips the log files of the application.
        /// </summary>
        public static ICommand FetchLogsCommand { get; set; }

        /// <summary>
        /// Checks that the application folders are writable.
        /// </summary>
        public static ICommand CheckFolderRightsCommand { get; set; }

        /// <summary>
        /// Opens the check of the database backups.
        /// </summary>
        public static ICommand CheckBackUpsBase { get; set; }
    }
}
