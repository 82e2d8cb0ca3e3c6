namespace Lanlavik.Runtime.Remoting
{
    /// <summary>
    /// Marks a service that a remoting application hands out through <see cref="IRemotingServiceProvider"/>.
    /// </summary>
    public interface IRemotingServiceBase
    {
    }
}
