using System;

namespace Lanlavik.ServiceModel
{
    /// <summary>
    /// Une clé de configuration obligatoire est absente ou vide.
    /// </summary>
    [Serializable]
    public class AppConfigKeyNotExistException : Exception
    {
        public AppConfigKeyNotExistException(string message)
            : base(message)
        {
        }
    }
}
