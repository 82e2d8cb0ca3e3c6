/*
 * Event data that pairs a command with the UI module and the parameter it was raised for. All
 * three values are fixed at construction and read-only, and only code in the same assembly can
 * create it.
 */
using System.Windows.Input;
using Lanlavik.Windows.Data.Internal;
using System;

namespace Lanlavik.Windows.Data
{
    public class CommandEventArgs : EventArgs
    {
        private readonly IUIModule _module;
        private readonly ICommand _command;
        private readonly object _parameter;

        internal CommandEventArgs(ICommand command, IUIModule module, object parameter)
        {
            _command = command;
            _module = module;
            _parameter = parameter;
        }

        public IUIModule Module
        {
            get
            {
                return _module;
            }
        }

        public ICommand Command
        {
            get
            {
                return _command;
            }
        }

        public object Parameter
        {
            get
            {
                return _parameter;
            }
        }
    }
}
