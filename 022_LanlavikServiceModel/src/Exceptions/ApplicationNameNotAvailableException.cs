using System;

namespace Lanlavik.ServiceModel
{
    /// <summary>
    /// Le nom d'application demandé n'est pas disponible dans la configuration.
    /// </summary>
    [Serializable]
    public class ApplicationNameNotAvailableException : Exception
    {
        public ApplicationNameNotAvailableException(string message)
            : base(message)
        {
        }
    }
}
