using System;

namespace Lanlavik.ServiceModel
{
    /// <summary>
    /// Le recours à l'annuaire d'applications n'est pas permis pour ce contrat.
    /// </summary>
    [Serializable]
    public class RequestAppDirectoryNotAvailableException : Exception
    {
        public RequestAppDirectoryNotAvailableException(string message)
            : base(message)
        {
        }
    }
}
