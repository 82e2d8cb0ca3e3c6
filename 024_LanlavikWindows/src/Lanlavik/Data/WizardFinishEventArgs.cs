using System;

namespace Lanlavik.Data
{
    /// <summary>
    /// Raised on Finish or Cancel; the wizard stops only when a handler sets <see cref="Success"/>.
    /// </summary>
    public class WizardFinishEventArgs : EventArgs
    {
        public bool Success { get; set; }
    }
}
