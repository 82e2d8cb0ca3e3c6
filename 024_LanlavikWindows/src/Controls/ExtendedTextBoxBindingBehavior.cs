namespace Lanlavik.Windows.Controls
{
  using System;

  /// <summary>
  /// Comportement de l'élément de liaison <see cref="ExtendedTextBox" /> (celui des <see cref="System.Windows.Controls.TextBox" />).
  /// </summary>
  internal class ExtendedTextBoxBindingBehavior : TextBoxBindingBehavior
  {
    protected override Type InternalGetType()
    {
      return typeof(ExtendedTextBox);
    }
  }
}
