using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel.Configuration;
using Lanlavik.ServiceModel.Configuration;
using Lanlavik.ServiceModel.Configuration.Internal;

namespace Lanlavik.ServiceModel
{
    /// <summary>
    /// Groupe de déploiement : les endpoints d'une même application servis à la même adresse machine.
    /// </summary>
    public class DeploymentGroupConfig
    {
        private readonly List<CustomChannelEndpointElement> _endpoints = new List<CustomChannelEndpointElement>();

        public DeploymentGroupConfig(string name)
        {
            Name = name;
        }

        /// <summary>Nom du groupe de déploiement</summary>
        public string Name { get; private set; }

        /// <summary>Nom de l'application</summary>
        public string ApplicationName { get; set; }

        /// <summary>Version de l'application</summary>
        public string Version { get; set; }

        /// <summary>Le groupe est résolu par l'annuaire d'applications</summary>
        public bool RequestAppDirectory { get; set; }

        /// <summary>Adresse complète imposée pour le groupe (accès direct)</summary>
        public string SpecificAddress { get; set; }

        /// <summary>Adresse machine (hôte[:port]) à appliquer aux endpoints du groupe</summary>
        public string MachineAddress { get; set; }

        /// <summary>Endpoints du groupe</summary>
        public IEnumerable<ChannelEndpointElement> EndPointElements
        {
            get { return _endpoints.Select(endpoint => endpoint.EndpointElement); }
        }

        /// <summary>Contrats servis par le groupe</summary>
        public IEnumerable<string> Contracts
        {
            get { return _endpoints.Select(endpoint => endpoint.EndpointElement.Contract); }
        }

        internal void AddCustomEndpointElement(CustomChannelEndpointElement endpoint)
        {
            _endpoints.Add(endpoint);
        }

        /// <summary>
        /// Applique l'adresse du groupe aux endpoints : l'adresse spécifique remplace l'adresse entière,
        /// sinon l'adresse machine remplace l'hôte et le port.
        /// </summary>
        internal void UpdateEndPointElementsAddresses()
        {
            foreach (var endpoint in _endpoints)
            {
                if (!string.IsNullOrEmpty(SpecificAddress))
                {
                    endpoint.EndpointElement.Address = new Uri(SpecificAddress);
                }
                else if (!string.IsNullOrEmpty(MachineAddress) && endpoint.EndpointElement.Address != null)
                {
                    var builder = new UriBuilder(endpoint.EndpointElement.Address);
                    var parts = MachineAddress.Split(':');
                    builder.Host = parts[0];
                    if (parts.Length > 1)
                    {
                        builder.Port = int.Parse(parts[1], System.Globalization.CultureInfo.InvariantCulture);
                    }
                    endpoint.EndpointElement.Address = builder.Uri;
                }
            }
        }
    }
}
