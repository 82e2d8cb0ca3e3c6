/*
 * Descriptor behind a view command. It exposes its CanExecuteTrigger, answers OnCanExecute, runs
 * OnExecute with the ViewCommand and parameter, and lists extended key gestures.
 */
using Lanlavik.Windows.Input;

namespace Lanlavik.Windows.Data.PropertyDescription
{
  internal interface IViewCommandProperty : Lanlavik.Data.PropertyDescription.IInputPropertyDescriptor
  {
    CanExecuteTrigger CanExecuteTrigger { get; }

    bool OnCanExecute(ViewCommand viewCommand, object parameter);

    void OnExecute(ViewCommand viewCommand, object parameter);

    IExtendedInputGesture[] ExtendedKeyGestures { get; }
  }
}
