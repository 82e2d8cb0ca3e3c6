// Stand-in for the Network List Manager COM interop (NETWORKLIST, netprofm.dll): the networks this machine is
// connected to and their category. A connected network is an interface that is up, not loopback, with a gateway;
// it is named after its DNS suffix (else the interface name) and is domain-authenticated when the machine belongs
// to a DNS domain, else public (the category Windows gives a network nobody classified).
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;

namespace NETWORKLIST
{
    public enum NLM_ENUM_NETWORK
    {
        NLM_ENUM_NETWORK_CONNECTED = 1,
        NLM_ENUM_NETWORK_DISCONNECTED = 2,
        NLM_ENUM_NETWORK_ALL = 3
    }

    public enum NLM_NETWORK_CATEGORY
    {
        NLM_NETWORK_CATEGORY_PUBLIC = 0,
        NLM_NETWORK_CATEGORY_PRIVATE = 1,
        NLM_NETWORK_CATEGORY_DOMAIN_AUTHENTICATED = 2
    }

    public interface INetwork
    {
        string GetName();

        NLM_NETWORK_CATEGORY GetCategory();
    }

    public class NetworkListManager
    {
        public IEnumerable GetNetworks(NLM_ENUM_NETWORK flags)
        {
            bool inDomain = !string.IsNullOrEmpty(IPGlobalProperties.GetIPGlobalProperties().DomainName);
            var networks = new List<INetwork>();
            foreach (var nic in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (nic.NetworkInterfaceType == NetworkInterfaceType.Loopback)
                    continue;
                var properties = nic.GetIPProperties();
                bool connected = nic.OperationalStatus == OperationalStatus.Up && properties.GatewayAddresses.Any();
                if (connected ? (flags & NLM_ENUM_NETWORK.NLM_ENUM_NETWORK_CONNECTED) == 0 : (flags & NLM_ENUM_NETWORK.NLM_ENUM_NETWORK_DISCONNECTED) == 0)
                    continue;
                networks.Add(new Network(string.IsNullOrEmpty(properties.DnsSuffix) ? nic.Name : properties.DnsSuffix,
                    inDomain ? NLM_NETWORK_CATEGORY.NLM_NETWORK_CATEGORY_DOMAIN_AUTHENTICATED : NLM_NETWORK_CATEGORY.NLM_NETWORK_CATEGORY_PUBLIC));
            }
            return networks;
        }

        private class Network : INetwork
        {
            private readonly string _name;
            private readonly NLM_NETWORK_CATEGORY _category;

            public Network(string name, NLM_NETWORK_CATEGORY category)
            {
                _name = name;
                _category = category;
            }

            public string GetName()
            {
                return _name;
            }

            public NLM_NETWORK_CATEGORY GetCategory()
            {
                return _category;
            }
        }
    }
}
