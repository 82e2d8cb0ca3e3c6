namespace Lanlavik.Windows.Controls
{
  using System;
  using System.Windows;

  /// <summary>
  /// Comportement de l'élément de liaison <see cref="ExtendedRichTextBox" /> : sa valeur est le texte RTF de <see cref="ExtendedRichTextBox.FormatedText" />.
  /// </summary>
  internal class ExtendedRichTextBoxBindingBehavior : ControlBindingBehavior
  {
    protected override Type InternalGetType()
    {
      return typeof(ExtendedRichTextBox);
    }

    protected override DependencyProperty[] MainBindingProperties
    {
      get { return new[] { ExtendedRichTextBox.FormatedTextProperty }; }
    }
  }
}
