/*
 * Event data carrying one untyped parameter, which handlers can read and also replace through
 * Param.
 */
using System;

namespace Lanlavik.Windows
{
    public class ParamChangeEventArgs : EventArgs
    {
        private object _param;
        public ParamChangeEventArgs(object param)
        {
            _param = param;
        }

        public object Param
        {
            get { return _param; }
            // Any object or null is accepted; nothing checks its type.
            set { _param = value; }
        }
    }
}
