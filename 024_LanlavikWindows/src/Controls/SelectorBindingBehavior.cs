namespace Lanlavik.Windows.Controls
{
  using System;
  using System.Windows;
  using System.Windows.Controls;
  using System.Windows.Controls.Primitives;
  using System.Windows.Data;
  using System.Windows.Input;
  using Lanlavik.Windows.Data;

  /// <summary>
  /// Comportement de l'élément de liaison <see cref="Selector" /> : une sélection n'est acceptée que si la source passe
  /// en édition, puis elle est écrite aussitôt dans la source.
  /// </summary>
  internal class SelectorBindingBehavior : ControlBindingBehavior
  {
    protected override Type InternalGetType()
    {
      return typeof(Selector);
    }

    protected override DependencyProperty[] MainBindingProperties
    {
      get { return new[] { Selector.SelectedItemProperty, Selector.SelectedValueProperty, Selector.SelectedIndexProperty }; }
    }

    protected override void OnAttach(FrameworkElement frameworkElement)
    {
      base.OnAttach(frameworkElement);
      var selector = (Selector)frameworkElement;
      selector.PreviewMouseDown += this.Selector_PreviewMouseDown;
      selector.PreviewKeyDown += this.Selector_PreviewKeyDown;
      selector.SelectionChanged += this.Selector_SelectionChanged;
    }

    protected override void OnDetach(FrameworkElement frameworkElement)
    {
      base.OnDetach(frameworkElement);
      var selector = (Selector)frameworkElement;
      selector.PreviewMouseDown -= this.Selector_PreviewMouseDown;
      selector.PreviewKeyDown -= this.Selector_PreviewKeyDown;
      selector.SelectionChanged -= this.Selector_SelectionChanged;
    }

    private void Selector_PreviewMouseDown(object sender, MouseButtonEventArgs e)
    {
      FrameworkElement focused = BindingHelper.GetFocusComponent();
      // A click first commits the element that has the focus; if that fails, or edit mode cannot start, it is swallowed.
      if (!Equals(focused, sender) && !BindingHelper.UpdateSourceFromFocusedElement() || !this.EditOnBindingExpression(sender as DependencyObject))
      {
        e.Handled = true;
      }
    }

    private void Selector_PreviewKeyDown(object sender, KeyEventArgs e)
    {
      if (KeyHelper.IsSystemKeyStroke(e) || e.Key == Key.Tab)
      {
        return;
      }
      if (!this.EditOnBindingExpression(sender as DependencyObject))
      {
        e.Handled = true;
      }
    }

    private void Selector_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      // Selection changes of nested selectors bubble here too; only the selector's own change is written.
      if (!ReferenceEquals(e.OriginalSource, sender))
      {
        return;
      }
      var selector = (Selector)sender;
      BindingExpression[] bindingExpressions = this.GetInternalBindingExpressions(selector);
      if (bindingExpressions != null)
      {
        this.UpdateSourceOfBindingExpression(bindingExpressions, selector);
      }
    }
  }
}
