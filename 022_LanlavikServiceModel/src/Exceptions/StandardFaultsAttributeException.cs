using System;

namespace Lanlavik.ServiceModel
{
    /// <summary>
    /// Un contrat de service applicatif ne porte pas l'attribut StandardFaults.
    /// </summary>
    [Serializable]
    public class StandardFaultsAttributeException : Exception
    {
        public StandardFaultsAttributeException(string message)
            : base(message)
        {
        }
    }
}
