/*
 * Changes the source of routed event arguments by calling the non-public OverrideSource method of
 * RoutedEventArgs through reflection, looking it up on first use and caching it in a static field.
 */
namespace Lanlavik.Windows.Data
{
    using System.Reflection;
    using System.Windows;

    /// <summary>
    /// Provides of utility for routed event settings.
    /// </summary>
    internal static class RoutedEventArgsHelper
    {
        private static MethodInfo _miRoutedEventArgsOverrideSource;

        internal static void SetOverrideSource(RoutedEventArgs eventArgs, object source)
        {
            if (_miRoutedEventArgsOverrideSource == null)
            {
                _miRoutedEventArgsOverrideSource = typeof(RoutedEventArgs).GetMethod("OverrideSource", BindingFlags.Instance | BindingFlags.NonPublic);
            }

            // The new source is passed as that method's single argument.
            _miRoutedEventArgsOverrideSource.Invoke(eventArgs, new object[] { source });
        }
    }
}
