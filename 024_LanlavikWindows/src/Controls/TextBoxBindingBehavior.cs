/*
 * Lets a TextBox bound through this behavior change its text only if EditOnBindingExpression
 * accepts the edit. Typed text, the Delete and Back keys, and the Cut, Paste, Undo and Redo
 * commands are each caught in their preview stage and cancelled when it does not. Read-only boxes
 * are never checked. OnAttach hooks the three handlers, and OnDetach removes them.
 */
namespace Lanlavik.Windows.Controls
{
  using System;
  using System.Windows;
  using System.Windows.Controls;
  using System.Windows.Input;

  /// <summary>
  /// Comportement de l'élément de liaison <see cref="TextBox" /> : la saisie n'est acceptée que si la source passe en édition.
  /// </summary>
  internal class TextBoxBindingBehavior : ControlBindingBehavior
  {
    protected override Type InternalGetType()
    {
      // This is the control type the behavior handles.
      return typeof(TextBox);
    }

    protected override void OnAttach(FrameworkElement frameworkElement)
    {
      base.OnAttach(frameworkElement);
      var textBox = (TextBox)frameworkElement;
      textBox.PreviewTextInput += this.TextBox_PreviewTextInput;
      textBox.PreviewKeyDown += this.TextBox_PreviewKeyDown;
      // Passing true means the check still runs when an earlier handler has already marked the
      // command event handled.
      textBox.AddHandler(CommandManager.PreviewExecutedEvent, new RoutedEventHandler(this.TextBox_CommandPreviewExecuted), true);
    }

    protected override void OnDetach(FrameworkElement frameworkElement)
    {
      base.OnDetach(frameworkElement);
      var textBox = (TextBox)frameworkElement;
      textBox.PreviewTextInput -= this.TextBox_PreviewTextInput;
      textBox.PreviewKeyDown -= this.TextBox_PreviewKeyDown;
      // RemoveHandler matches a delegate by its target and method, so a new delegate removes the
      // one added in OnAttach.
      textBox.RemoveHandler(CommandManager.PreviewExecutedEvent, new RoutedEventHandler(this.TextBox_CommandPreviewExecuted));
    }

    private void TextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
    {
      var textBox = (TextBox)sender;
      // Marking the input handled cancels the typed character. A read-only box rejects input
      // anyway, so no edit is begun for it.
      if (!textBox.IsReadOnly && !this.EditOnBindingExpression(textBox))
      {
        e.Handled = true;
      }
    }

    private void TextBox_PreviewKeyDown(object sender, KeyEventArgs e)
    {
      // Only the keys that change the text without text input need the edit check here.
      if (e.Key != Key.Delete && e.Key != Key.Back)
      {
        return;
      }
      var textBox = (TextBox)sender;
      if (!textBox.IsReadOnly && !this.EditOnBindingExpression(textBox))
      {
        e.Handled = true;
      }
    }

    private void TextBox_CommandPreviewExecuted(object sender, RoutedEventArgs e)
    {
      // The cast holds because this handler is added only for PreviewExecutedEvent.
      var executedRoutedEventArgs = (ExecutedRoutedEventArgs)e;
      // The command's source is checked rather than the sender. When the source is not a TextBox,
      // nothing is blocked.
      var textBox = executedRoutedEventArgs.Source as TextBox;
      if (textBox != null && !textBox.IsReadOnly)
      {
        // Only the commands that change the text are checked, so Copy and other commands pass
        // through.
        if (executedRoutedEventArgs.Command == ApplicationCommands.Cut
            || executedRoutedEventArgs.Command == ApplicationCommands.Paste
            || executedRoutedEventArgs.Command == ApplicationCommands.Undo
            || executedRoutedEventArgs.Command == ApplicationCommands.Redo)
        {
          if (!this.EditOnBindingExpression(textBox))
          {
            e.Handled = true;
          }
        }
      }
    }
  }
}
