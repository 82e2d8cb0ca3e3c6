/*
 * Process-wide registry of provider owners held only by weak references, so registering a context
 * never keeps it alive.
 */
using System;
using System.Collections.Generic;

namespace Lanlavik.ComponentModel.Internal
{
    public static class ObjectContextHelper
    {
        private static List<WeakReference> _contexts = new List<WeakReference>();

        public static IEnumerable<IObjectProviderOwner> AllContexts
        {
            get
            {
                List<IObjectProviderOwner> liveContexts = new List<IObjectProviderOwner>();

                // Walking backwards lets RemoveAt drop dead entries without skipping any. With A,
                // B and C registered and B collected, the result is C then A, and the list keeps A
                // and C.
                for (int i = _contexts.Count - 1; i >= 0; i--)
                {
                    Object target = _contexts[i].Target;
                    if (target == null)
                    {
                        _contexts.RemoveAt(i);
                    }
                    else
                    {
                        liveContexts.Add(target as IObjectProviderOwner);
                    }
                }
                return liveContexts;
            }
        }

        internal static void Register(IObjectProviderOwner context)
        {
            _contexts.Add(new WeakReference(context));
        }
    }
}
