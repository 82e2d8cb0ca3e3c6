using System;

namespace Lanlavik.ServiceModel
{
    /// <summary>
    /// Un contrat est déclaré dans plusieurs assemblies.
    /// </summary>
    [Serializable]
    public class ContractAlreadyExistException : Exception
    {
        public ContractAlreadyExistException(string message)
            : base(message)
        {
        }
    }
}
