namespace Lanlavik.Runtime.Remoting
{
    using System;

    /// <summary>
    /// Thrown when no service is registered for the contract <typeparamref name="TService"/>.
    /// </summary>
    [Serializable]
    public class RemotingContractNotExistException<TService> : Exception where TService : class, IRemotingServiceBase
    {
        public RemotingContractNotExistException()
            : base(String.Format("No remoting service is registered for the contract '{0}'.", typeof(TService).FullName))
        {
        }
    }
}
