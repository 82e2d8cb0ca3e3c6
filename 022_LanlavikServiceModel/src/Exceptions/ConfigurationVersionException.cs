using System;

namespace Lanlavik.ServiceModel
{
    /// <summary>
    /// La version de la configuration ne correspond pas à celle attendue.
    /// </summary>
    [Serializable]
    public class ConfigurationVersionException : Exception
    {
        public ConfigurationVersionException(string message)
            : base(message)
        {
        }
    }
}
