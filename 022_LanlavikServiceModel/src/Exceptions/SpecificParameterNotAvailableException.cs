using System;

namespace Lanlavik.ServiceModel
{
    /// <summary>
    /// Le paramètre spécifique demandé n'est pas disponible.
    /// </summary>
    [Serializable]
    public class SpecificParameterNotAvailableException : Exception
    {
        public SpecificParameterNotAvailableException(string message)
            : base(message)
        {
        }
    }
}
