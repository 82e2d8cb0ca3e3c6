using System;

namespace Lanlavik.ServiceModel
{
    /// <summary>
    /// Le contrat demandé n'a pas d'endpoint ou d'assembly de contrat.
    /// </summary>
    [Serializable]
    public class ContractNotExistException : Exception
    {
        public ContractNotExistException(string message)
            : base(message)
        {
        }
    }
}
