/*
 * Builds the list of services a host will expose. It reads WCF service entries from a mapped
 * configuration file, fills in endpoint addresses from a second XML file, and matches each service
 * name against implementations registered through AssemblyServicesAttribute. LoadConfiguration
 * runs the file read first, then the reflection match, then copies every matched service into a
 * ServiceCollection. That collection indexes services by each endpoint address and by
 * implementation type. Address lookups fall back to a case-insensitive match on the end of the URI
 * path.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Xml;
using Lanlavik.ServiceModel.Configuration;

namespace Lanlavik.ServiceModel.Activation.Configuration
{
    /// <summary>
    /// Holds two stages of data: _serviceParameterCollection is filled by the file read and the
    /// reflection match, while _serviceCollection is filled only by LoadConfiguration. Before
    /// LoadConfiguration runs, HasAnyServiceToHost returns false and FindService returns null.
    /// </summary>
    internal class ServicesConfiguration
    {
        #region Const

        /// <summary>
        /// Names of the section group and the section that InternalLoadConfigurationFromWcfFile
        /// reads from the mapped configuration.
        /// </summary>
        private const string _sectionServiceModel = "system.serviceModel";
        private const string _sectionService = "services";
        private const string _sectionClient = "client";

        #endregion

        /// <summary>
        /// Filled only by LoadConfiguration, which adds a service only after the reflection step
        /// has given it an AlmostFullName.
        /// </summary>
        private ServiceCollection _serviceCollection = new ServiceCollection();
        /// <summary>
        /// Keyed by ImplementationType, the Name of the service element. An entry whose
        /// AlmostFullName is still empty had no matching registered class.
        /// </summary>
        private Dictionary<string, ServiceParameter> _serviceParameterCollection = new Dictionary<string, ServiceParameter>();
        /// <summary>
        /// Returns the dictionary itself, so changes made by a caller are seen by
        /// LoadConfiguration.
        /// </summary>
        public Dictionary<string, ServiceParameter> ServiceParameterCollection { get { return _serviceParameterCollection; } }

        #region public methods

        /// <summary>
        /// Counts indexed addresses only, so a service that has no endpoints does not make this
        /// true.
        /// </summary>
        internal bool HasAnyServiceToHost()
        {
            return _serviceCollection.Any();
        }

        public ServiceParameter FindService(string address)
        {
            return _serviceCollection.FindService(address);
        }

        /// <summary>
        /// The file read must come first because the reflection step only updates keys that already
        /// exist. Calling this twice on one instance makes the file read add existing keys again,
        /// and Dictionary.Add then throws ArgumentException.
        /// </summary>
        public void LoadConfiguration(string implementationFolderAssembly)
        {
            LoadConfigurationFromWcfFile();

            LoadConfigurationFromReflexion();

            // On test le serviceParameterCollection contient bien ce qu'il faut.
            foreach (ServiceParameter serviceParameter in _serviceParameterCollection.Values)
            {
                // Stops at the first service without an implementation. Services already copied
                // stay in _serviceCollection. AddServiceParameter can also throw here for a reused
                // address.
                if (!string.IsNullOrEmpty(serviceParameter.AlmostFullName))
                {
                    _serviceCollection.AddServiceParameter(serviceParameter);
                }
                else
                {
                    throw new ImplementationNotExistException("Le service '" + serviceParameter.ImplementationType + "' n'est pas implémenté ou l'assembly est manquante dans le répertoire '" + implementationFolderAssembly + "'");
                }
            }
        }

        #endregion

        #region Lecture Services.conf

        /// <summary>
        /// Registered classes whose FullNameType matches no configured service are ignored. A
        /// second class for the same type throws, and the message reads the service's first
        /// endpoint, so a service with no endpoints makes First() throw InvalidOperationException
        /// instead.
        /// </summary>
        private void LoadConfigurationFromReflexion()
        {
            foreach (RegisterClassInfo registerClassInfo in AssemblyServicesAttribute.RegisterServicesList)
            {
                if (_serviceParameterCollection.ContainsKey(registerClassInfo.FullNameType))
                {
                    if (string.IsNullOrEmpty(_serviceParameterCollection[registerClassInfo.FullNameType].AlmostFullName))
                    {
                        _serviceParameterCollection[registerClassInfo.FullNameType].AlmostFullName = registerClassInfo.AlmostFullNameType;
                    }
                    else
                    {
                        throw new ImplementationAlreadyExistException("Le contract '" + _serviceParameterCollection[registerClassInfo.FullNameType].ServiceEndPointCollection.First().Value.Contract + "' est déja implémenté dans l'assembly '" + _serviceParameterCollection[registerClassInfo.FullNameType].AlmostFullName + "'");
                    }
                }
            }
        }

        #endregion

        #region Lecture Wcf.conf

        private void LoadConfigurationFromWcfFile()
        {
            LoadConfigurationFromWcfFile(_serviceParameterCollection);
        }

        /// <summary>
        /// Static, so it fills whatever dictionary is passed in, not only this instance's. The host
        /// file is opened through ExeConfigurationFileMap, so it is read like an application
        /// configuration file at that path.
        /// </summary>
        public static void LoadConfigurationFromWcfFile(Dictionary<string, ServiceParameter> serviceParameterCollection)
        {
            var exeConfigurationFileMap = new System.Configuration.ExeConfigurationFileMap();
            exeConfigurationFileMap.ExeConfigFilename = Path.Combine(ConfigDeployment.WcfServiceParamsDirectory, ConstClass.FileHostConfig);

            var manager = System.Configuration.ConfigurationManager.OpenMappedExeConfiguration(exeConfigurationFileMap, ConfigurationUserLevel.None);

            // on passe maintenant à l'analyse du fichier de configuration
            InternalLoadConfigurationFromWcfFile(serviceParameterCollection, manager);
        }

        /// <summary>
        /// Turns each service element into a ServiceParameter whose endpoints are keyed by address,
        /// then adds it to the dictionary under its Name.
        /// </summary>
        private static void InternalLoadConfigurationFromWcfFile(Dictionary<string, ServiceParameter> serviceParameterCollection, System.Configuration.Configuration manager)
        {
            var serviceModel = manager.GetSectionGroup(_sectionServiceModel);
            var services = serviceModel.Sections[_sectionService] as System.ServiceModel.Configuration.ServicesSection;

            foreach (System.ServiceModel.Configuration.ServiceElement serviceElementItem in services.Services)
            {
                // Only the first endpoint is compared. A service is skipped entirely when that
                // endpoint uses the manager contract, whatever its other endpoints are.
                if (serviceElementItem.Endpoints[0].Contract != ConstClass.ServiceManagerContract)
                {
                    var currentServiceParameter = new ServiceParameter();
                    currentServiceParameter.ImplementationType = serviceElementItem.Name;

                    // Declared per service element and loaded at most once for it, and only when
                    // one of its endpoints has a name. Each such service loads the extra file
                    // again.
                    System.Xml.XmlDocument xmlDocument = null;
                    foreach (System.ServiceModel.Configuration.ServiceEndpointElement endPoint in serviceElementItem.Endpoints)
                    {
                        var currentServiceEndPoint = CreateServiceEndPoint(endPoint);
                        
                        //Résolution des adresses proxifiées
                        if (!string.IsNullOrWhiteSpace(endPoint.Name))
                        {
                            if (xmlDocument == null)
                            {
                                xmlDocument = new System.Xml.XmlDocument();
                                var pathToConfig = Path.Combine(ConfigDeployment.WcfServiceParamsDirectory, ConstClass.FileConfigurationConfig);
                                xmlDocument.Load(pathToConfig);
                            }

                            //Lecture de l'option de l'adresse publique
                            var addressElement = xmlDocument.SelectSingleNode("//" + ConstClass.ItemExtendedEndpoints + "/" + ConstClass.ItemExtendedEndpoint + "[@" + ConstClass.AttributeName + "='" + endPoint.Name + "']") as System.Xml.XmlElement;
                            // OptionnalPublicAddress is set only from a present, non-blank
                            // attribute. Otherwise it stays null and
                            // GetPublicAddressForExternalClients falls back to Address.
                            if (addressElement != null
                                && addressElement.Attributes[ConstClass.AttributePublicAddress] != null
                                && !string.IsNullOrWhiteSpace(addressElement.Attributes[ConstClass.AttributePublicAddress].Value))
                            {
                                currentServiceEndPoint.OptionnalPublicAddress = addressElement.Attributes[ConstClass.AttributePublicAddress].Value;
                            }

                            //Lecture de l'adresse
                            if (string.IsNullOrWhiteSpace(currentServiceEndPoint.Address)
                                && addressElement != null
                                && addressElement.Attributes[ConstClass.AttributeAddress] != null
                                && !string.IsNullOrWhiteSpace(addressElement.Attributes[ConstClass.AttributeAddress].Value))
                            {
                                currentServiceEndPoint.Address = addressElement.Attributes[ConstClass.AttributeAddress].Value;
                            }
                        }

                        // The address is final before this Add, because the key is taken at
                        // insertion and is not updated if Address changes later. Two endpoints of
                        // one service with the same address make Add throw ArgumentException.
                        currentServiceParameter.ServiceEndPointCollection.Add(currentServiceEndPoint.Address, currentServiceEndPoint);

                    }

                    // Two service elements with the same Name make Add throw ArgumentException, as
                    // does a dictionary that already holds that name.
                    serviceParameterCollection.Add(currentServiceParameter.ImplementationType, currentServiceParameter);
                }
            }
        }

        /// <summary>
        /// Address is the text of the element's Uri. Persistent comes from the endpoint name
        /// through ConfigHelper.IsPersistentService.
        /// </summary>
        public static ServiceEndPoint CreateServiceEndPoint(System.ServiceModel.Configuration.ServiceEndpointElement endPointElement)
        {
            return new ServiceEndPoint(endPointElement.Address.ToString(), endPointElement.Contract, endPointElement.Binding, endPointElement.BindingConfiguration, ConfigHelper.IsPersistentService(endPointElement.Name));
        }

        #endregion
    }

    /// <summary>
    /// Two indexes over the same ServiceParameter objects. Every endpoint address maps to its
    /// service, and each implementation type maps to its service once.
    /// </summary>
    internal class ServiceCollection
    {
        private Dictionary<string, ServiceParameter> _serviceParameterDictionaryByAddress;
        private Dictionary<string, ServiceParameter> _serviceParameterDictionaryByImplementationType;

        public ServiceCollection()
        {
            _serviceParameterDictionaryByAddress = new Dictionary<string, ServiceParameter>();
            _serviceParameterDictionaryByImplementationType = new Dictionary<string, ServiceParameter>();
        }

        public bool Any()
        {
            return _serviceParameterDictionaryByAddress.Any();
        }

        public ServiceEndPoint GetServiceEndPoint(string address)
        {
            var serviceParameter = FindService(address);
            // Tries the exact address first, then the same path-suffix match as FindService.
            if (serviceParameter == null)
            {
                return null;
            }
            ServiceEndPoint serviceEndPoint;
            if (serviceParameter.ServiceEndPointCollection.TryGetValue(address, out serviceEndPoint))
            {
                return serviceEndPoint;
            }
            var key = string.Join(string.Empty, new Uri(address).Segments).Trim();
            return serviceParameter.ServiceEndPointCollection.Values.FirstOrDefault(e => e.Address.EndsWith(key, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// The exact lookup uses the dictionary's default ordinal comparer. If it fails, the
        /// address must be an absolute URI, or new Uri throws UriFormatException.
        /// </summary>
        public ServiceParameter FindService(string address)
        {
            if (_serviceParameterDictionaryByAddress.ContainsKey(address))
            {
                return _serviceParameterDictionaryByAddress[address];
            }
            else
            {
                var uri = new Uri(address);
                if (uri.Segments.Any())
                {
                    var key = string.Join(string.Empty, uri.Segments).Trim();
                    // A bare root path would end-match every address that ends in "/", so it
                    // returns null instead.
                    if (string.Equals(key, "/", StringComparison.OrdinalIgnoreCase))
                    {
                        return null;
                    }

                    // The key starts with "/", so a match begins at a segment boundary: "/a/b"
                    // matches ".../x/a/b" but not ".../xa/b". If several keys match, the first in
                    // enumeration order wins.
                    var addressKey = _serviceParameterDictionaryByAddress.Keys.FirstOrDefault(k => k.EndsWith(key, StringComparison.OrdinalIgnoreCase));
                    if (addressKey != null)
                    {
                        return _serviceParameterDictionaryByAddress[addressKey];
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Addresses are added one by one. If a later address or the implementation type collides,
        /// the addresses already added remain indexed when the exception propagates.
        /// </summary>
        public void AddServiceParameter(ServiceParameter serviceParameter)
        {
            // On test si une addresse est déjà protégée par un EndPoint du ServiceHost
            foreach (var serviceEndPoint in serviceParameter.ServiceEndPointCollection.Values)
            {
                if (!_serviceParameterDictionaryByAddress.ContainsKey(serviceEndPoint.Address))
                {
                    _serviceParameterDictionaryByAddress.Add(serviceEndPoint.Address, serviceParameter);
                }
                else
                {
                    throw new AddressUseAlreadyException("L'addresse '" + serviceEndPoint.Address + "' est déjà utilisée par un autre EndPoint de ce service : '" + _serviceParameterDictionaryByAddress[serviceEndPoint.Address].ImplementationType + "'.");
                }
            }            

            if (!_serviceParameterDictionaryByImplementationType.ContainsKey(serviceParameter.ImplementationType))
            {
                _serviceParameterDictionaryByImplementationType.Add(serviceParameter.ImplementationType, serviceParameter);
            }
            else
            {
                throw new InvalidOperationException("Il existe déjà un service de type '" + serviceParameter.ImplementationType + "' indexé dans la ServiceColletion.");
            }
        }

        /// <summary>
        /// Removes the service found at the given address, with all of its addresses, from both
        /// indexes.
        /// </summary>
        public void RemoveServiceParameters(string address)
        {
            ServiceParameter serviceParameter = null;
            // Only an exact address is matched here, with no suffix fallback. An unknown address
            // does nothing.
            if (_serviceParameterDictionaryByAddress.TryGetValue(address, out serviceParameter))
            {
                _serviceParameterDictionaryByImplementationType.Remove(serviceParameter.ImplementationType);
                // The keys are copied with ToList before removal, because removing from a
                // dictionary while enumerating it throws. Entries are matched by reference to the
                // found service.
                foreach (var key in _serviceParameterDictionaryByAddress.Where(p => p.Value == serviceParameter).Select(p => p.Key).ToList())
                {
                    _serviceParameterDictionaryByAddress.Remove(key);
                }
            }
        }
    }

    /// <summary>
    /// Thrown by ServiceCollection.AddServiceParameter when a second service claims an endpoint
    /// address that is already indexed.
    /// </summary>
    public class AddressUseAlreadyException : Exception
    {
        public AddressUseAlreadyException(string message)
            : base(message)
        {

        }
    }

    /// <summary>
    /// Contract, binding, binding configuration and the persistent flag are fixed at construction.
    /// Address and OptionnalPublicAddress can be set inside the assembly while the configuration is
    /// read.
    /// </summary>
    public class ServiceEndPoint
    {
        private string _address = string.Empty;

        private readonly string _contract = string.Empty;
        private readonly string _binding = string.Empty;
        private readonly string _bindingConfiguration = string.Empty;
        private string _optionnalPublicAddress;
        private readonly bool _persistent;

        public string Address { get { return _address; } internal set { _address = value; } }
        public string Contract { get { return _contract; } }
        public string Binding { get { return _binding; } }
        public string BindingConfiguration { get { return _bindingConfiguration; } }
        public bool Persistent { get { return _persistent; } }
        public string OptionnalPublicAddress { get { return _optionnalPublicAddress; } internal set { _optionnalPublicAddress = value; } }

        public ServiceEndPoint(string address, string contract, string binding, string bindingConfiguration, bool persistent)
        {
            _address = address;
            _contract = contract;
            _binding = binding;
            _bindingConfiguration = bindingConfiguration;
            _persistent = persistent;
        }
        /// <summary>
        /// Permet de connaître l'adresse réelle avec la substitution possible dans le wcf.conf
        /// </summary>
        internal string GetPublicAddressForExternalClients()
        {
            // A null, empty or whitespace public address falls back to Address, so a value made
            // only of spaces is never returned.
            if (!string.IsNullOrWhiteSpace(OptionnalPublicAddress))
            {
                return OptionnalPublicAddress;
            }

            return Address;
        }
    }

    /// <summary>
    /// One configured service: ImplementationType comes from the service element's Name,
    /// AlmostFullName stays empty until the reflection step matches it, and endpoints are keyed by
    /// their address.
    /// </summary>
    public class ServiceParameter
    {
        #region Constructeur
        private readonly Dictionary<string, ServiceEndPoint> _serviceEndPointCollection;

        public ServiceParameter()
        {
            _serviceEndPointCollection = new Dictionary<string, ServiceEndPoint>();
        }
        #endregion

        #region Properties
        public Dictionary<string, ServiceEndPoint> ServiceEndPointCollection { get { return _serviceEndPointCollection; } }

        private string _almostFullName = string.Empty;
        public string AlmostFullName { get { return _almostFullName; } internal set { _almostFullName = value; } }

        private string _implementationType = string.Empty;
        public String ImplementationType { get { return _implementationType; } internal set { _implementationType = value; } }
        #endregion
    }
}
