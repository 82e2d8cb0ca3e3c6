using System.Windows;

namespace Lanlavik.Windows
{
    /// <summary>
    /// Attaches to a bound element the binding behavior registered for its type.
    /// </summary>
    internal static class BindingBehaviorFactory
    {
        /// <summary>
        /// Attaches the behavior registered for the type of <paramref name="element"/>, once; nothing when none is.
        /// </summary>
        public static void AttachBehavior(FrameworkElement element)
        {
            BindingBehavior behavior = BindingBehavior.GetBindingBehavior(element);
            if (behavior != null)
            {
                behavior.Attach(element);
            }
        }
    }
}
