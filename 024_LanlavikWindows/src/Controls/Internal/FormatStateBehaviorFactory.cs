using System.Windows;
using Lanlavik.Data.FormatState;

namespace Lanlavik.Windows.Controls.Internal
{
    /// <summary>
    /// Reads and gives back an element's format state through the behavior registered for its type.
    /// </summary>
    public static class FormatStateBehaviorFactory
    {
        /// <summary>
        /// Attaches to <paramref name="element"/> the behavior of its type, if there is one.
        /// </summary>
        public static void AttachBehavior(FrameworkElement element)
        {
            FormatStateBehaviorBase behavior = FormatStateBehaviorBase.GetFormatStateBehavior(element);
            if (behavior != null)
                behavior.Attach(element);
        }

        /// <summary>
        /// The format state of <paramref name="element"/>, or null when no behavior handles its type.
        /// </summary>
        public static FormatStateElementBase GetFormatStateBehavior(DependencyObject element)
        {
            FormatStateBehaviorBase behavior = FormatStateBehaviorBase.GetFormatStateBehavior(element);
            return behavior != null ? behavior.GetFormatState(element) : null;
        }

        /// <summary>
        /// Gives <paramref name="format"/> back to <paramref name="element"/>, when a behavior handles its type: the
        /// element is marked as loading its format state meanwhile, and the behavior's AfterSetFormatState follows.
        /// </summary>
        public static void SetFormatStateBehavior(DependencyObject element, FormatStateElementBase format)
        {
            FormatStateBehaviorBase behavior = FormatStateBehaviorBase.GetFormatStateBehavior(element);
            if (behavior == null)
                return;
            FormatStateBehaviorBase.SetIsLoadingFormatState(element, true);
            try
            {
                behavior.SetFormatState(element, format);
            }
            finally
            {
                FormatStateBehaviorBase.SetIsLoadingFormatState(element, false);
            }
            behavior.AfterSetFormatState(element, format);
        }
    }
}
