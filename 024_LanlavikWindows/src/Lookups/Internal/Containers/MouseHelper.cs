namespace Lanlavik.Windows.Lookups.Internal.Containers
{
    /// <summary>
    /// Mouse settings of the system.
    /// </summary>
    internal static class MouseHelper
    {
        /// <summary>
        /// Longest time, in milliseconds, between the two clicks of a double click.
        /// </summary>
        internal static int DoubleClickTime
        {
            get { return System.Windows.Forms.SystemInformation.DoubleClickTime; }
        }
    }
}
