/*
 * Active flag with a get and set, plus an event for its changes.
 */
using System;

namespace Lanlavik.ComponentModel
{
    public interface IActiveAware
    {
        bool IsActive { get; set; }

        event EventHandler IsActiveChanged;
    }
}
