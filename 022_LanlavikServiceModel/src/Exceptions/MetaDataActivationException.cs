using System;

namespace Lanlavik.ServiceModel
{
    /// <summary>
    /// L'activation des métadonnées d'un service a échoué.
    /// </summary>
    [Serializable]
    public class MetaDataActivationException : Exception
    {
        public MetaDataActivationException(string message)
            : base(message)
        {
        }
    }
}
