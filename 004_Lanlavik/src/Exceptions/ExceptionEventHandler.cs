/*
 * Event delegate taking ExceptionEventArgs; the generic EventHandler rule is suppressed for it.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Exceptions
{
    [SuppressMessage("Microsoft.Design", "CA1003:UseGenericEventHandlerInstances")]
    public delegate void ExceptionEventHandler(Object sender, ExceptionEventArgs e);
}
