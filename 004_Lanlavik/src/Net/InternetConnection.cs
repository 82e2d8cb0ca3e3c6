using System.Net.NetworkInformation;
using Lanlavik.Configuration;

namespace Lanlavik.Net
{
    /// <summary>
    /// Disponibilité de la connexion Internet du poste : le paramètre de simulation de la ligne de commande
    /// (Simulate.HasInternetConnection) prime ; sinon, la présence d'une interface réseau active.
    /// </summary>
    public static class InternetConnection
    {
        private static bool? _lastCheck;

        /// <summary>
        /// Indique si le poste dispose d'une connexion Internet ; le résultat est gardé jusqu'à un
        /// appel avec <paramref name="refresh"/>.
        /// </summary>
        public static bool CheckInternetConnection(bool refresh = false)
        {
            bool? simulated = CommandLineParametersBase.Default.Simulate.HasInternetConnection;
            if (simulated.HasValue)
                return simulated.Value;
            if (refresh || !_lastCheck.HasValue)
                _lastCheck = NetworkInterface.GetIsNetworkAvailable();
            return _lastCheck.Value;
        }
    }
}
