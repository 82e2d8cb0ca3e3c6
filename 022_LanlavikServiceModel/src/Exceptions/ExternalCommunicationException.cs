using System;

namespace Lanlavik.ServiceModel
{
    /// <summary>
    /// Echec de communication avec une application tierce.
    /// </summary>
    [Serializable]
    public class ExternalCommunicationException : Exception
    {
        public ExternalCommunicationException(string message)
            : base(message)
        {
        }
    }
}
