/*
 * Event data carrying a writable CanExecute flag that handlers set; it starts false until set.
 */
using System;

namespace Lanlavik.Windows.Data
{
    public class CanExecuteEventArgs : EventArgs
    {
        private bool _canExecute;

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
