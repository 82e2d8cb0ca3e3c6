using System;

namespace Lanlavik.ServiceModel
{
    /// <summary>
    /// Un contrat est implémenté par plusieurs classes de service.
    /// </summary>
    [Serializable]
    public class ImplementationAlreadyExistException : Exception
    {
        public ImplementationAlreadyExistException(string message)
            : base(message)
        {
        }
    }
}
