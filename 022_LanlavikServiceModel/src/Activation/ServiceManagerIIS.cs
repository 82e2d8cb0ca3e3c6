namespace Lanlavik.ServiceModel.Activation
{
    /// <summary>
    /// Gestionnaire de services sous IIS : IIS active chaque service à la réception d'un message,
    /// il n'y a donc rien à ouvrir ni à fermer.
    /// </summary>
    public class ServiceManagerIIS : ServiceBase, IServiceManager
    {
        public void OpenService(string address)
        {
        }

        public void CloseService(string address)
        {
        }

        public bool IsOpenService(string address)
        {
            return true;
        }
    }
}
