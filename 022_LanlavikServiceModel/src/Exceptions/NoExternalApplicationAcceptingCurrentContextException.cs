using System;

namespace Lanlavik.ServiceModel
{
    /// <summary>
    /// Aucune application tierce n'accepte le contexte courant.
    /// </summary>
    [Serializable]
    public class NoExternalApplicationAcceptingCurrentContextException : Exception
    {
        public NoExternalApplicationAcceptingCurrentContextException(string message)
            : base(message)
        {
        }
    }
}
