using System;

namespace Lanlavik.ServiceModel
{
    /// <summary>
    /// L'adresse spécifique demandée n'est pas disponible.
    /// </summary>
    [Serializable]
    public class SpecificAddressNotAvailableException : Exception
    {
        public SpecificAddressNotAvailableException(string message)
            : base(message)
        {
        }
    }
}
