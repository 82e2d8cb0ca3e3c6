namespace Lanlavik.Exceptions
{
    using System;
    using System.Runtime.InteropServices;
    using System.Threading;

    /// <summary>
    /// Tells the exceptions after which the process cannot go on (no memory, broken stack or memory, aborted thread)
    /// from the ones a screen can report and survive.
    /// </summary>
    public class ExceptionQualifier
    {
        /// <summary>
        /// True when <paramref name="exception"/>, or an exception it wraps, is critical.
        /// </summary>
        public bool IsCriticalException(Exception exception)
        {
            for (Exception current = exception; current != null; current = current.InnerException)
            {
                if (current is OutOfMemoryException
                    || current is StackOverflowException
                    || current is AccessViolationException
                    || current is ThreadAbortException
                    || current is SEHException)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
