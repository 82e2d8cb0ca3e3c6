namespace Lanlavik.Runtime.Remoting
{
    /// <summary>
    /// Hands out the services registered by contract (the service interface's full name).
    /// </summary>
    public interface IRemotingServiceProvider
    {
        TService GetService<TService>() where TService : class, IRemotingServiceBase;
    }
}
