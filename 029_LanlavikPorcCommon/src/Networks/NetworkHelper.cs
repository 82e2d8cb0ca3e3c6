using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;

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

        /// <summary>
        /// Adresses IP v4 de la machine, que le mobile peut joindre.
        /// </summary>
        public static List<IPAddressItem> GetIPAddresses()
        {
            return Dns.GetHostAddresses(Dns.GetHostName())
                .Where(a => a.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback(a))
                .Select(a => new IPAddressItem { IPAddress = a.ToString() })
                .ToList();
        }
    }

    /// <summary>
    /// Une adresse IP de la machine.
    /// </summary>
    public class IPAddressItem
    {
        public string IPAddress { get; set; }
    }
}
