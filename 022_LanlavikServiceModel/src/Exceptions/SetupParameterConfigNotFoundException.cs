using System;

namespace Lanlavik.ServiceModel
{
    /// <summary>
    /// Le fichier de paramètres d'installation est introuvable.
    /// </summary>
    [Serializable]
    public class SetupParameterConfigNotFoundException : Exception
    {
        public SetupParameterConfigNotFoundException(string message)
            : base(message)
        {
        }
    }
}
