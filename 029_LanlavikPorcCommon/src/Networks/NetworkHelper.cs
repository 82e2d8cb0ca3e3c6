using System;

namespace Lanlavik.Porc.Common.Networks
{
    /// <summary>
    /// Informations réseau de la machine (serveur de mobilité).
    /// </summary>
    public static class NetworkHelper
    {
        /// <summary>
        /// Nom de la machine, que le mobile utilise pour joindre le serveur.
        /// </summary>
        public static string GetComputerName()
        {
            return Environment.MachineName;
        }
    }
}
