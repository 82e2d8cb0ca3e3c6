using System;
using System.Collections.Generic;
using System.Windows;
using Lanlavik.Data.FormatState;

namespace Lanlavik.Windows
{
    /// <summary>
    /// How the format state (column widths, expanded parts, selected tab...) of one kind of element is read
    /// and given back; behaviors are registered for the type they handle and attached to the elements of
    /// that type whose format state is kept.
    /// </summary>
    public abstract class FormatStateBehaviorBase
    {
        private static readonly Dictionary<Type, FormatStateBehaviorBase> _behaviors = new Dictionary<Type, FormatStateBehaviorBase>();

        /// <summary>
        /// Set on an element while its format state is being given back.
        /// </summary>
        public static readonly DependencyProperty IsLoadingFormatStateProperty =
            DependencyProperty.RegisterAttached("IsLoadingFormatState", typeof(bool), typeof(FormatStateBehaviorBase), new UIPropertyMetadata(false));

        /// <summary>
        /// Marks <paramref name="obj"/> as having its format state given back, or no longer.
        /// </summary>
        internal static void SetIsLoadingFormatState(DependencyObject obj, bool value)
        {
            obj.SetValue(IsLoadingFormatStateProperty, value);
        }

        private static readonly DependencyProperty IsAttachedProperty =
            DependencyProperty.RegisterAttached("IsFormatStateBehaviorAttached", typeof(bool), typeof(FormatStateBehaviorBase), new PropertyMetadata(false));

        /// <summary>
        /// Whether the format state of <paramref name="obj"/> is being given back.
        /// </summary>
        public static bool GetIsLoadingFormatState(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsLoadingFormatStateProperty);
        }

        /// <summary>
        /// Registers <paramref name="behavior"/> for its element type; a later one for the same type replaces it.
        /// </summary>
        public static void RegisterBehavior(FormatStateBehaviorBase behavior)
        {
            if (behavior == null)
                throw new ArgumentNullException("behavior");
            lock (_behaviors)
            {
                _behaviors[behavior.InternalGetType()] = behavior;
            }
        }

        /// <summary>
        /// The behavior registered for the type of <paramref name="obj"/> or, failing that, for its nearest base type; null when none.
        /// </summary>
        protected internal static FormatStateBehaviorBase GetFormatStateBehavior(DependencyObject obj)
        {
            if (obj == null)
                return null;
            lock (_behaviors)
            {
                for (Type type = obj.GetType(); type != null; type = type.BaseType)
                {
                    FormatStateBehaviorBase behavior;
                    if (_behaviors.TryGetValue(type, out behavior))
                        return behavior;
                }
            }
            return null;
        }

        /// <summary>
        /// Attaches the behavior to <paramref name="element"/> once.
        /// </summary>
        internal void Attach(FrameworkElement element)
        {
            if ((bool)element.GetValue(IsAttachedProperty))
                return;
            element.SetValue(IsAttachedProperty, true);
            OnElementAttached(element);
        }

        /// <summary>
        /// The format state of <paramref name="obj"/>.
        /// </summary>
        public abstract FormatStateElementBase GetFormatState(DependencyObject obj);

        /// <summary>
        /// Gives <paramref name="format"/> back to <paramref name="obj"/>.
        /// </summary>
        public abstract void SetFormatState(DependencyObject obj, FormatStateElementBase format);

        /// <summary>
        /// Called once the format state was given back.
        /// </summary>
        public virtual void AfterSetFormatState(DependencyObject obj, FormatStateElementBase format)
        {
        }

        /// <summary>
        /// Called when the behavior is attached to an element.
        /// </summary>
        protected virtual void OnElementAttached(FrameworkElement frameworkElement)
        {
        }

        /// <summary>
        /// The type of element handled (derived types included).
        /// </summary>
        protected abstract Type InternalGetType();
    }
}
