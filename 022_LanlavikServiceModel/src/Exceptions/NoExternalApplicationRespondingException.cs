using System;

namespace Lanlavik.ServiceModel
{
    /// <summary>
    /// Aucune application tierce ne répond.
    /// </summary>
    [Serializable]
    public class NoExternalApplicationRespondingException : Exception
    {
        public NoExternalApplicationRespondingException(string message)
            : base(message)
        {
        }
    }
}
