using System;

namespace Lanlavik.ServiceModel
{
    /// <summary>
    /// Le fichier de configuration WCF de l'application est introuvable.
    /// </summary>
    [Serializable]
    public class WcfApplicationConfigFileNotFoundException : Exception
    {
        public WcfApplicationConfigFileNotFoundException(string message)
            : base(message)
        {
        }
    }
}
