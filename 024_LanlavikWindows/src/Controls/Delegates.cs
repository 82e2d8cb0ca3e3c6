/*
 * Declares the event handler delegates the controls raise, each taking the sender and a matching
 * event-arguments type. The SettingsFormClosed and VisibilityChanged handlers are internal to the
 * assembly, and the others are public.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Input;

namespace Lanlavik.Windows.Controls
{
    public delegate void IncrementRoutedEventHandler(object sender, IncrementRoutedEventArgs e);

    public delegate void ListViewItemSelectionChangingEventHandler(object sender, ListViewItemSelectionChangingEventArgs e);

    public delegate void PreviewSpinButtonClickEventHandler(object sender, PreviewSpinButtonClickEventArgs e);

    public delegate void SelectionChangingEventHandler(object sender, SelectionChangingEventArgs e);

    internal delegate void SettingsFormClosedEventHandler(object sender, SettingsFormClosedEventArgs e);

    /// <summary>
    /// Uses the full name so the root Lanlavik type is chosen whatever the imports.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1003:UseGenericEventHandlerInstances")]
    public delegate void ValueChangedEventHandler(object sender, Lanlavik.ValueChangedEventArgs e);

    /// <summary>
    /// Handlers receive mouse-button event data from System.Windows.Input, so whoever raises this
    /// event must supply a MouseButtonEventArgs.
    /// </summary>
    internal delegate void VisibilityChangedEventHandler(object sender, MouseButtonEventArgs e);
}
