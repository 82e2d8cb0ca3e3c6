namespace Lanlavik.Runtime.Remoting
{
    /// <summary>
    /// Receives the context of the remote call being served.
    /// </summary>
    public interface IOperationContextClient
    {
        void SetRemotingContext(IRemotingContext value);
    }
}
