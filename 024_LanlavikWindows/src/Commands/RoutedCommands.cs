using System.Windows.Input;

namespace Lanlavik.Windows.Commands
{
    /// <summary>
    /// Application commands.
    /// </summary>
    public static class RoutedCommands
    {
        /// <summary>
        /// Show the about box.
        /// </summary>
        public static RoutedCommand AboutCommand = new RoutedCommand("AboutCommand", typeof(RoutedCommands));
    }
}
