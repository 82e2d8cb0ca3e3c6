/*
 * Recognises EventHandler delegates whose target is the private HandlerSink nested in WPF's
 * CanExecuteChangedEventManager, and extracts the subscriber that sink wraps.
 * FindRealTargetFromHandlerSinkEventHandler reads the sink's Handler property through a cached
 * fast accessor, so it expects a delegate that IsHandlerSink has already accepted.
 */
using System;
using System.Reflection;
using System.Windows.Input;
using Lanlavik.Reflection;

namespace Lanlavik.Windows.Input
{
    internal class HandlerSinkHelper
    {
        private static IFastPropertyAccessor _fpHandlerSinkHandler;

        public static bool IsHandlerSink(EventHandler handler)
        {
            // handler must be an instance delegate: a static handler has a null Target, and this
            // line throws.
            return IsHandlerSink(handler.Target.GetType().FullName);
        }

        private static bool IsHandlerSink(string targetFullName)
        {
            // Matches on the runtime type's full name, where '+' is the reflection separator for a
            // nested type.
            return Object.Equals(targetFullName, HsClassName);
        }

        public static IFastPropertyAccessor HandlerSinkHandlerAccessor
        {
            get
            {
                if (_fpHandlerSinkHandler == null)
                {
                    PropertyInfo pHandler = typeof(CanExecuteChangedEventManager).GetNestedType("HandlerSink", BindingFlags.NonPublic).GetProperty("Handler", BindingFlags.Instance | BindingFlags.Public);
                    _fpHandlerSinkHandler = PropertyAccessorHelper.GetFastAccessor(pHandler);
                }
                return _fpHandlerSinkHandler;
            }
        }

        public static object FindRealTargetFromHandlerSinkEventHandler(EventHandler handler)
        {
            object realTarget = null;
            // If Handler is not an EventHandler<EventArgs>, the cast yields null and the method
            // returns null.
            var inner = HandlerSinkHandlerAccessor.GetValue(handler.Target) as EventHandler<EventArgs>;
            if (inner != null)
            {
                realTarget = inner.Target;
            }
            return realTarget;
        }

        // Nom de la classe
        private static string HsClassName = "System.Windows.Input.CanExecuteChangedEventManager+HandlerSink";
    }
}
