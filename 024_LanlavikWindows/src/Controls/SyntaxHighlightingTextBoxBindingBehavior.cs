namespace Lanlavik.Windows.Controls
{
  using System;
  using System.Windows.Input;
  using System.Windows;

  /// <summary>
  /// Comportement de l'élément de liaison <see cref="System.Windows.Controls.TextBox" />.
  /// </summary>
  internal class SyntaxHighlightingTextBoxBindingBehavior : ControlBindingBehavior
  {
    /// <summary>
    /// Retourne le Type exact pour lequel on gère le comportement.
    /// </summary>
    /// <returns>Le <see cref="Type"/> voulu par le comportement.</returns>
    protected override Type InternalGetType()
    {
      return typeof(SyntaxHighlightingTextBox);
    }

    /// <summary>
    /// Définit les propriétés de dépendance nécessaires au binding sur ce control.
    /// </summary>
    protected override DependencyProperty[] MainBindingProperties
    {
      get
      {
        return new DependencyProperty[] { SyntaxHighlightingTextBox.TextProperty };
      }
    }

    /// <summary>
    /// Méthode appelée lorsque le comportement est attaché à un objet.
    /// </summary>
    /// <param name="frameworkElement">The framework element.</param>
    protected override void OnAttach(FrameworkElement frameworkElement)
    {
      base.OnAttach(frameworkElement);
      var textBox = ((SyntaxHighlightingTextBox)frameworkElement);
      textBox.PreviewKeyDown += syntaxHighlightingTextBox_PreviewKeyDown;
      // Passing true also receives commands that the editor has already marked handled, so Cut,
      // Paste, Undo and Redo are still checked.
      textBox.AddHandler(CommandManager.PreviewExecutedEvent, new RoutedEventHandler(this.SyntaxHighlightingTextBox_CommandPreviewExecuted), true);
    }

    /// <summary>
    /// Méthode appelée lorsque le comportement n'est plus attaché à un objet.
    /// </summary>
    /// <param name="frameworkElement">The framework element.</param>
    protected override void OnDetach(FrameworkElement frameworkElement)
    {
      base.OnDetach(frameworkElement);
      var textBox = ((SyntaxHighlightingTextBox)frameworkElement);
      textBox.PreviewKeyDown -= syntaxHighlightingTextBox_PreviewKeyDown;
      // The removed handler is a new delegate built from the same instance method, so it matches
      // the one added in OnAttach.
      textBox.RemoveHandler(CommandManager.PreviewExecutedEvent, new RoutedEventHandler(this.SyntaxHighlightingTextBox_CommandPreviewExecuted));
    }

    private void syntaxHighlightingTextBox_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
    {
      // System keystrokes pass through without starting an edit.
      if (KeyHelper.IsSystemKeyStroke(e))
      {
        return;
      }

      var frameworkElement = (SyntaxHighlightingTextBox)sender;
      // Keys are blocked only when the box can be edited and the binding refuses to enter edit
      // mode.
      if (!frameworkElement.IsReadOnly && !this.EditOnBindingExpression(frameworkElement))
      {
        e.Handled = true;
      }
    }

    /// <summary>
    /// Méthode appelée par l'événement PreviewKeyDown sur la touche Tab.
    /// </summary>
    /// <param name="frameworkElement">Le control <see cref="FrameworkElement" /> déclencheur de l'événement.</param>
    /// <param name="e">Paramètres de l'événement.</param>
    protected internal override void OnPreviewTabKeyDown(FrameworkElement frameworkElement, KeyEventArgs e)
    {
    }

    private void SyntaxHighlightingTextBox_CommandPreviewExecuted(object sender, RoutedEventArgs e)
    {
      var executedRoutedEventArgs = e as System.Windows.Input.ExecutedRoutedEventArgs;
      var syntaxHighlightingTextBox = executedRoutedEventArgs.Source as SyntaxHighlightingTextBox;
      // The null checks come after Source has been read; a non-ExecutedRoutedEventArgs argument
      // throws before reaching them.
      if (syntaxHighlightingTextBox != null && executedRoutedEventArgs != null)
      {
        // Only commands that change the text need the binding to accept an edit first.
        if (executedRoutedEventArgs.Command == ApplicationCommands.Cut
            || executedRoutedEventArgs.Command == ApplicationCommands.Paste
            || executedRoutedEventArgs.Command == ApplicationCommands.Undo
            || executedRoutedEventArgs.Command == ApplicationCommands.Redo)
        {
          if (!this.EditOnBindingExpression(syntaxHighlightingTextBox))
          {
            e.Handled = true;
          }
        }
      }
    }
  }
}
