/*
 * Attaches to a ToggleButton through the ControlBindingBehavior base, whose IsChecked binding is
 * the one it manages. Mouse and key preview handlers cancel input when an edit cannot begin, and
 * each Checked or Unchecked change pushes the binding's value to its source.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using Lanlavik.Windows.Data;
using Microsoft.Windows.Controls;

namespace Lanlavik.Windows.Controls {
/// <summary>
/// ToggleButton behavior
/// </summary>
class ToggleButtonBehavior : ControlBindingBehavior {

protected override DependencyProperty[] MainBindingProperties {
get { return new[] { ToggleButton.IsCheckedProperty}; }
}

protected override Type InternalGetType() {
return typeof(ToggleButton);
}

protected override void OnAttach(FrameworkElement frameworkElement) {
base.OnAttach(frameworkElement);
ToggleButton toggle = (ToggleButton)frameworkElement;

// The same handler serves both mouse events, so a left-button release is checked exactly like a
// press.
toggle.PreviewMouseLeftButtonUp += toggleButton_PreviewMouseDown;
toggle.PreviewMouseDown += toggleButton_PreviewMouseDown;
toggle.PreviewKeyDown += toggleButton_PreviewKeyDown;

toggle.Checked += toggleButton_Checked;
toggle.Unchecked += toggleButton_Unchecked;
}

protected override void OnDetach(FrameworkElement frameworkElement) {
base.OnDetach(frameworkElement);
ToggleButton toggle = (ToggleButton)frameworkElement;

// Removes exactly the handlers OnAttach added, so a detached button no longer calls into this
// behavior.
toggle.PreviewMouseLeftButtonUp -= toggleButton_PreviewMouseDown;
toggle.PreviewMouseDown -= toggleButton_PreviewMouseDown;
toggle.PreviewKeyDown -= toggleButton_PreviewKeyDown;

toggle.Checked -= toggleButton_Checked;
toggle.Unchecked -= toggleButton_Unchecked;
}

private void ToggleButton_ChangeValue(ToggleButton toggleButton) {
// A read-only DataGridCell parent blocks the source update; the button's own state is left as it
// is.
Microsoft.Windows.Controls.DataGridCell dataGridCell = toggleButton.Parent as Microsoft.Windows.Controls.DataGridCell;
if (dataGridCell != null && ExtendedDataGridHelper.GetIsCellReadOnly(dataGridCell))
return;
BindingExpression[] bindingExpressions = GetInternalBindingExpressions(toggleButton);
if (bindingExpressions != null)
UpdateSourceOfBindingExpression(bindingExpressions, toggleButton);
}

private void toggleButton_PreviewKeyDown(object sender, KeyEventArgs e) {
// System keystrokes and Tab always pass through, so focus can still move.
if (KeyHelper.IsSystemKeyStroke(e)
|| e.Key == Key.Tab)
return;
if (!EditOnBindingExpression(sender as DependencyObject))
e.Handled = true;
}

private void toggleButton_PreviewMouseDown(object sender, MouseButtonEventArgs e) {
FrameworkElement f = BindingHelper.GetFocusComponent();
// && binds tighter than ||: the click is cancelled if another element has focus and pushing its
// value fails, or if the edit is refused.
if (!Equals(f, sender) && !BindingHelper.UpdateSourceFromFocusedElement() || !EditOnBindingExpression(sender as DependencyObject))
e.Handled = true;
}

private void toggleButton_Checked(object sender, RoutedEventArgs e) {
ToggleButton_ChangeValue((ToggleButton)sender);
}

private void toggleButton_Unchecked(object sender, RoutedEventArgs e) {
ToggleButton_ChangeValue((ToggleButton)sender);
}
}
}
