/*
 * Builds a WCF client channel factory whose endpoint is described from a ServiceProvider's client
 * configuration rather than from the application configuration file. The internal constructors
 * store the provider before InitializeEndpoint runs, and that leads to CreateDescription.
 * CreateDescription finds the endpoint element by contract configuration name or by endpoint name,
 * then fills in any missing binding, address and behaviors. CreateBinding turns the named standard
 * binding into a CustomBinding. Except for the IServiceManager contract, it swaps the text or
 * binary encoder as the binding configuration asks and wraps one encoder in a compression element.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Net;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Configuration;
using System.ServiceModel.Description;

using Lanlavik.Reflection;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Activation;
using Lanlavik.ServiceModel.Compression;
using Lanlavik.ServiceModel.Configuration;
using Lanlavik.ServiceModel.Configuration.Internal;
using Lanlavik.ServiceModel.Dispatcher;
using Lanlavik.ServiceModel.Security;

namespace Lanlavik.ServiceModel.Configuration.Internal
{
    #region Classes

    [EditorBrowsable(EditorBrowsableState.Never)]
    public class CustomChannelFactory<T> : ChannelFactory<T>
    {
        #region Constructeurs

        /// <summary>
        /// No ServiceProvider is set here, so CreateDescription returns the base description
        /// without any configuration lookup.
        /// </summary>
        public CustomChannelFactory(string configurationPath) : base(typeof(T))
        {
            this.configurationPath = configurationPath;
            base.InitializeEndpoint((string)null, null);
        }

        /// <summary>
        /// Chains to the binding-and-address constructor with a null address.
        /// </summary>
        public CustomChannelFactory(Binding binding, string configurationPath) : this(binding, (EndpointAddress)null, configurationPath) { }

        public CustomChannelFactory(ServiceEndpoint serviceEndpoint, string configurationPath) : base(typeof(T))
        {
            this.configurationPath = configurationPath;
            this.InitializeEndpoint(serviceEndpoint);
        }

        /// <summary>
        /// Chains to the four-argument constructor with a null address, so CreateDescription takes
        /// the address from the configured endpoint element.
        /// </summary>
        internal CustomChannelFactory(string endpointConfigurationName, string configurationPath, ServiceProvider serviceProvider): this(endpointConfigurationName, null, configurationPath, serviceProvider)
        {
        }

        public CustomChannelFactory(Binding binding, EndpointAddress endpointAddress, string configurationPath) : base(typeof(T))
        {
            this.configurationPath = configurationPath;
            this.InitializeEndpoint(binding, endpointAddress);
        }

        /// <summary>
        /// Wraps the remote address string in an EndpointAddress; a malformed URI makes that
        /// constructor throw before the factory is initialized.
        /// </summary>
        public CustomChannelFactory(Binding binding, string remoteAddress, string configurationPath) : this(binding, new EndpointAddress(remoteAddress), configurationPath) { }

        internal CustomChannelFactory(string endpointConfigurationName, EndpointAddress endpointAddress, string configurationPath, ServiceProvider serviceProvider) : base(typeof(T))
        {
            // The provider must be stored before InitializeEndpoint, because InitializeEndpoint
            // leads to CreateDescription, which skips all configuration lookup while the provider
            // is null.
            this._serviceProvider = serviceProvider;
            this.configurationPath = configurationPath;
            // Kept so CreateDescription can name the endpoint after this configuration name before
            // searching for it.
            this.endpointConfigurationName = endpointConfigurationName;
            this.InitializeEndpoint(endpointConfigurationName, endpointAddress);
        }
        #endregion

        #region surcharges
        /// <summary>
        /// Completes the base description from the provider's client configuration. Lookup tries
        /// the contract's configuration name in EndPointCollection first, then the endpoint name in
        /// HostManagerByNameCollection, and throws a plain Exception naming the endpoint when
        /// neither matches. Binding, address and behaviors are filled only where the base
        /// description left them unset, so values supplied through a constructor are kept.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2201:DoNotRaiseReservedExceptionTypes")]
        protected override ServiceEndpoint CreateDescription()
        {
            ServiceEndpoint result = base.CreateDescription();
            // Mono's ChannelFactory<T>(Type) constructor asks for the description before this one has set the provider:
            // the endpoint is described again by InitializeEndpoint.
            if (_serviceProvider == null) return result;
            // Setting the name first makes the HostManagerByNameCollection lookup use the
            // configuration name given to the constructor.
            if (this.endpointConfigurationName != null) result.Name = this.endpointConfigurationName;

            ChannelEndpointElement channelEndpointElement = null;

            // Search by endpoint name address and after set bindings and behaviors based on data in configuration
            if (_serviceProvider.ClientConfiguration.EndPointCollection.ContainsKey(result.Contract.ConfigurationName))
            {
                channelEndpointElement = _serviceProvider.ClientConfiguration.EndPointCollection[result.Contract.ConfigurationName].EndpointElement;
            }
            else if (_serviceProvider.ClientConfiguration.HostManagerByNameCollection.ContainsKey(result.Name))
            {
                channelEndpointElement = _serviceProvider.ClientConfiguration.HostManagerByNameCollection[result.Name];
            }
            else
            {
                throw new Exception(string.Format(CultureInfo.CurrentCulture, "Endpoint non trouvé : {0}", result.Name));
            }

            // For example, an element with binding netTcpBinding and binding configuration Secure
            // is resolved by CreateBinding against the provider's service model section group; the
            // contract's full type name decides whether encoding and compression changes apply.
            if (result.Binding == null) result.Binding = this.CreateBinding(channelEndpointElement.Binding, channelEndpointElement.BindingConfiguration, _serviceProvider.ClientConfiguration.ServiceModelConfigSectionGroup, result.Contract.ContractType.FullName);
            // The identity is null when the element sets no identity attribute; headers come from
            // the element's configured header collection.
            if (result.Address == null) result.Address = new EndpointAddress(channelEndpointElement.Address, CustomChannelFactory<T>.GetIdentity(channelEndpointElement.Identity), channelEndpointElement.Headers.Headers);
            // Behaviors are added only to an endpoint that has none yet and whose element names a
            // behavior configuration.
            if (result.Behaviors.Count == 0 && !string.IsNullOrEmpty(channelEndpointElement.BehaviorConfiguration)) CustomChannelFactory<T>.AddBehaviors(channelEndpointElement.BehaviorConfiguration, result, _serviceProvider.ClientConfiguration.ServiceModelConfigSectionGroup);

            //Replace processName name with real contract name. it's necessary for loading certificate from server side
            result.Name = channelEndpointElement.Contract;
            return result;
        }
        #endregion

        #region methodes privees
        /// <summary>
        /// Returns null when the named binding section has no configured entries. Otherwise it
        /// creates the section's binding type, applies the first entry whose name matches
        /// bindingConfiguration, and wraps the result in a CustomBinding so its elements can be
        /// replaced one by one.
        /// </summary>
        private Binding CreateBinding(string bindingName, string bindingConfiguration, ServiceModelSectionGroup group, string endPointContract)
        {
            IBindingConfigurationElement configurationElement = null;
            BindingCollectionElement bindingCollectionElement = group.Bindings[bindingName];
            // If no entry matches the configuration name, the binding keeps its default settings.
            if (bindingCollectionElement.ConfiguredBindings.Count > 0)
            {
                // Only the first match ignoring case is used; for example, entries Default and
                // secure with bindingConfiguration SECURE select secure.
                foreach (IBindingConfigurationElement element2 in bindingCollectionElement.ConfiguredBindings)
                {
                    if (string.Equals(element2.Name, bindingConfiguration, StringComparison.OrdinalIgnoreCase))
                    {
                        configurationElement = element2;
                        break;
                    }
                }
                Binding binding = (Binding)Activator.CreateInstance(bindingCollectionElement.BindingType);
                if (configurationElement != null)
                {
                    // GetBinding's instance replaces the activated one only when both have the
                    // same runtime type, so an unlisted or mismatched element type leaves the
                    // Activator instance to receive the configuration.
                    Binding mappedBinding = GetBinding(configurationElement);
                    if (mappedBinding != null && mappedBinding.GetType() == binding.GetType()) binding = mappedBinding;
                    configurationElement.ApplyConfiguration(binding);
                }

                // Création nouveau binding personnalisé
                CustomBinding result = new CustomBinding(binding);
                // The IServiceManager contract keeps the wrapped binding as it is, with no encoder
                // swap and no compression.
                if (string.CompareOrdinal(endPointContract, typeof(IServiceManager).FullName) != 0)
                {
                    // Gestion des élements de configuration des messages
                    // dans le cas du CustomBinding c'est le premier élement de la Collection
                    // qui détermine le type.
                    // A voir si cela peux poser des problèmes dans certain cas et à modifier si besoin est
                    for (int limit = result.Elements.Count - 1; limit >= 0; limit--)
                    {
                        // On va chercher le binding dans le config wcf
                        BindingConfiguration bindingConfig = ServiceProvider.BindingConfigurationCollection[bindingConfiguration];

                        // Si on va utiliser la Messagerie Standard, on vérifie s'il faut
                        // remplacer le binding. Par défaut dans Custom Binding c'est la messagerie Binary.
                        if (bindingConfig.MessageEncodingType != Lanlavik.ServiceModel.Configuration.MessageEncodingType.Default)
                        {
                            // The replacement encoder receives a copy of the old encoder's reader
                            // quotas, so the configured size and depth limits carry over to it.
                            if (result.Elements[limit] is TextMessageEncodingBindingElement && bindingConfig.MessageEncodingType == MessageEncodingType.Binary)
                            {
                                BinaryMessageEncodingBindingElement binaryMessageEncodingBindingElement = new BinaryMessageEncodingBindingElement();
                                (result.Elements[limit] as TextMessageEncodingBindingElement).ReaderQuotas.CopyTo(binaryMessageEncodingBindingElement.ReaderQuotas);
                                result.Elements[limit] = binaryMessageEncodingBindingElement;
                            }
                            else if (result.Elements[limit] is BinaryMessageEncodingBindingElement && bindingConfig.MessageEncodingType == MessageEncodingType.Text)
                            {
                                TextMessageEncodingBindingElement textMessageEncodingBindingElement = new TextMessageEncodingBindingElement();
                                (result.Elements[limit] as BinaryMessageEncodingBindingElement).ReaderQuotas.CopyTo(textMessageEncodingBindingElement.ReaderQuotas);
                                result.Elements[limit] = textMessageEncodingBindingElement;
                            }
                        }

                        // Walking from the last element backwards, the first message encoder found
                        // is wrapped; with elements [security, text encoder, transport] and Binary
                        // configured, index 2 is left alone, index 1 is swapped to binary and then
                        // wrapped, and the loop stops.
                        MessageEncodingBindingElement messageEncodingBindingElement = result.Elements[limit] as MessageEncodingBindingElement;
                        if (messageEncodingBindingElement != null)
                        {
                        
                            Lanlavik.ServiceModel.Compression.CompressionType compressionType = bindingConfig.CompressionType;

                            // chargement de la messagerie personnalisée
                            CompressMessageEncodingBindingElement compressElement = new CompressMessageEncodingBindingElement(messageEncodingBindingElement, compressionType, _serviceProvider);
                            // The compression element wraps the encoder currently at this index,
                            // so an encoder swapped just above is the one that gets compressed.
                            result.Elements[limit] = compressElement;
                       
                            // Breaking here means at most one encoder is wrapped even if the
                            // binding holds several.
                            break;
                        }
                    }
                }
                return result;
            }
            return null;
        }

        /// <summary>
        /// Maps a binding configuration element to a new, unconfigured binding of the matching
        /// standard type; the first type test that matches wins and any other element type gives
        /// null.
        /// </summary>
        private static Binding GetBinding(IBindingConfigurationElement configurationElement)
        {
            if (configurationElement is CustomBindingElement)
            {
                return new CustomBinding();
            }
            if (configurationElement is BasicHttpBindingElement)
            {
                return new BasicHttpBinding();
            }
            if (configurationElement is NetTcpBindingElement)
            {
                return new NetTcpBinding();
            }
            if (configurationElement is NetNamedPipeBindingElement)
            {
                return new NetNamedPipeBinding();
            }
            if (configurationElement is WebHttpBindingElement)
            {
                return new WebHttpBinding();
            }
            if (configurationElement is NetMsmqBindingElement)
            {
                return new NetMsmqBinding();
            }
            if (configurationElement is WSDualHttpBindingElement)
            {
                return new WSDualHttpBinding();
            }
            if (configurationElement is WSHttpBindingElement)
            {
                return new WSHttpBinding();
            }
            if (configurationElement is WSFederationHttpBindingElement)
            {
                return new WSFederationHttpBinding();
            }
            return null;
        }

        /// <summary>
        /// Builds each extension of the named endpoint behavior by invoking its non-public
        /// CreateBehavior through reflection, since BehaviorExtensionElement does not expose it
        /// publicly. Null results are skipped; a result that is not an IEndpointBehavior makes the
        /// cast throw.
        /// </summary>
        private static void AddBehaviors(string behaviorConfiguration, ServiceEndpoint serviceEndpoint, ServiceModelSectionGroup group)
        {
            EndpointBehaviorElement element = group.Behaviors.EndpointBehaviors[behaviorConfiguration];
            for (int i = 0; i < element.Count; i++)
            {
                BehaviorExtensionElement behaviorExtension = element[i];
                object behavior = behaviorExtension.GetType().InvokeMember(
                    "CreateBehavior",
                    BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.InvokeMethod,
                    null,
                    behaviorExtension,
                    null, CultureInfo.InvariantCulture);
                if (behavior != null)
                {
                    serviceEndpoint.Behaviors.Add((IEndpointBehavior)behavior);
                }
            }
        }

        /// <summary>
        /// Returns the first identity whose attribute was set explicitly, checking UPN, SPN, DNS,
        /// RSA and certificate in that order; ValueOrigin tells an explicit value from a default
        /// one. Returns null when none is set.
        /// </summary>
        private static EndpointIdentity GetIdentity(IdentityElement element)
        {
            EndpointIdentity identity = null;
            System.Configuration.PropertyInformationCollection elementProperties = element.ElementInformation.Properties;
            if (elementProperties["userPrincipalName"].ValueOrigin != System.Configuration.PropertyValueOrigin.Default)
            {
                return EndpointIdentity.CreateUpnIdentity(element.UserPrincipalName.Value);
            }
            if (elementProperties["servicePrincipalName"].ValueOrigin != System.Configuration.PropertyValueOrigin.Default)
            {
                return EndpointIdentity.CreateSpnIdentity(element.ServicePrincipalName.Value);
            }
            if (elementProperties["dns"].ValueOrigin != System.Configuration.PropertyValueOrigin.Default)
            {
                return EndpointIdentity.CreateDnsIdentity(element.Dns.Value);
            }
            if (elementProperties["rsa"].ValueOrigin != System.Configuration.PropertyValueOrigin.Default)
            {
                return EndpointIdentity.CreateRsaIdentity(element.Rsa.Value);
            }
            if (elementProperties["certificate"].ValueOrigin != System.Configuration.PropertyValueOrigin.Default)
            {
                X509Certificate2Collection supportingCertificates = new X509Certificate2Collection();
                // The encoded value is base64 and may hold several certificates; the first becomes
                // the identity and the rest are passed as supporting certificates.
                supportingCertificates.Import(Convert.FromBase64String(element.Certificate.EncodedValue));
                if (supportingCertificates.Count == 0)
                {
                    // An empty collection after import is rejected rather than producing an
                    // identity without a certificate.
                    throw new InvalidOperationException("UnableToLoadCertificateIdentity");
                }
                X509Certificate2 primaryCertificate = supportingCertificates[0];
                supportingCertificates.RemoveAt(0);
                return EndpointIdentity.CreateX509CertificateIdentity(primaryCertificate, supportingCertificates);
            }
            return identity;
        }
        #endregion


        #region surcharges

        /// <summary>
        /// Left empty so that nothing is read from the application configuration file by name; the
        /// endpoint is completed by CreateDescription instead.
        /// </summary>
        protected override void ApplyConfiguration(string configurationName)
        {

        }
        #endregion

        #region Variables Membres
        private readonly string configurationPath;
        /// <summary>
        /// Null unless the endpoint-name constructor is used; when set, it becomes the endpoint's
        /// name before the configuration lookup.
        /// </summary>
        private readonly string endpointConfigurationName;
        /// <summary>
        /// Set only by the internal constructors; while null, CreateDescription returns the base
        /// description untouched.
        /// </summary>
        private ServiceProvider _serviceProvider;
        #endregion
    }
    #endregion
}
