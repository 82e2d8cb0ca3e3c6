using System;

namespace Lanlavik.ServiceModel
{
    /// <summary>
    /// Aucune implémentation n'est disponible pour le service demandé.
    /// </summary>
    [Serializable]
    public class ImplementationNotExistException : Exception
    {
        public ImplementationNotExistException(string message)
            : base(message)
        {
        }
    }
}
