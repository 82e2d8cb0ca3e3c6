/*
 * Builds the host and client endpoint sections of a service model configuration from deployment
 * groups. ServerDeployment asks EndPointGenerator for endpoint elements. On the host side it files
 * each endpoint under a service element keyed by its implementation type, adds base addresses for
 * metadata, and picks the service behavior. On the consume side it appends the client endpoints
 * straight to the target element. Both paths strip the implementation type and service behavior
 * configuration attributes once they have been read. IncludeRef and ServiceGroup only hold data: a
 * file path with a flag, and a named set of contracts.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Xml;

namespace Lanlavik.ServiceModel.Configuration
{
    class IncludeRef
    {
        public string FilePath { get; set; }
        public bool Optional { get; set; }

        public IncludeRef()
        {
        }
    }

    /// <summary>
    /// Deployment that emits hosted endpoints from the inherited DeploymentGroupCollection and
    /// consumed endpoints from its own consume-group dictionary.
    /// </summary>
    class ServerDeployment : DeploymentConfiguration
    {
        internal DeploymentGroupDictionary ConsumeGroupCollection
        {
            get { return _consumeGroupCollection; }
            set { _consumeGroupCollection = value; }
        }

        /// <summary>
        /// Starts empty, so GenerateEndpointToConsume appends nothing until groups are added or the
        /// dictionary is replaced through the setter.
        /// </summary>
        private DeploymentGroupDictionary _consumeGroupCollection = new DeploymentGroupDictionary();

        internal ServerDeployment(string name, string configurationType)
            : base(name, configurationType)
        {
        }

        /// <summary>
        /// Appends each generated server endpoint under xmlElement. The generator fills
        /// serviceManagerAddressCollection, endPointAddressCollection, endPointKeyCollection and
        /// extendedEndPointElementList in place. Reusing the same lists across calls keeps
        /// addresses and keys from being emitted twice. serviceBehaviorCollection must hold the
        /// service manager, default, HTTP metadata and HTTPS metadata behavior keys read below, or
        /// its indexer throws KeyNotFoundException.
        /// </summary>
        internal void GenerateEndpointToHost(List<string> serviceManagerAddressCollection, XmlElement xmlElement, Dictionary<string, ApplicationParameter> applicationParameterCollection, List<string> endPointAddressCollection, List<string> endPointKeyCollection, Dictionary<string, ServiceBehavior> serviceBehaviorCollection, TypeHost typeHost, List<XmlElement> extendedEndPointElementList , bool generateEndPointAddress = true , bool forceNonSecureServices = false)
        {

            // Receives from the generator the addresses of endpoints of metadata-enabled groups in
            // FAH configurations. A non-empty list changes both the duplicate check and the
            // base-address step below.
            List<string> endPointAddressCollectionToTest = new List<string>();

            foreach (XmlElement endPoint in EndPointGenerator.GenerateEndpointList(serviceManagerAddressCollection, ConfigurationType, Name, ForcePersistentServices, xmlElement, DeploymentGroupCollection, applicationParameterCollection, endPointAddressCollection, endPointKeyCollection, typeHost, endPointAddressCollectionToTest, EndPointGeneratorType.Server , extendedEndPointElementList, generateEndPointAddress , forceNonSecureServices))
            {
                // Finds an existing service whose name equals this endpoint's implementation type,
                // so endpoints sharing an implementation end up under one service. The value goes
                // into the XPath literal as is, so it must not contain a single quote.
                XmlNode serviceNode = xmlElement.SelectSingleNode(".//" + ConstClass.ItemService + "[@" + ConstClass.AttributeName + "='" + endPoint.Attributes[ConstClass.AttributeImplementationType].Value + "']");
                if (serviceNode == null)
                {
                    // The first endpoint for an implementation creates the service element, named
                    // after the implementation type.
                    serviceNode = xmlElement.OwnerDocument.CreateElement(ConstClass.ItemService);

                    XmlAttribute attribute = (XmlAttribute)xmlElement.OwnerDocument.CreateAttribute(ConstClass.AttributeName);
                    attribute.Value = endPoint.Attributes[ConstClass.AttributeImplementationType].Value;
                    serviceNode.Attributes.Append(attribute);

                    XmlAttribute attributeServiceBehaviorConfiguration = (XmlAttribute)xmlElement.OwnerDocument.CreateAttribute(ConstClass.AttributeBehaviorConfiguration);
                    // The service manager contract gets its own behavior and every other contract
                    // gets the default one. The metadata branch below may still overwrite this
                    // value.
                    if (endPoint.Attributes[ConstClass.AttributeContract].Value.Contains(ConstClass.ServiceManagerContract))
                    {
                        attributeServiceBehaviorConfiguration.Value = serviceBehaviorCollection[ConstClass.ServiceBehaviorServiceManager].Name;
                        serviceNode.Attributes.Append(attributeServiceBehaviorConfiguration);
                    }
                    else
                    {
                        attributeServiceBehaviorConfiguration.Value = serviceBehaviorCollection[ConstClass.DefaultServiceBehavior].Name;
                        serviceNode.Attributes.Append(attributeServiceBehaviorConfiguration);
                    }
                    // The service is attached to xmlElement before the endpoint is moved into it.
                    // This works because GenerateEndpoint created the endpoint in the same owner
                    // document, which AppendChild requires.
                    xmlElement.AppendChild(serviceNode);
                    serviceNode.AppendChild(endPoint);
                }
                else
                {
                    string contractName = endPoint.Attributes[ConstClass.AttributeContract].Value;
                    XmlNode otherEndpoint = serviceNode.SelectSingleNode("./" + ConstClass.ItemEndpoint + "[@" + ConstClass.AttributeContract + "='" + contractName + "']");
                    XmlNode host = serviceNode.SelectSingleNode("./" + ConstClass.ItemHost);
                    // Because && binds tighter than ||, two separate cases throw. The first is a
                    // second endpoint for the same non-service-manager contract in one service
                    // while metadata addresses were collected. The second is no metadata address
                    // collected while the service already has a host element.
                    if ((!contractName.Contains(ConstClass.ServiceManagerContract)) && endPointAddressCollectionToTest.Count > 0 && otherEndpoint != null || endPointAddressCollectionToTest.Count == 0 && host != null)
                    {
                        throw new MetaDataActivationException(string.Format(CultureInfo.InvariantCulture, ConstClass.MessageMetaDataAtivation, contractName));
                    }
                    serviceNode.AppendChild(endPoint);
                }

                // These attributes were only needed for the service lookup and naming above.
                // Removing them leaves a plain endpoint element.
                if (endPoint.HasAttribute(ConstClass.AttributeServiceBehaviorConfiguration))
                {
                    endPoint.Attributes.RemoveNamedItem(ConstClass.AttributeServiceBehaviorConfiguration);
                }

                if (endPoint.HasAttribute(ConstClass.AttributeImplementationType))
                {
                    endPoint.Attributes.RemoveNamedItem(ConstClass.AttributeImplementationType);
                }

                // Only endpoints whose address was recorded as a metadata base address give their
                // service a base address and a metadata behavior.
                if (endPointAddressCollectionToTest.Count > 0 && endPointAddressCollectionToTest.Contains(endPoint.Attributes[ConstClass.AttributeAddress].Value))
                {
                    // Skipped for IIS hosting when generateEndPointAddress is false. That same
                    // combination also empties the endpoint address at the end of the loop.
                    if (typeHost != TypeHost.ServicesHostIIS || generateEndPointAddress)
                    {
                        XmlNode hostNode = serviceNode.SelectSingleNode("./" + ConstClass.ItemHost);
                        XmlNode baseAddressesNode = null;
                        if (hostNode == null)
                        {
                            hostNode = serviceNode.OwnerDocument.CreateElement(ConstClass.ItemHost);

                            baseAddressesNode = serviceNode.OwnerDocument.CreateElement(ConstClass.ItemBaseAddresses);
                            hostNode.AppendChild(baseAddressesNode);

                            serviceNode.AppendChild(hostNode);
                        }
                        else
                        {
                            // An existing host element is expected to contain a base-addresses
                            // child, as the host elements created just above do.
                            baseAddressesNode = hostNode.SelectSingleNode("./" + ConstClass.ItemBaseAddresses);
                        }

                        // Adds each address once per service, so several endpoints sharing an
                        // address yield a single base-address entry.
                        if (baseAddressesNode.SelectSingleNode("./" + ConstClass.ItemAdd + "[@" + ConstClass.AttributeBaseAddress + "='" + endPoint.Attributes[ConstClass.AttributeAddress].Value + "']") == null)
                        {
                            XmlNode addNode = baseAddressesNode.OwnerDocument.CreateElement(ConstClass.ItemAdd);

                            XmlAttribute addAttribute = (XmlAttribute)addNode.OwnerDocument.CreateAttribute(ConstClass.AttributeBaseAddress);
                            addAttribute.Value = endPoint.Attributes[ConstClass.AttributeAddress].Value;
                            addNode.Attributes.Append(addAttribute);

                            baseAddressesNode.AppendChild(addNode);
                        }
                    }

                    // Replaces the behavior set at creation. The HTTP metadata behavior applies
                    // when the address contains the HTTP protocol constant, otherwise the HTTPS
                    // one.
                    if (endPoint.Attributes[ConstClass.AttributeAddress].Value.Contains(ConstClass.ProtocoleHttp))
                    {
                        serviceNode.Attributes[ConstClass.AttributeBehaviorConfiguration].Value = serviceBehaviorCollection[ConstClass.MetaDataServiceBehaviorHttp].Name;
                    }
                    else
                    {
                        serviceNode.Attributes[ConstClass.AttributeBehaviorConfiguration].Value = serviceBehaviorCollection[ConstClass.MetaDataServiceBehaviorHttps].Name;
                    }
                }
                // Emptied last, after the base-address and behavior steps have read the address.
                if (typeHost == TypeHost.ServicesHostIIS && !generateEndPointAddress)
                {
                    endPoint.Attributes[ConstClass.AttributeAddress].Value = string.Empty;
                }
            }
        }

        /// <summary>
        /// Appends client endpoints built from the consume groups directly under xmlElement. A
        /// fresh empty list goes to the generator, and null address, key and base-address lists
        /// turn off both duplicate filtering and metadata collection. As a result, every contract
        /// of every consume group yields an appended endpoint.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "serviceManagerAddressCollection")]
        internal void GenerateEndpointToConsume(List<string> serviceManagerAddressCollection, XmlElement xmlElement, Dictionary<string, ApplicationParameter> applicationParameterCollection, TypeHost typeHost)
        {
            foreach (XmlElement endPoint in EndPointGenerator.GenerateEndpointList(new List<string>(), ConfigurationType, Name,  ForcePersistentServices, xmlElement,  _consumeGroupCollection, applicationParameterCollection, null, null, typeHost, null, EndPointGeneratorType.Client, null))
            {
                if (endPoint.HasAttribute(ConstClass.AttributeServiceBehaviorConfiguration))
                {
                    endPoint.Attributes.RemoveNamedItem(ConstClass.AttributeServiceBehaviorConfiguration);
                }

                if (endPoint.HasAttribute(ConstClass.AttributeImplementationType))
                {
                    endPoint.Attributes.RemoveNamedItem(ConstClass.AttributeImplementationType);
                }
                xmlElement.AppendChild(endPoint);
            }
        }

    }

    /// <summary>
    /// Named set of contracts, and the generator makes one endpoint per contract. A group whose
    /// name equals the configuration name gets the service manager address form and a GUID-suffixed
    /// endpoint name.
    /// </summary>
    class ServiceGroup
    {
        internal string Name { get { return _name; } }

        internal Dictionary<string, Contract> ContractCollection
        {
            get { return _contractCollection; }
            set { _contractCollection = value; }
        }

        private readonly string _name = string.Empty;
        private Dictionary<string, Contract> _contractCollection = new Dictionary<string, Contract>();

        internal ServiceGroup(string name)
        {
            _name = name;
        }
    }
}
