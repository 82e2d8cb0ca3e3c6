/*
 * Exposes a cancelable Closing event and a Closed event to listeners.
 */
using System;
using System.ComponentModel;

namespace Lanlavik.Data
{
    public interface IWizardControlHost
    {
        event CancelEventHandler Closing;

        event EventHandler Closed;
    }
}
