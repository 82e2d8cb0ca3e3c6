/*
 * Opens and closes, on demand, the WCF host of the service configured for an address. One host is
 * kept per implementation type in a static dictionary that all instances share, guarded by one
 * static lock. Each public method first resolves the address through the configuration, which
 * loads on first use. OpenService reuses a host that is already open. CloseService leaves the host
 * open while any endpoint is persistent or operations are pending.
 */
using System;
using System.Collections.Generic;
using Lanlavik.IO;
using Lanlavik.ServiceModel.Activation.Configuration;

namespace Lanlavik.ServiceModel.Activation
{
    /// <summary>
    /// Gestionnaire de services d'un hébergeur : ouvre à la demande l'hôte du service qui sert une adresse,
    /// et le ferme quand le client le libère (sauf service persistant).
    /// </summary>
    public class ServiceManager : ServiceBase, IServiceManager
    {
        private static readonly object _lock = new object();
        private static ServicesConfiguration _configuration;
        private static readonly Dictionary<string, CustomServiceHost> _hosts = new Dictionary<string, CustomServiceHost>();

        private static ServicesConfiguration Configuration
        {
            get
            {
                // Only FindService reads this, and it always runs under _lock, so the
                // configuration is loaded once.
                if (_configuration == null)
                {
                    var configuration = new ServicesConfiguration();
                    configuration.LoadConfiguration(PathUtils.GetCurrentAssemblyPath());
                    // Assigned only after LoadConfiguration returns, so a load that throws leaves
                    // the field null and the next call tries again.
                    _configuration = configuration;
                }

                return _configuration;
            }
        }

        private static ServiceParameter FindService(string address)
        {
            var serviceParameter = Configuration.FindService(address);
            if (serviceParameter == null)
            {
                throw new ImplementationNotExistException("Aucun service n'est configuré pour l'adresse '" + address + "'.");
            }

            return serviceParameter;
        }

        public void OpenService(string address)
        {
            lock (_lock)
            {
                var serviceParameter = FindService(address);
                CustomServiceHost host;
                // A host that is registered but no longer Opened (closed or faulted) falls through
                // and is replaced below.
                if (_hosts.TryGetValue(serviceParameter.ImplementationType, out host) && host.State == System.ServiceModel.CommunicationState.Opened)
                {
                    return;
                }

                // Type.GetType is called with throwOnError true, so an unresolvable name throws
                // before anything is stored.
                host = new CustomServiceHost(Type.GetType(serviceParameter.AlmostFullName, true));
                host.Open();
                // Keyed by implementation type, so two addresses configured with the same
                // implementation share one host.
                _hosts[serviceParameter.ImplementationType] = host;
            }
        }

        public void CloseService(string address)
        {
            lock (_lock)
            {
                var serviceParameter = FindService(address);
                CustomServiceHost host;
                if (!_hosts.TryGetValue(serviceParameter.ImplementationType, out host))
                {
                    return;
                }

                // Un service persistant reste ouvert pour les autres clients.
                foreach (var endPoint in serviceParameter.ServiceEndPointCollection.Values)
                {
                    if (endPoint.Persistent)
                    {
                        return;
                    }
                }

                // L'hôte n'est fermé qu'une fois ses opérations terminées.
                if (host.PendingOperationCount > 0)
                {
                    // The host stays registered and open, and nothing here retries the close
                    // later.
                    return;
                }

                // The entry is removed before Close, so it is gone even if Close throws.
                _hosts.Remove(serviceParameter.ImplementationType);
                host.Close();
            }
        }

        public bool IsOpenService(string address)
        {
            lock (_lock)
            {
                var serviceParameter = FindService(address);
                CustomServiceHost host;
                return _hosts.TryGetValue(serviceParameter.ImplementationType, out host) && host.State == System.ServiceModel.CommunicationState.Opened;
            }
        }
    }
}
