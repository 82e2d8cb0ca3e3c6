namespace Lanlavik.ServiceModel.Runtime.Proxies
{
    /// <summary>
    /// Réglages communs à tous les proxies de service.
    /// </summary>
    public abstract class ProxyBase
    {
        /// <summary>
        /// Ferme les canaux net.tcp en mode tamponné après chaque appel.
        /// </summary>
        public static bool CloseNetTcpChannelsAfterCall { get; set; }
    }
}
