/*
 * Exception raised when closing a service that has not been opened, carrying only a message.
 */
using System;
using System.ComponentModel;

namespace Lanlavik.ServiceModel.Configuration.Internal
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class ServiceNotOpenedException : Exception
    {
        public ServiceNotOpenedException(string message) : base(message)
        {
        }
    }
}
