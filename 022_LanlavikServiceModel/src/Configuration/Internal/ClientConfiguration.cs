/*
 * Resolves a contract type to its loaded ContractBase. For contracts whose deployment group asks
 * for the application directory, it first rewrites the group's endpoint addresses from what
 * external service managers report. FindContract copies the caller's context, asks the external
 * service manager for the third-party application's manager URLs, and queries each URL through a
 * short-lived ServiceProvider. It then updates every endpoint element of the group whose contract
 * it receives. Successful lookups are recorded in _appDirectoryCache per contract, application,
 * context and configuration type, so later calls with the same key skip the remote queries. The
 * collections read here are filled by LoadConfig, which must run before FindContract.
 */
namespace Lanlavik.ServiceModel.Configuration.Internal
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Configuration;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.IO.IsolatedStorage;
    using System.Linq;
    using System.ServiceModel;
    using System.ServiceModel.Configuration;
    using System.Threading.Tasks;
    using Lanlavik.Data;
    using Lanlavik.Diagnostics;
    using Lanlavik.Progiciel.ServiceModel;
    using Lanlavik.Progiciel.ServiceModel.Configuration;
    using Lanlavik.ServiceModel.ApplicationDirectory;
    using Lanlavik.ServiceModel.Runtime;
    using Lanlavik.ServiceModel.Runtime.Proxies;

    #endregion

    internal partial class ClientConfiguration
    {
        /// <summary>
        /// Path of the WCF configuration file. It is used when loading the configuration and is
        /// passed to each ApplicationHost and each WCFContract.
        /// </summary>
        private readonly string _wcfFileConfig;
        /// <summary>
        /// Directory holding the contract DLLs. It is scanned for assemblies and is also where the
        /// list of contract assemblies is read and written.
        /// </summary>
        private readonly string _contractPathAssembly = string.Empty;
        /// <summary>
        /// Loaded contracts keyed by the full name of the contract type. LoadConfigFromReflection
        /// fills it and FindContract reads it, returning null for a missing key.
        /// </summary>
        private readonly Dictionary<string, ContractBase> _contractCollection = new Dictionary<string, ContractBase>();
        /// <summary>
        /// One ApplicationHost per service manager endpoint name. GetApplicationHostServiceManager
        /// creates them on first use and UnLoadCurrentConfig closes them.
        /// </summary>
        private Dictionary<string, ApplicationHost> _applicationHostCollection = new Dictionary<string, ApplicationHost>();
        /// <summary>
        /// Generated service manager endpoints keyed by the base address of the endpoints they
        /// serve, so there is at most one per base address.
        /// </summary>
        private Dictionary<string, ChannelEndpointElement> _hostManagerCollection = new Dictionary<string, ChannelEndpointElement>();
        /// <summary>
        /// Holds the same manager endpoints as _hostManagerCollection, keyed by their generated
        /// name instead of by base address.
        /// </summary>
        private Dictionary<string, ChannelEndpointElement> _hostManagerByNameCollection = new Dictionary<string, ChannelEndpointElement>();
        /// <summary>
        /// Owned endpoints keyed by contract name. A contract can appear only once because entries
        /// are added with Add.
        /// </summary>
        private Dictionary<string, CustomChannelEndpointElement> _endPointCollection = new Dictionary<string, CustomChannelEndpointElement>();
        /// <summary>
        /// Deployment groups of the owned endpoints, keyed by group name. Each endpoint in
        /// _endPointCollection points back to its group.
        /// </summary>
        private Dictionary<string, DeploymentGroupConfig> _deploymentGroupConfigs = new Dictionary<string, DeploymentGroupConfig>();
        /// <summary>
        /// Names of types marked ExternalContractAttribute. It is only non-null while
        /// LoadConfigFromReflection runs.
        /// </summary>
        private List<string> _externalContractCollection;
        private ServiceProvider _serviceProvider;
        /// <summary>
        /// Records which contract, application, context and configuration type combinations already
        /// had their addresses resolved, so FindContract skips the remote lookup for them.
        /// </summary>
        private ApplicationDirectoryCache _appDirectoryCache = new ApplicationDirectoryCache();
        /// <summary>
        /// Set by LoadConfig together with _configurationType. Both form the endpoint name prefix
        /// that OwnThisEndPoint checks.
        /// </summary>
        private string _clientConfiguration = string.Empty;
        private ConfigurationType _configurationType;
        /// <summary>
        /// File name patterns of DLLs in the contract directory that are left out of the contract
        /// scan.
        /// </summary>
        private readonly Collection<string> _librariesWithoutContracts;
        /// <summary>
        /// Handlers that may adjust the owned deployment groups during LoadConfig. The list may be
        /// null.
        /// </summary>
        private readonly List<IServiceProviderManagementEvents> _listServiceProviderEventInterface;
        /// <summary>
        /// Filled from _wcfFileConfig only when the configuration cache is off. Otherwise the
        /// static shared copies are used.
        /// </summary>
        private ServiceModelSectionGroup _localServiceModelConfigSectionGroup;
        private ClientSection _localClientSection;
        /// <summary>
        /// Chooses between the shared static configuration and a per-instance read of the file. The
        /// constructor here sets it from useEndpointCache, replacing the initial true.
        /// </summary>
        private readonly bool _useConfigCache = true;

        // Fabrique de tâche
        private readonly TaskFactory _factory = new TaskFactory(new ConcurrentExclusiveSchedulerPair().ConcurrentScheduler);

        /// <summary>
        /// Retour la collection d'intermédiaire entre deployment et réalité (name <-> contrat)
        /// </summary>
        internal Dictionary<string, CustomChannelEndpointElement> EndPointCollection
        {
            get
            {
                // Returns the live dictionary, so changes made by callers are seen by FindContract
                // and later loads.
                return this._endPointCollection;
            }
        }

        /// <summary>
        /// Retourne la liste des déploiements et des EnvPoints liés
        /// </summary>
        internal Dictionary<string, DeploymentGroupConfig> DeploymentGroupConfigs
        {
            get
            {
                return this._deploymentGroupConfigs;
            }
        }

        /// <summary>
        /// Retourne la liste des ChannelEndpointElement écoutés
        /// </summary>
        internal Dictionary<string, ChannelEndpointElement> HostManagerByNameCollection
        {
            get
            {
                return this._hostManagerByNameCollection;
            }
        }

        /// <summary>
        /// Collection de Ep existant (contrat-ep)
        /// </summary>
        internal Dictionary<string, ContractBase> ContractCollection
        {
            get
            {
                return this._contractCollection;
            }
        }

        /// <summary>
        /// Static, so directory lookups from every ClientConfiguration instance in the process run
        /// one at a time.
        /// </summary>
        static internal readonly object LoadConfigLockAppDir = new object();

        /// <summary>
        /// Passes the IExternalServiceManagerV1 type name and a given address to
        /// OverloadContractAddress. GetExternalServiceManagerServiceProvider registers one of these
        /// for each manager URL of the third-party application.
        /// </summary>
        internal class ExternalServiceManagerOverloadAddress : OverloadContractAddress
        {
            public ExternalServiceManagerOverloadAddress(string address)
                : base(typeof(IExternalServiceManagerV1).ToString(), address)
            {
            }
        }

        internal ClientConfiguration(string contractPathAssembly, string wcfFileConfig, ServiceProvider serviceProvider, Collection<string> librariesWithoutContracts, List<IServiceProviderManagementEvents> listServiceProviderEventInterface, bool useEndpointCache)
        {
            this._listServiceProviderEventInterface = listServiceProviderEventInterface;

            this._contractPathAssembly = contractPathAssembly;
            this._wcfFileConfig = wcfFileConfig;
            this._serviceProvider = serviceProvider;
            this._librariesWithoutContracts = librariesWithoutContracts;
            this._useConfigCache = useEndpointCache;
        }

        /// <summary>
        /// Builds a separate ServiceProvider that shares this provider's client configuration,
        /// configuration type and client context. It registers the address override for the given
        /// URL and only then calls LoadDefaultConfig. The provider is returned undisposed;
        /// FindContract disposes it with a using block.
        /// </summary>
        internal ServiceProvider GetExternalServiceManagerServiceProvider(string addressExternalServiceManager)
        {
            var externalServiceManagerServiceProvider = new ServiceProvider(this._serviceProvider.CurrentClientConfiguration, this._serviceProvider.CurrentConfigurationType, this._serviceProvider.ClientContext);
            IServiceProviderManagementEvents iExternalServiceManagementEvents = new ExternalServiceManagerOverloadAddress(addressExternalServiceManager);
            externalServiceManagerServiceProvider.RegisterManagementEvents(iExternalServiceManagementEvents);
            externalServiceManagerServiceProvider.LoadDefaultConfig();
            return externalServiceManagerServiceProvider;
        }

        /// <summary>
        /// On the client side the manager is a proxy obtained from the current provider. On any
        /// other side a local ExternalServiceManagerV1 instance is created directly.
        /// </summary>
        internal IExternalServiceManagerV1 GetExternalServiceManagerForThisApplication()
        {
            if (ServiceParametersBase.Parameters.Side == Side.Client)
            {
                return this._serviceProvider.GetService<IExternalServiceManagerV1>();
            }
            else
            {
                return new ExternalServiceManagerV1();
            }
        }

        /// <summary>
        /// Returns null when the type's full name is not a loaded contract. If
        /// NeedApplicationDirectoryToFindContract holds and the cache has no entry for this
        /// contract, application, context and configuration type, the group's endpoint addresses
        /// are refreshed from the external service managers before the contract is returned. Every
        /// failure path traces and throws, so a directory contract is returned only after its
        /// address was updated in this call or an earlier one.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        internal ContractBase FindContract(Type typeContractName)
        {
            if (this._contractCollection.ContainsKey(typeContractName.FullName))
            {
                if (NeedApplicationDirectoryToFindContract(typeContractName))
                {
                    // Contracts added by LoadConfigFromReflection always have an endpoint entry,
                    // so this lookup finds one for them.
                    var applicationName = this._endPointCollection[typeContractName.FullName].DeploymentGroupConfig.ApplicationName;
                    var context = new ExternalContextV1();
                    // The lookup is keyed by the caller's context. On the client side it comes
                    // from the provider's client context; otherwise it comes from the current
                    // service context.
                    if (ServiceParametersBase.Parameters.Side == Side.Client)
                    {
                        this._serviceProvider.ClientContext.CopyToExternalContext(context);
                    }
                    else
                    {
                        ServiceContextBase.Current.CopyToExternalContext(context);
                    }

                    if (this._appDirectoryCache.Contain(typeContractName.FullName, applicationName, context, this._configurationType) == false)
                    {
                        // Serializes the remote lookup across all instances.
                        lock (ClientConfiguration.LoadConfigLockAppDir)
                        {
                            IExternalServiceManagerV1 externaleServiceManager;

                            // A ContractNotExistException raised while getting the manager is
                            // reported as an ExternalCommunicationException naming
                            // IExternalServiceManagerV1.
                            try
                            {
                                externaleServiceManager = GetExternalServiceManagerForThisApplication();
                            }
                            catch (ContractNotExistException e)
                            {
                                Trace.WriteLine(typeContractName.FullName + " : Communication Fail", TraceLevel.Error);
                                Trace.Write(e, TraceLevel.Error);
                                throw new ExternalCommunicationException(Lanlavik.FrameworkResources.Instance.GetString("Errors.ExtComNonConfiguredContract", typeof(IExternalServiceManagerV1).Name));
                            }

                            // Asks for the manager URLs of the third-party application. The
                            // configuration type is cast to the V1 enum by underlying value, so
                            // both enums need matching values.
                            var addressesResult = externaleServiceManager.GetAddressesOfTheThirdPartyApplication(applicationName, (ConfigurationTypeV1)this._configurationType);
                            if (!addressesResult.IsSuccess)
                            {
                                var communicationErrorMessage = Lanlavik.FrameworkResources.Instance.GetString("Errors.ExtComExternalAppCommunicationError", addressesResult.ErrorId.ToString(CultureInfo.InvariantCulture), addressesResult.ErrorMessage);
                                Trace.WriteLine(typeContractName.FullName + " : Communication Fail : " + communicationErrorMessage, TraceLevel.Error);
                                throw new ExternalCommunicationException(communicationErrorMessage);
                            }

                            Collection<string> listUrlExternalServiceManager = addressesResult.Value;
                            // A null or empty URL list ends in the else branch with
                            // NoExternalApplicationFoundException.
                            if (listUrlExternalServiceManager != null && listUrlExternalServiceManager.Any())
                            {
                                // Parcours les addresses du EsmApps
                                bool isOneEsmAppResponse = false;
                                // These flags drive the final errors: no manager answered at all,
                                // none returned a successful endpoint list, or none supplied an
                                // address for the requested contract.
                                bool addressChanged = false;
                                bool isOneAddressFound = false;
                                bool isOneAddressCommunicate = false;
                                foreach (var urlExternalServiceManager in listUrlExternalServiceManager)
                                {
                                    // Each URL gets its own provider, which is disposed at the end
                                    // of the iteration.
                                    using (var externalServiceManagerServiceProvider = GetExternalServiceManagerServiceProvider(urlExternalServiceManager))
                                    {
                                        externaleServiceManager = externalServiceManagerServiceProvider.GetService<IExternalServiceManagerV1>();
                                        try
                                        {
                                            // On lance la recupération du mapping en QHR sur les EsmApps découvertes
                                            var result = externaleServiceManager.GetExternalEndPointList(context);
                                            // Set as soon as the call returns, whether or not the
                                            // result is a success. Only EndpointNotFoundException
                                            // is caught below, so other failures propagate out of
                                            // FindContract.
                                            isOneAddressCommunicate = true;

                                            if (result.IsSuccess)
                                            {
                                                // On indique qu'au moins un EsmApp au mappign exacte répond au service de récupération du mapping d'application tierce
                                                isOneEsmAppResponse = true;

                                                // On va mettre à jour le endpoint qu'on recherche il ne faut pas que la clé soit dispo ALORS QUE le endpoint SOIT sur une autre branche feuille
                                                // Parcours les endPointElement de ce groupe de déploiement
                                                foreach (var endpointElement in this._endPointCollection[typeContractName.FullName].DeploymentGroupConfig.EndPointElements)
                                                {
                                                    // Parcours la liste des endpoints externes du service EsmApp
                                                    foreach (ExternalServiceEndPointV1 item in result.Value)
                                                    {
                                                        // Contract names are matched with an ordinal
                                                        // comparison. Every endpoint of the group is
                                                        // examined, not only the requested one, so sibling
                                                        // contracts of the same application are updated and
                                                        // cached too.
                                                        if (string.Equals(item.ContractName, endpointElement.Contract, StringComparison.Ordinal))
                                                        {
                                                            // The item matches this endpoint's contract. Its
                                                            // address is applied only if it is non-empty, the
                                                            // local address is set, and both addresses map to
                                                            // the same configuration type through
                                                            // ConfigHelper.ConvertAddressToConfigType.
                                                            isOneAddressFound = true;

                                                            // Met à jour l'address si endpoint n'est pas null et si la route en local n'est pas 'default'
                                                            if (!string.IsNullOrEmpty(item.Address) && endpointElement.Address != null && ConfigHelper.ConvertAddressToConfigType(item.Address) == ConfigHelper.ConvertAddressToConfigType(endpointElement.Address.AbsoluteUri))
                                                            {
                                                                // Caching
                                                                this._appDirectoryCache.Add(item.ContractName, applicationName, context, this._configurationType);

                                                                // UriBuilder accepts an address without a scheme and
                                                                // uses http for it, where the Uri string constructor
                                                                // would reject it.
                                                                var newUri = new UriBuilder(item.Address).Uri;
                                                                endpointElement.Address = newUri;
                                                                // Only the requested contract sets addressChanged.
                                                                // Its existing service is closed before the contract
                                                                // is returned with the new address.
                                                                if (string.Equals(typeContractName.FullName, item.ContractName, StringComparison.Ordinal))
                                                                {
                                                                    addressChanged = true;

                                                                    // Close Service Before Calling
                                                                    this._contractCollection[typeContractName.FullName].CloseService(false);
                                                                }
                                                            }
                                                        }
                                                    }
                                                }

                                                // Stops at the first manager that supplied the
                                                // requested contract's address; later URLs are not
                                                // queried.
                                                if (addressChanged)
                                                {
                                                    // on sort de Foreach car au moins un Esm Mapping le endpoint qui correspond à l'endpoint recherché
                                                    break;
                                                }
                                            }
                                            else
                                            {
                                                // A manager that answers with a failed result is
                                                // only traced, and only in debug mode. The loop
                                                // moves on to the next URL.
                                                if (ServiceParametersBase.Parameters.IsDebugMode)
                                                {
                                                    Trace.WriteLine(
                                                        string.Format(
                                                            CultureInfo.CurrentCulture,
                                                            "L'application tierce ne décrit pas de EndPoints externes pour le contexte courant (service IExternalServiceManagerV1.GetExternalEndPointList) (Address : '{0}' - Code : '{1}' - Error : '{2}') (contexte : DomainId='{3}' - DataSetLabel='{4}')",
                                                            urlExternalServiceManager,
                                                            result.ErrorId.ToString(CultureInfo.InvariantCulture),
                                                            result.ErrorMessage,
                                                            context.DomainId,
                                                            context.DataSetLabel ?? string.Empty),
                                                            TraceLevel.Warning);
                                                }
                                            }
                                        }
                                        catch (EndpointNotFoundException e)
                                        {
                                            // http://docs.oasis-open.org/wsrp/wsrp-1.2-spec-cd-odf/wsrp-1.2-spec-cd.odf-v01-r01.html
                                            // Normalement on doit gérer le cas d'un Redirect mais pour le moment nous n'avons pas encore de Redirection d'un Esm Mapping
                                            if (ServiceParametersBase.Parameters.IsDebugMode)
                                            {
                                                // An unreachable manager URL is skipped and does not
                                                // set isOneAddressCommunicate. The error is traced
                                                // only in debug mode.
                                                Trace.Write(e, TraceLevel.Error);
                                            }
                                        }

                                        ((IServiceProxyBase)externaleServiceManager).Close();
                                    }
                                }

                                // Si aucun EsmApp n'est disponible => Error
                                if (!isOneAddressCommunicate)
                                {
                                    // The checks run in this order. For example, with two URLs
                                    // where the first is unreachable and the second answers with a
                                    // failed result, the error is
                                    // NoExternalApplicationAcceptingCurrentContextException rather
                                    // than the not-responding one.
                                    var errorMessage = Lanlavik.FrameworkResources.Instance.GetString("Errors.ExtComNoExternalAppResponding");
                                    Trace.WriteLine(typeContractName.FullName + " : Communication Fail : " + errorMessage, TraceLevel.Error);
                                    throw new NoExternalApplicationRespondingException(errorMessage);
                                }

                                // Au moins un Esm Mapping est atteignable mais ne gère pas les EndPoints
                                if (!isOneEsmAppResponse)
                                {
                                    var errorMessage = Lanlavik.FrameworkResources.Instance.GetString("Errors.ExtComNoExternalAppFoundForCurrentDomain");
                                    Trace.WriteLine(typeContractName.FullName + " : Communication Fail : " + errorMessage, TraceLevel.Error);
                                    throw new NoExternalApplicationAcceptingCurrentContextException(errorMessage);
                                }

                                if (!addressChanged)
                                {
                                    // Reached when some manager answered successfully but none
                                    // gave a usable address for the requested contract. This
                                    // happens, for instance, when no contract name matched or the
                                    // configuration types differed.
                                    var errorMessage = Lanlavik.FrameworkResources.Instance.GetString("Errors.ExtComNoExternalAppFoundForRequestedContract", typeContractName.FullName);
                                    Trace.WriteLine(typeContractName.FullName + " : Communication Fail : " + errorMessage, TraceLevel.Error);
                                    throw new ExternalCommunicationException(errorMessage);
                                }
                            }
                            else
                            {
                                Trace.WriteLine(
                                    typeContractName.FullName + " : No adress found for external application : " +
                                    applicationName + " - " +
                                    this._configurationType,
                                    TraceLevel.Error);
                                throw new NoExternalApplicationFoundException(Lanlavik.FrameworkResources.Instance.GetString("Errors.ExtComNoExternalAppFound", applicationName, this._configurationType));
                            }
                        }
                    }
                }

                // Directory contracts reach this point after a cache hit or a successful update;
                // all other contracts reach it directly.
                return this._contractCollection[typeContractName.FullName];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// True only when the contract's deployment group requests the application directory and
        /// the contract is neither IExternalServiceManagerV1 nor IApplicationDirectoryServiceV1.
        /// Those two contracts are therefore returned by FindContract without a directory lookup.
        /// The indexer throws KeyNotFoundException if the contract has no endpoint.
        /// </summary>
        private bool NeedApplicationDirectoryToFindContract(Type typeContractName)
        {
            return this._endPointCollection[typeContractName.FullName].RequestAppDirectory &&
                    !string.Equals(typeContractName.FullName, typeof(IExternalServiceManagerV1).FullName, StringComparison.Ordinal) &&
                    !string.Equals(typeContractName.FullName, typeof(IApplicationDirectoryServiceV1).FullName, StringComparison.Ordinal);
        }
    }
}
