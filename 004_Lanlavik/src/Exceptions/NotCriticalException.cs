using System;

namespace Lanlavik.Exceptions
{
    /// <summary>
    /// An error a screen reports and survives: the operation that raised it is dropped, the application goes on.
    /// </summary>
    public class NotCriticalException : Exception
    {
    }
}
