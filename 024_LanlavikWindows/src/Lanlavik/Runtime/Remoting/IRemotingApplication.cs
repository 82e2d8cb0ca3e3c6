namespace Lanlavik.Runtime.Remoting
{
    /// <summary>
    /// An application hosted behind .NET Remoting: started and closed by its host.
    /// </summary>
    public interface IRemotingApplication
    {
        void Initialize();

        void Close();
    }
}
