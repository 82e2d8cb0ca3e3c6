/*
 * Declares two public event handler delegates with typed argument classes, suppressing the
 * analysis rule that prefers generic EventHandler<T> instances.
 */
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Windows
{
    [SuppressMessage("Microsoft.Design", "CA1003:UseGenericEventHandlerInstances")]
    public delegate void AfterTabFocusChangingEventHandler(object sender, FocusChangingEventArgs e);

    [SuppressMessage("Microsoft.Design", "CA1003:UseGenericEventHandlerInstances")]
    public delegate void IsIntranetConnectedEventHandler(object sender, IsIntranetConnectedEventArgs e);
}
