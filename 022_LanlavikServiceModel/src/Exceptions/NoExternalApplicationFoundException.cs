using System;

namespace Lanlavik.ServiceModel
{
    /// <summary>
    /// Aucune application tierce n'est référencée pour l'application demandée.
    /// </summary>
    [Serializable]
    public class NoExternalApplicationFoundException : Exception
    {
        public NoExternalApplicationFoundException(string message)
            : base(message)
        {
        }
    }
}
