using System;
using System.ServiceModel;

namespace Lanlavik.ServiceModel
{
    /// <summary>
    /// Exception non gérée remontée par un service (faute ApplicationFault), transmise aux gestionnaires de ServiceProvider.
    /// </summary>
    [Serializable]
    public class UnhandledServiceException : Exception
    {
        public UnhandledServiceException(string message, FaultException<ApplicationFault> fault)
            : base(message, fault)
        {
        }
    }
}
