namespace Lanlavik.Windows.Controls.Internal
{
    using System.Windows;

    /// <summary>
    /// Attaches to a command source the command behavior registered for its type.
    /// </summary>
    internal static class CommandBehaviorFactory
    {
        /// <summary>
        /// Attaches the behavior registered for the type of <paramref name="element"/>, once; nothing when none is.
        /// </summary>
        public static void AttachBehavior(FrameworkElement element)
        {
            CommandBehavior behavior = CommandBehavior.GetBehavior(element);
            if (behavior != null)
            {
                behavior.Attach(element);
            }
        }
    }
}
