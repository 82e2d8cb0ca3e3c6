using System;
using System.Collections.Generic;

namespace Lanlavik.Windows.Controls.Internal
{
    /// <summary>
    /// The focus behaviors by the type of element they handle.
    /// </summary>
    public static class FocusManagerBehaviorFactory
    {
        private static readonly Dictionary<Type, FocusManagerBehavior> _behaviors = new Dictionary<Type, FocusManagerBehavior>();

        /// <summary>
        /// Registers <paramref name="behavior"/> for its element type; a later one for the same type replaces it.
        /// </summary>
        public static void RegisterControlBehavior(FocusManagerBehavior behavior)
        {
            if (behavior == null)
                throw new ArgumentNullException("behavior");
            lock (_behaviors)
            {
                _behaviors[behavior.ElementType] = behavior;
            }
        }

        /// <summary>
        /// The behavior registered for <paramref name="type"/> or, failing that, for its nearest base type; null when none.
        /// </summary>
        public static FocusManagerBehavior GetBehavior(Type type)
        {
            lock (_behaviors)
            {
                for (Type current = type; current != null; current = current.BaseType)
                {
                    FocusManagerBehavior behavior;
                    if (_behaviors.TryGetValue(current, out behavior))
                        return behavior;
                }
            }
            return null;
        }
    }
}
