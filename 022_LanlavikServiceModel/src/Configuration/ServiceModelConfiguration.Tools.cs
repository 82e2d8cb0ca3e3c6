/*
 * Turns deployment groups into endpoint XML elements for a service model configuration.
 * GenerateEndpointList walks every deployment group and resolves its application parameter,
 * optionally swapping in a non-secure one. It computes a base address from either the group's
 * explicit address or its binding, machine, application, extended name and version, and builds
 * binding and behavior attributes shared by the group. For server output it emits one service
 * manager endpoint per distinct base address, then one endpoint per contract of each service
 * group, adding client headers, DNS identities and extended-endpoint records as each case
 * requires. The caller's address, key and base-address lists are updated in place and used to skip
 * endpoints already produced.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Xml;
using Lanlavik.Collections;
using Lanlavik;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.ServiceModel.Configuration
{
    static class EndPointGenerator
    {
        /// <summary>
        /// Returns endpoint elements created in xmlElement's owner document but not attached;
        /// callers place them. Each group's Parameter must be a key of
        /// applicationParameterCollection or the indexer throws. serviceManagerAddressCollection
        /// must be non-null for server output. The address, key, base-address and extended lists
        /// may be null, which switches off the matching tracking.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1505:AvoidUnmaintainableCode")]
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        internal static List<XmlElement> GenerateEndpointList(List<string> serviceManagerAddressCollection, ConfigurationType configurationType, string configName, bool forcePersistentServices, XmlElement xmlElement, Dictionary<string, DeploymentGroup> deploymentGroupCollection, Dictionary<string, ApplicationParameter> applicationParameterCollection, List<string> endPointAddressCollection, List<string> endPointKeyCollection, TypeHost typeHost, List<string> baseAddressCollection, EndPointGeneratorType endPointGeneratorType, List<XmlElement> extendedEndPointElementList, bool generateEndPointAddress = true, bool forceNonSecureServices = false)
        {
            // A separate document holds the extended-endpoint records, so attributes copied into
            // them go through ImportNode rather than being shared with the configuration document.
            XmlDocument xmlTempDocument = new XmlDocument();
            List<XmlElement> returnElement = new List<XmlElement>();
            string machineName = string.Empty;

            foreach (DeploymentGroup deploymendGroup in deploymentGroupCollection.Values)
            {

                ApplicationParameter deploymentGroupParameter = applicationParameterCollection[deploymendGroup.Parameter];

                // For server output with forceNonSecureServices, a parameter counts as secured if
                // SecurityModeValue is On or its binding security is not None. Such a parameter is
                // swapped for its non-secure parameter, which must exist.
                if (endPointGeneratorType == EndPointGeneratorType.Server && forceNonSecureServices == true)
                {
                    if (deploymentGroupParameter.SecurityModeValue == SecurityModeValue.On || deploymentGroupParameter.BaseParameter.Binding.Security != SecurityMode.None)
                    {
                        if (deploymentGroupParameter.NonSecureApplicationParameter == null)
                            throw new InvalidOperationException("deploymentGroupParameter.NonSecureApplicationParameter is null");

                        deploymentGroupParameter = deploymentGroupParameter.NonSecureApplicationParameter;
                    }
                }

                //Paramétres généraux de l'url
                bool specificAddress = false;
                string deploymentGroupEndPointAddressProtocole = string.Empty;
                machineName = deploymendGroup.MachineAddress;

                // An explicit group address is used verbatim as the base and marks the group as
                // specific. That flag changes how endpoint addresses, the service manager address
                // and client headers are built.
                if (!string.IsNullOrEmpty(deploymendGroup.Address))
                {
                    deploymentGroupEndPointAddressProtocole = deploymendGroup.Address;
                    specificAddress = true;
                }
                else
                {
                    var deploymentGroupParameterBinding = deploymentGroupParameter.BaseParameter.Binding.BindingType;
                    var deploymentGroupParameterBindingSecurity = deploymentGroupParameter.BaseParameter.Binding.Security;

                    // SecurityModeValue only affects the choice between HTTP and HTTPS here:
                    // Default keeps the binding's security, On forces Transport and Off forces
                    // None.
                    switch (deploymentGroupParameter.SecurityModeValue)
                    {
                        case SecurityModeValue.Default:
                            deploymentGroupParameterBindingSecurity = deploymentGroupParameter.BaseParameter.Binding.Security;
                            break;
                        case SecurityModeValue.On:
                            deploymentGroupParameterBindingSecurity = SecurityMode.Transport;
                            break;
                        case SecurityModeValue.Off:
                            deploymentGroupParameterBindingSecurity = SecurityMode.None;
                            break;
                    }

                    // Binding types other than named pipe, TCP, basic HTTP and web HTTP add no
                    // protocol prefix, so their base starts with the machine address.
                    if (deploymentGroupParameterBinding == BindingType.netNamedPipeBinding)
                        deploymentGroupEndPointAddressProtocole += ConstClass.ProtocoleNetNamedPipe;
                    else if (deploymentGroupParameterBinding == BindingType.netTcpBinding)
                    {
                        deploymentGroupEndPointAddressProtocole += ConstClass.ProtocoleNetTcp;
                    }
                    else if (IsHttpBinding(deploymentGroupParameterBinding))
                    {
                        if (deploymentGroupParameterBindingSecurity == SecurityMode.None)
                            deploymentGroupEndPointAddressProtocole += ConstClass.ProtocoleHttp;
                        else
                            deploymentGroupEndPointAddressProtocole += ConstClass.ProtocoleHttps;
                    }

                    // The base is the protocol, then machine address, '/', application name, '-'
                    // plus extended name when present, version and a trailing '/'. For example,
                    // machine m1, application App, extended name X and version V2 give m1/App-XV2/
                    // after the protocol; with a blank extended name it is m1/AppV2/.
                    deploymentGroupEndPointAddressProtocole += deploymendGroup.MachineAddress + "/" + deploymendGroup.ApplicationName + ((string.IsNullOrWhiteSpace(deploymendGroup.ExtendedName)) ? string.Empty : "-" + deploymendGroup.ExtendedName) + deploymendGroup.Version + "/";
                }

                string deploymentGroupParameterBaseParameterName = deploymentGroupParameter.BaseParameter.Name;



                //Attributes communs aux endpoints
                XmlAttribute attributeBinding = (XmlAttribute)xmlElement.OwnerDocument.CreateAttribute(ConstClass.AttributeBinding);
                // The binding attribute carries the binding type enum's name.
                string value = deploymentGroupParameter.BaseParameter.Binding.BindingType.ToString();
                if (!string.IsNullOrEmpty(value))
                    attributeBinding.Value = value;

                XmlAttribute attributeBindingConfiguration = (XmlAttribute)xmlElement.OwnerDocument.CreateAttribute(ConstClass.AttributeBindingConfiguration);
                // Configuration names come from the base parameter's names. For the binding, the
                // base parameter's name is replaced with the effective parameter's name; for the
                // behavior, with the group's Parameter key. These two differ once a non-secure
                // parameter has been swapped in.
                value = deploymentGroupParameter.BaseParameter.Binding.Name.Replace(deploymentGroupParameterBaseParameterName, deploymentGroupParameter.Name);
                if (!string.IsNullOrEmpty(value))
                    attributeBindingConfiguration.Value = value;

                XmlAttribute attributeBehaviorConfiguration = (XmlAttribute)xmlElement.OwnerDocument.CreateAttribute(ConstClass.AttributeBehaviorConfiguration);
                value = deploymentGroupParameter.BaseParameter.EndPointBehavior.Name.Replace(deploymentGroupParameterBaseParameterName, deploymendGroup.Parameter);
                if (!string.IsNullOrEmpty(value))
                    attributeBehaviorConfiguration.Value = value;

                //Adresse du endpoint de Service Manager

                string deploymentGroupEndPointAddressProtocoleService = deploymentGroupEndPointAddressProtocole;
                machineName = deploymendGroup.MachineAddress;

                if (specificAddress)
                {
                    machineName = StringHelper.ExtractWord(3, deploymendGroup.Address, "/");
                    int slashPosition = 0;
                    for (int i = 0; i < 3; i++)
                    {
                        slashPosition = deploymentGroupEndPointAddressProtocole.IndexOf("/", slashPosition + 1, StringComparison.Ordinal);
                    }

                    deploymentGroupEndPointAddressProtocoleService = deploymentGroupEndPointAddressProtocole.Remove(slashPosition) + "/";
                }

                // A service manager endpoint is produced only for a base not yet in the shared
                // list, compared case-insensitively. Groups sharing a base, in this call or
                // earlier ones, therefore produce it once.
                if (endPointGeneratorType == EndPointGeneratorType.Server && !serviceManagerAddressCollection.Contains(deploymentGroupEndPointAddressProtocoleService, new StringCaseInsensitiveComparer()))
                {
                    serviceManagerAddressCollection.Add(deploymentGroupEndPointAddressProtocoleService);

                    XmlAttribute attributeBindingConfigurationService = (XmlAttribute)xmlElement.OwnerDocument.CreateAttribute(ConstClass.AttributeBindingConfiguration);
                    attributeBindingConfigurationService.Value = deploymentGroupParameter.BaseParameter.BindingServiceManager.Name.Replace(deploymentGroupParameterBaseParameterName, deploymentGroupParameter.Name);

                    XmlAttribute attributeBehaviorConfigurationService = (XmlAttribute)xmlElement.OwnerDocument.CreateAttribute(ConstClass.AttributeBehaviorConfiguration);
                    attributeBehaviorConfigurationService.Value = deploymentGroupParameter.BaseParameter.EndPointBehaviorServiceManager.Name.Replace(deploymentGroupParameterBaseParameterName, deploymendGroup.Parameter);

                    // IIS hosting selects a different service manager implementation type.
                    string serviceManagerImplementation = ConstClass.ServiceManagerImplementation;
                    if (typeHost == TypeHost.ServicesHostIIS)
                        serviceManagerImplementation = ConstClass.ServiceManagerImplementationIIS;

                    // Passing the configuration name as both name and service group makes
                    // GenerateEndpoint use the service manager address form and a GUID-suffixed
                    // name.
                    XmlElement endPointService = GenerateEndpoint(xmlElement, specificAddress, deploymentGroupEndPointAddressProtocoleService, configName, deploymendGroup.Name, configName, ConstClass.ServiceManagerContract, serviceManagerImplementation, configurationType, false, attributeBinding, attributeBindingConfigurationService, attributeBehaviorConfigurationService);

                    // When addresses are not generated, the key leaves the address and binding
                    // configuration empty, so such endpoints compare by binding and contract
                    // alone.
                    string endPointServiceUniqueMetadataKey = GenerateEndPointUniqueKey(generateEndPointAddress ? deploymentGroupEndPointAddressProtocoleService : string.Empty, attributeBinding.Value, ConstClass.ServiceManagerContract, generateEndPointAddress ? attributeBindingConfigurationService.Value : string.Empty, string.Empty);

                    // HTTPS endpoints get a DNS identity in every case except server output hosted
                    // on IIS.
                    if (deploymentGroupEndPointAddressProtocole.Contains(ConstClass.ProtocoleHttps))
                    {
                        if (endPointGeneratorType == EndPointGeneratorType.Client || typeHost != TypeHost.ServicesHostIIS)
                        {
                            XmlElement identity = GenerateIdentity(machineName, xmlElement);
                            endPointService.AppendChild(identity);
                        }
                    }
                    if ((typeHost == TypeHost.ServicesHostIIS && !generateEndPointAddress && endPointKeyCollection != null) && endPointKeyCollection.Contains(endPointServiceUniqueMetadataKey, new StringCaseInsensitiveComparer()))
                    {
                        //Ignore dans ce cas le endpoint lors du referencement automatique de service
                    }
                    else
                    {
                        // Ne pas ajouter le endpoint webhttpbinding sur IIS ceux sont les gets pour les regles UI
                        if ((typeHost != TypeHost.ServicesHostIIS || generateEndPointAddress || attributeBinding == null || attributeBinding.Value == null || !attributeBinding.Value.Equals(typeof(WebHttpBinding).Name, StringComparison.OrdinalIgnoreCase)))
                        {
                            // Added unless the host is IIS, addresses are not generated and the
                            // binding is webHttpBinding, compared case-insensitively with the
                            // WebHttpBinding type name.
                            returnElement.Add(endPointService);
                            if (endPointKeyCollection != null)
                            {
                                endPointKeyCollection.Add(endPointServiceUniqueMetadataKey);
                            }
                        }
                    }
                }

                // Every contract of every service group yields one endpoint. It is persistent if
                // the group or forcePersistentServices says so.
                foreach (ServiceGroup serviceGroup in deploymendGroup.ServiceGroupCollection.Values)
                {
                    foreach (Contract contract in serviceGroup.ContractCollection.Values)
                    {
                        XmlElement endPoint = GenerateEndpoint(xmlElement, specificAddress, deploymentGroupEndPointAddressProtocole, configName, deploymendGroup.Name, serviceGroup.Name, contract.Name, contract.ImplementationType, configurationType, deploymendGroup.PersistentService || forcePersistentServices, attributeBinding, attributeBindingConfiguration, attributeBehaviorConfiguration);
                        // pour les address statiques en client
                        if (endPointGeneratorType == EndPointGeneratorType.Client && specificAddress)
                        {
                            // Client endpoints with an explicit address get SpecificAddress
                            // headers. Otherwise, a group that requests the application directory
                            // gets a RequestAppDirectory header.
                            endPoint.AppendChild(GenerateHeadersEndPointClientForSpecificAddress(deploymendGroup.ApplicationName, deploymendGroup.Version, deploymendGroup.Name, endPoint));
                        }
                        else if (endPointGeneratorType == EndPointGeneratorType.Client && deploymendGroup.RequestAppDirectory)
                        {
                            endPoint.AppendChild(GenerateHeadersEndPointClientForAppDirectory(deploymendGroup.RequestAppDirectory, endPoint));
                        }

                        // Set only when a public machine address was recorded for this endpoint,
                        // so that the DNS identity below uses the public name instead of the
                        // internal machine address.
                        string optionnalPublicMachineAddressToUse = null;
                        if (endPointGeneratorType == EndPointGeneratorType.Server)
                        {
                            //Injection des éléments extendedEndpoint dans la liste
                            if (extendedEndPointElementList != null)
                            {
                                // Each server endpoint gets a record carrying its name. The record
                                // is added even when no public or real address is attached to it.
                                XmlElement extendedEndpointElement = xmlTempDocument.CreateElement(ConstClass.ItemExtendedEndpoint);
                                extendedEndpointElement.Attributes.Append(xmlTempDocument.ImportNode(endPoint.Attributes[ConstClass.AttributeName], true) as XmlAttribute);
                                if (endPoint.Attributes != null && endPoint.Attributes[ConstClass.AttributeAddress] != null && !string.IsNullOrEmpty(endPoint.Attributes[ConstClass.AttributeAddress].Value))
                                {
                                    if (!specificAddress && !string.IsNullOrWhiteSpace(deploymendGroup.OptionnalPublicMachineAddress) && !string.IsNullOrEmpty(deploymendGroup.MachineAddress))
                                    {
                                        // Every occurrence of the machine address in the endpoint
                                        // address is replaced. For example, m1/App/G/C.svc with
                                        // public name p1 becomes p1/App/G/C.svc.
                                        string publicAddress = endPoint.Attributes[ConstClass.AttributeAddress].Value.Replace(deploymendGroup.MachineAddress, deploymendGroup.OptionnalPublicMachineAddress);
                                        XmlAttribute attributePublicAddress = (XmlAttribute)xmlTempDocument.CreateAttribute(ConstClass.AttributePublicAddress);
                                        attributePublicAddress.Value = publicAddress;
                                        extendedEndpointElement.Attributes.Append(attributePublicAddress);
                                        optionnalPublicMachineAddressToUse = deploymendGroup.OptionnalPublicMachineAddress;
                                    }

                                    //Pour mettre à jours les url de métadata dans le cas du hosting sur IIS attention cela ne peut marcher que dans le webconfig
                                    if (endPointGeneratorType == EndPointGeneratorType.Server && typeHost == TypeHost.ServicesHostIIS)
                                    {
                                        // For IIS hosting, the record also carries the endpoint's
                                        // real address.
                                        extendedEndpointElement.Attributes.Append(xmlTempDocument.ImportNode(endPoint.Attributes[ConstClass.AttributeAddress], true) as XmlAttribute);
                                    }
                                }
                                extendedEndPointElementList.Add(extendedEndpointElement);
                            }
                        }

                        // Only metadata-enabled groups of FAH configurations contribute addresses
                        // to this list.
                        if (baseAddressCollection != null && deploymendGroup.MetaData && configurationType == ConfigurationType.FAH)
                        {
                            baseAddressCollection.Add(endPoint.Attributes[ConstClass.AttributeAddress].Value);
                        }
                        if (deploymentGroupEndPointAddressProtocole.Contains(ConstClass.ProtocoleHttps))
                        {
                            if (endPointGeneratorType == EndPointGeneratorType.Client || typeHost != TypeHost.ServicesHostIIS)
                            {
                                var machineNameToUse = machineName;
                                if (!string.IsNullOrEmpty(optionnalPublicMachineAddressToUse))
                                {
                                    machineNameToUse = optionnalPublicMachineAddressToUse;
                                }

                                XmlElement identity = GenerateIdentity(machineNameToUse, xmlElement);
                                endPoint.AppendChild(identity);
                            }
                        }

                        string endPointAddress = endPoint.Attributes[ConstClass.AttributeAddress].Value;
                        // This key omits the address, so endpoints with the same binding, binding
                        // configuration and contract match whatever their address.
                        string endPointUniqueKey = GenerateEndPointUniqueKey(string.Empty, attributeBinding.Value, contract.Name, attributeBindingConfiguration.Value, string.Empty);

                        //IIS a t'il déjà ajouté l'endpoint si le host est sur IIS issu des appels facades ?
                        if (endPointAddressCollection == null || !endPointAddressCollection.Contains(endPointAddress))
                        {
                            //De plus vérifit le endpoint n'ait pas déjà été identifié
                            if ((endPointGeneratorType != EndPointGeneratorType.Server || typeHost != TypeHost.ServicesHostIIS) || generateEndPointAddress || (endPointKeyCollection == null || !endPointKeyCollection.Contains(endPointUniqueKey)))
                            {
                                // An endpoint is kept when its address is new or no address list
                                // was given. For IIS-hosted server output without generated
                                // addresses, its key must also be new. Accepted endpoints are
                                // recorded in both lists so later groups and calls skip them.
                                returnElement.Add(endPoint);

                                if (endPointKeyCollection != null)
                                {
                                    endPointKeyCollection.Add(endPointUniqueKey);
                                }
                                if (endPointAddressCollection != null)
                                {
                                    endPointAddressCollection.Add(endPointAddress);
                                }

                            }
                        }
                    }
                }
            }

            return returnElement;
        }

        /// <summary>
        /// Only these two binding types choose between the HTTP and HTTPS protocol constants.
        /// </summary>
        private static bool IsHttpBinding(BindingType bindingType)
        {
            return (bindingType == BindingType.basicHttpBinding || bindingType == BindingType.webHttpBinding);
        }

        /// <summary>
        /// With a specific address the base is used as is. Otherwise the address is base +
        /// deployment group + '/' + contract + '.svc', or base + the service manager segment when
        /// name equals serviceGroup. The name is configurationType_name[_persistent]_contract, e.g.
        /// FAH, Cfg, persistent, IOrder give FAH_Cfg_persistent_IOrder. Service manager endpoints
        /// instead get the contract plus a new GUID, so their names differ on every run.
        /// </summary>
        private static XmlElement GenerateEndpoint(XmlElement xmlElement, bool specificAddress, string endPointBaseAddress, string name, string deploymentGroup, string serviceGroup, string contractName, string contractImplementation, ConfigurationType configurationType, bool persistentService, XmlAttribute attributeBinding, XmlAttribute attributeBindingConfiguration, XmlAttribute attributeBehaviorConfiguration)
        {

            XmlElement endPoint = xmlElement.OwnerDocument.CreateElement(ConstClass.ItemEndpoint);

            XmlAttribute attribute = (XmlAttribute)xmlElement.OwnerDocument.CreateAttribute(ConstClass.AttributeAddress);
            if (specificAddress)
            {
                attribute.Value = endPointBaseAddress;
            }
            else
            {
                if (name != serviceGroup)
                    attribute.Value = endPointBaseAddress + deploymentGroup + "/" + contractName + ".svc";
                else
                    attribute.Value = endPointBaseAddress + ConstClass.ServiceManager + "/" + contractName + ".svc";
            }

            endPoint.Attributes.Append(attribute);

            attribute = (XmlAttribute)xmlElement.OwnerDocument.CreateAttribute(ConstClass.AttributeName);
            if (name != serviceGroup)
                attribute.Value = configurationType + "_" + name + (persistentService ? "_persistent" : "") + "_" + contractName;
            else
                attribute.Value = contractName + "-" + Guid.NewGuid().ToString();
            endPoint.Attributes.Append(attribute);

            attribute = (XmlAttribute)xmlElement.OwnerDocument.CreateAttribute(ConstClass.AttributeContract);
            attribute.Value = contractName;
            endPoint.Attributes.Append(attribute);

            attribute = (XmlAttribute)xmlElement.OwnerDocument.CreateAttribute(ConstClass.AttributeImplementationType);
            attribute.Value = contractImplementation;
            endPoint.Attributes.Append(attribute);

            // The shared attributes are cloned because an attribute node can belong to only one
            // element, and the same instances are reused for every endpoint of the group.
            if (!string.IsNullOrEmpty(attributeBinding.Value))
                endPoint.Attributes.Append((XmlAttribute)attributeBinding.Clone());

            if (attributeBindingConfiguration != null && !string.IsNullOrEmpty(attributeBindingConfiguration.Value))
                endPoint.Attributes.Append((XmlAttribute)attributeBindingConfiguration.Clone());

            if (attributeBehaviorConfiguration != null && !string.IsNullOrEmpty(attributeBehaviorConfiguration.Value))
                endPoint.Attributes.Append((XmlAttribute)attributeBehaviorConfiguration.Clone());

            return endPoint;
        }

        /// <summary>
        /// Fixed field order, with null and empty giving the same empty field. For example, binding
        /// netTcpBinding, contract IOrder and binding configuration B1 give
        /// address:;bindingConfiguration:B1;bindingName:;bindingNamespace:;bindingSectionName:netTcpBinding;contractType:IOrder;kind:;endpointConfiguration:;behaviorConfiguration:;
        /// </summary>
        private static string GenerateEndPointUniqueKey(string address, string binding, string contract, string bindingConfiguration, string behaviorConfiguration)
        {
            return "address:" + ((string.IsNullOrEmpty(address)) ? string.Empty : address) + ";" +
                  "bindingConfiguration:" + ((string.IsNullOrEmpty(bindingConfiguration)) ? string.Empty : bindingConfiguration) + ";" +
                  "bindingName:;" +
                  "bindingNamespace:;" +
                  "bindingSectionName:" + ((string.IsNullOrEmpty(binding)) ? string.Empty : binding) + ";" +
                  "contractType:" + ((string.IsNullOrEmpty(contract)) ? string.Empty : contract) + ";" +
                  "kind:;" +
                  "endpointConfiguration:;" +
                                    "behaviorConfiguration:" + ((string.IsNullOrEmpty(behaviorConfiguration)) ? string.Empty : behaviorConfiguration) + ";";
        }

        /// <summary>
        /// The child elements are named SpecificAddress, application name plus version, and the
        /// group name. These must be valid XML names or CreateElement throws.
        /// </summary>
        private static XmlElement GenerateHeadersEndPointClientForSpecificAddress(string applicationName, string version, string deploymentGroupName, XmlElement parentElement)
        {
            XmlElement returnElement = parentElement.OwnerDocument.CreateElement("headers");
            XmlElement element = parentElement.OwnerDocument.CreateElement("SpecificAddress");
            returnElement.AppendChild(element);
            element = parentElement.OwnerDocument.CreateElement(applicationName + version);
            returnElement.AppendChild(element);
            element = parentElement.OwnerDocument.CreateElement(deploymentGroupName);
            returnElement.AppendChild(element);

            return returnElement;
        }

        /// <summary>
        /// The second child is named by bool.ToString, so it is True or False; the only shown
        /// caller passes true.
        /// </summary>
        private static XmlElement GenerateHeadersEndPointClientForAppDirectory(bool requestAppDirectory, XmlElement parentElement)
        {
            XmlElement returnElement = parentElement.OwnerDocument.CreateElement("headers");
            XmlElement element = parentElement.OwnerDocument.CreateElement("RequestAppDirectory");
            returnElement.AppendChild(element);
            element = parentElement.OwnerDocument.CreateElement(requestAppDirectory.ToString());
            returnElement.AppendChild(element);

            return returnElement;
        }

        /// <summary>
        /// The dns value is word 1 of machineAddress split on ':', as returned by
        /// StringHelper.ExtractWord.
        /// </summary>
        private static XmlElement GenerateIdentity(string machineAddress, XmlElement parentElement)
        {
            XmlElement identity = parentElement.OwnerDocument.CreateElement("identity");
            XmlElement element = parentElement.OwnerDocument.CreateElement("dns");
            XmlAttribute attribute = (XmlAttribute)parentElement.OwnerDocument.CreateAttribute("value");
            attribute.Value = StringHelper.ExtractWord(1, machineAddress, ":");
            element.Attributes.Append(attribute);
            identity.AppendChild(element);
            return identity;
        }

    }
}
