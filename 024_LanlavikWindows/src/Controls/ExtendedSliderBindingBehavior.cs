/*
 * Hooks the preview mouse and key input and the ValueChanged event of an ExtendedSlider. Input is
 * marked handled, and so dropped, whenever EditOnBindingExpression returns false. Each value
 * change is pushed through the slider's binding expressions. The handlers are added in OnAttach
 * and removed in OnDetach, after the base calls.
 */
namespace Lanlavik.Windows.Controls
{
  using System;
  using System.Windows;
  using System.Windows.Controls.Primitives;
  using System.Windows.Data;
  using System.Windows.Input;

  /// <summary>
  /// Comportement de l'élément de liaison <see cref="ExtendedSlider" /> : le curseur ne bouge que si la source passe
  /// en édition, et chaque nouvelle valeur est écrite aussitôt dans la source.
  /// </summary>
  internal class ExtendedSliderBindingBehavior : ControlBindingBehavior
  {
    protected override Type InternalGetType()
    {
      return typeof(ExtendedSlider);
    }

    protected override DependencyProperty[] MainBindingProperties
    {
      // Value is the only property whose binding this behavior drives.
      get { return new[] { RangeBase.ValueProperty }; }
    }

    protected override void OnAttach(FrameworkElement frameworkElement)
    {
      base.OnAttach(frameworkElement);
      var slider = (ExtendedSlider)frameworkElement;
      slider.PreviewMouseDown += this.Slider_PreviewMouseDown;
      slider.PreviewKeyDown += this.Slider_PreviewKeyDown;
      slider.ValueChanged += this.Slider_ValueChanged;
    }

    protected override void OnDetach(FrameworkElement frameworkElement)
    {
      base.OnDetach(frameworkElement);
      var slider = (ExtendedSlider)frameworkElement;
      slider.PreviewMouseDown -= this.Slider_PreviewMouseDown;
      slider.PreviewKeyDown -= this.Slider_PreviewKeyDown;
      // Removing the same three handlers stops a detached behavior from reacting to the slider or
      // keeping it referenced.
      slider.ValueChanged -= this.Slider_ValueChanged;
    }

    private void Slider_PreviewMouseDown(object sender, MouseButtonEventArgs e)
    {
      if (!this.EditOnBindingExpression(sender as DependencyObject))
      {
        e.Handled = true;
      }
    }

    private void Slider_PreviewKeyDown(object sender, KeyEventArgs e)
    {
      // System keystrokes and Tab pass through untouched, so menus and focus navigation still work
      // without entering edit.
      if (KeyHelper.IsSystemKeyStroke(e) || e.Key == Key.Tab)
      {
        return;
      }
      if (!this.EditOnBindingExpression(sender as DependencyObject))
      {
        e.Handled = true;
      }
    }

    private void Slider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
    {
      var slider = (ExtendedSlider)sender;
      BindingExpression[] bindingExpressions = this.GetInternalBindingExpressions(slider);
      // Null when the slider has no binding to write to; nothing is updated then.
      if (bindingExpressions != null)
      {
        this.UpdateSourceOfBindingExpression(bindingExpressions, slider);
      }
    }
  }
}
