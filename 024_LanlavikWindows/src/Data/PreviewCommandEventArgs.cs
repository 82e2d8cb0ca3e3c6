/*
 * Command event data that adds a writable CanExecute flag defaulting to true, unlike
 * CanExecuteEventArgs, whose flag defaults to false.
 */
using Lanlavik.Windows.Data.Internal;
using System.Windows.Input;

namespace Lanlavik.Windows.Data
{
    public class PreviewCommandEventArgs : CommandEventArgs
    {
        private bool _canExecute = true;

        internal PreviewCommandEventArgs(ICommand command, IUIModule module, object parameter) : base(command, module, parameter)
        {
        }

        public bool CanExecute
        {
            get
            {
                return _canExecute;
            }
            set
            {
                _canExecute = value;
            }
        }
    }
}
