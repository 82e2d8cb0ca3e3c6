namespace Lanlavik.Windows.Controls
{
  using System;
  using System.Windows;

  /// <summary>
  /// Comportement de l'élément de liaison <see cref="ExtendedTreeViewItemHeaderControl" /> : ses valeurs sont le texte de l'en-tête et l'état de sa case à cocher.
  /// </summary>
  internal class ExtendedTreeViewItemHeaderControlBindingBehavior : ControlBindingBehavior
  {
    protected override Type InternalGetType()
    {
      return typeof(ExtendedTreeViewItemHeaderControl);
    }

    protected override DependencyProperty[] MainBindingProperties
    {
      get { return new[] { ExtendedTreeViewItemHeaderControl.HeaderProperty, ExtendedTreeViewItemHeaderControl.IsSelectedProperty }; }
    }
  }
}
