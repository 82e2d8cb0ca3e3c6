/*
 * Event data carrying one boolean Value that handlers can read and set.
 */
using System;
using Lanlavik.ComponentModel;

namespace Lanlavik.Windows.Data.Internal
{
    internal class CriticalStateEventArgs : EventArgs
    {
        public bool Value { get; set; }
    } 

}
