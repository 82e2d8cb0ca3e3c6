using System;

namespace Lanlavik.ServiceModel
{
    /// <summary>
    /// La configuration WCF déployée est incohérente.
    /// </summary>
    [Serializable]
    public class ConfigurationConsistencyException : Exception
    {
        public ConfigurationConsistencyException(string message)
            : base(message)
        {
        }
    }
}
