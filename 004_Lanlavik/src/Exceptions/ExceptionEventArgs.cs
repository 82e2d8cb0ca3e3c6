using System;

namespace Lanlavik.Exceptions
{
    /// <summary>
    /// Represent EventArgs sent with an exception to an <see cref="ExceptionEventHandler"/>
    /// </summary>
    public class ExceptionEventArgs : EventArgs
    {
        public ExceptionEventArgs(Exception exception)
        {
            Exception = exception;
        }

        /// <summary>
        /// Gets the exception raised
        /// </summary>
        public Exception Exception { get; private set; }
    }
}
