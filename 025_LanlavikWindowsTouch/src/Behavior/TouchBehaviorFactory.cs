using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace Lanlavik.Windows.Touch.Behavior
{
    /// <summary>
    /// The touch behaviors by the type of element they handle: those of this library (every concrete
    /// <see cref="TouchBehavior"/> of it) and those registered with <see cref="TouchBehavior.RegisterBehavior"/>.
    /// </summary>
    public static class TouchBehaviorFactory
    {
        private static readonly Dictionary<Type, TouchBehavior> _behaviors = new Dictionary<Type, TouchBehavior>();

        static TouchBehaviorFactory()
        {
            foreach (Type type in typeof(TouchBehavior).Assembly.GetTypes()
                .Where(t => typeof(TouchBehavior).IsAssignableFrom(t) && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null))
            {
                RegisterControlBehavior((TouchBehavior)Activator.CreateInstance(type));
            }
        }

        /// <summary>
        /// Registers <paramref name="behavior"/> for its element type; a later one for the same type replaces it.
        /// </summary>
        public static void RegisterControlBehavior(TouchBehavior behavior)
        {
            if (behavior == null)
                throw new ArgumentNullException("behavior");
            lock (_behaviors)
            {
                _behaviors[behavior.TargetType] = behavior;
            }
        }

        /// <summary>
        /// The behavior for <paramref name="type"/> or, failing that, for its nearest base type; null when none.
        /// </summary>
        public static TouchBehavior GetBehavior(Type type)
        {
            lock (_behaviors)
            {
                for (Type current = type; current != null; current = current.BaseType)
                {
                    TouchBehavior behavior;
                    if (_behaviors.TryGetValue(current, out behavior))
                        return behavior;
                }
            }
            return null;
        }

        /// <summary>
        /// Attaches to <paramref name="element"/> the behavior of its type, if there is one and none is set yet.
        /// </summary>
        public static void AttachBehavior(FrameworkElement element)
        {
            if (element == null || TouchBehavior.GetTouchBehavior(element) != null)
                return;
            TouchBehavior behavior = GetBehavior(element.GetType());
            if (behavior != null)
                TouchBehavior.SetTouchBehavior(element, behavior);
        }
    }
}
