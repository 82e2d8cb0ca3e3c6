/*
 * Event data holding one command-binding collection, created with the args, which handlers fill;
 * the collection itself cannot be replaced.
 */
using System;
using System.Windows.Input;

namespace Lanlavik.Windows.Data
{
    public class GetCommandBindingsEventArgs : EventArgs
    {
        private readonly CommandBindingCollection _commandBindings = new CommandBindingCollection();

        public CommandBindingCollection CommandBindings
        {
            get
            {
                return _commandBindings;
            }
        }
    }
}
