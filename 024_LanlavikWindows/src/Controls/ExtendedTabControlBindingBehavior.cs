namespace Lanlavik.Windows.Controls
{
  using System;

  /// <summary>
  /// Comportement de l'élément de liaison <see cref="ExtendedTabControl" /> (celui des <see cref="System.Windows.Controls.Primitives.Selector" />).
  /// </summary>
  internal class ExtendedTabControlBindingBehavior : SelectorBindingBehavior
  {
    protected override Type InternalGetType()
    {
      return typeof(ExtendedTabControl);
    }
  }
}
