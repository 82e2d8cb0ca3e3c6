using System;
using System.Windows;

namespace Lanlavik.Windows.Controls.Internal
{
    /// <summary>
    /// How focus is saved and given back for one kind of visual element; registered in
    /// <see cref="FocusManagerBehaviorFactory"/> for the type it handles.
    /// </summary>
    public abstract class FocusManagerBehavior
    {
        /// <summary>
        /// The type of element the behavior handles (derived types included).
        /// </summary>
        public Type ElementType
        {
            get { return InternalGetType(); }
        }

        /// <summary>
        /// Returns the type of visual element handled by the behavior.
        /// </summary>
        protected abstract Type InternalGetType();

        /// <summary>
        /// The context that gives the focus back to <paramref name="visualElement"/> later.
        /// </summary>
        public virtual FocusManagerContext GetContext(DependencyObject visualElement)
        {
            return new FocusManagerContext(visualElement);
        }

        /// <summary>
        /// Gives the focus back to the element of <paramref name="context"/>; true when it took it.
        /// </summary>
        public abstract bool RestoreContext<TUIElement>(FocusManagerContext context, out TUIElement nextVisualElement);

        /// <summary>
        /// Gives the focus to <paramref name="visualElement"/>; true when it took it.
        /// </summary>
        public abstract bool Focus(DependencyObject visualElement);
    }
}
