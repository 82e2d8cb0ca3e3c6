using System;

namespace Lanlavik.ServiceModel
{
    /// <summary>
    /// Le ServiceProvider n'est pas initialisé dans le bon ordre.
    /// </summary>
    [Serializable]
    public class InitializeServiceProviderException : Exception
    {
        public InitializeServiceProviderException(string message)
            : base(message)
        {
        }
    }
}
