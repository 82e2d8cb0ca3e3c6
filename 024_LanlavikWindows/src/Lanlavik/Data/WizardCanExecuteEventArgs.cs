using System;

namespace Lanlavik.Data
{
    /// <summary>
    /// Asks the handlers whether a wizard command can execute; true unless a handler says otherwise.
    /// </summary>
    public class WizardCanExecuteEventArgs : EventArgs
    {
        public WizardCanExecuteEventArgs()
        {
            CanExecute = true;
        }

        public bool CanExecute { get; set; }
    }
}
