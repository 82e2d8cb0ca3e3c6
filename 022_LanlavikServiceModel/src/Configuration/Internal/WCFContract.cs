/*
 * Provides one cached WCF client proxy for a named contract and tracks whether it is open by the
 * endpoint address it recorded. InternalGetService builds the proxy on first use, registers it
 * with the application host when one is given, and returns the same proxy afterwards. CloseService
 * closes the proxy, clears the cache and tells the host to release the address. The proxy type
 * comes from the generated proxy assembly, named as the contract name plus _Proxy.
 */
using System;

using Lanlavik.ComponentModel;
using Lanlavik.ServiceModel.Activation;
using Lanlavik.ServiceModel.Configuration;
using Lanlavik.ServiceModel.Configuration.Internal;

namespace Lanlavik.ServiceModel.Configuration.Internal
{
    #region Classes

    internal class WCFContract : ContractBase
    {
        #region Constructeurs

        public WCFContract(AssemblyContracts assemblyContracts, string wcfFileConfig, string endPointConfigName, ApplicationHost applicationHost, string contactName)
        {
            _contractName = contactName;
            _endPointConfigName = endPointConfigName;
            _wcfFileConfig = wcfFileConfig;
            _assemblyContracts = assemblyContracts;
            _applicationHost = applicationHost;
        }
        #endregion

        #region Surcharges
        protected override TService InternalGetService<TService>(Type type, ClientContextBase context, ServiceProvider serviceProvider)
        {
            // Later calls return the cached proxy whatever type, context or provider they pass.
            if (_serviceProxy == null)
            {
                TService service = (TService)TypeDescriptorManager.GetInstance(type).CreateInstance(_endPointConfigName, _wcfFileConfig, context, serviceProvider);

                _serviceProxy = service as Runtime.Proxies.IServiceProxyBase;
                // The address string doubles as the open marker that CloseService checks.
                _endPointServiceAddress = _serviceProxy.Endpoint.Address.ToString();

                if (_applicationHost != null)
                {
                    try
                    {
                        _applicationHost.ActivateService(_endPointServiceAddress, _serviceProxy);
                    }
                    catch (Exception)
                    {
                        // On activation failure the cache and address are reset before rethrowing,
                        // so the next call builds a fresh proxy and CloseService treats the
                        // service as never opened.
                        _serviceProxy = null;
                        _endPointServiceAddress = string.Empty;

                        throw;
                    }
                }

                return service;
            }

            return (TService)_serviceProxy;
        }

        protected override Type GetContractType()
        {
            // For a contract name IOrders this looks up type IOrders_Proxy; GetType returns null
            // when the proxy assembly has no such type.
            return (_assemblyContracts as WCFAssemblyContracts).ProxyAssembly.GetType(_contractName + "_Proxy");
        }


        internal override void CloseService(bool throwExceptionIfNotOpened)
        {
            if (string.IsNullOrEmpty(_endPointServiceAddress))
            {
                if (throwExceptionIfNotOpened)
                {
                    throw new ServiceNotOpenedException(@"Le service " + _contractName + " que vous tentez de fermer n'a pas encore été ouvert");
                }
                else
                {
                    return;
                }
            }

            if (_serviceProxy != null)
            {
                _serviceProxy.Close();
            }
            _serviceProxy = null;

            if (_applicationHost != null)
            {
                _applicationHost.CloseService(_endPointServiceAddress);
            }
        }
        #endregion


        #region Variables Membres

        private ApplicationHost _applicationHost = null;
        private Runtime.Proxies.IServiceProxyBase _serviceProxy = null;
        readonly string _endPointConfigName = string.Empty;
        string _endPointServiceAddress = string.Empty;
        readonly string _wcfFileConfig = string.Empty;
        #endregion
    }
    #endregion
}
