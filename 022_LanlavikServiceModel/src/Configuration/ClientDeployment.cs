using System;
using System.Collections.Generic;
using System.Xml;

namespace Lanlavik.ServiceModel.Configuration
{
    /// <summary>
    /// Deployment used for passive client consumption, so generated endpoints must carry no
    /// service-side settings.
    /// </summary>
    internal class ClientDeployment : DeploymentConfiguration
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ClientDeployment"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="configurationType">Type of the configuration.</param>
        internal ClientDeployment(string name, string configurationType)
            : base(name, configurationType)
        {

        }


        /// <summary>
        /// Generates the endpoint.
        /// </summary>
        /// <param name="serviceManagerAddressCollection">service manager adress Collection</param>
        /// <param name="xmlElement">The XML element.</param>
        /// <param name="applicationParameterCollection">The application parameter collection.</param>
        internal void GenerateEndpoint(List<string> serviceManagerAddressCollection, XmlElement xmlElement, Dictionary<string, ApplicationParameter> applicationParameterCollection)
        {
            // Endpoints are generated as client endpoints for the services host tools; the
            // deployment's own name, type, persistence flag and groups drive the list.
            List<XmlElement> endpointList = EndPointGenerator.GenerateEndpointList(serviceManagerAddressCollection, ConfigurationType, this.Name, this.ForcePersistentServices, xmlElement, DeploymentGroupCollection, applicationParameterCollection, null, null, TypeHost.ServicesHostTools, null, EndPointGeneratorType.Client, null, true, false);
            foreach (XmlElement currentEndoint in endpointList)
            {
                //dans la mesure ou il s'agit d'une consommation passive, il ne peut pas y avoir de comportement de service
                //idem pour la propriété implementationType
                if (currentEndoint.HasAttribute(ConstClass.AttributeServiceBehaviorConfiguration))
                {
                    // A passively consumed endpoint cannot have a service behaviour, so the
                    // attribute is dropped before the element is attached.
                    currentEndoint.Attributes.RemoveNamedItem(ConstClass.AttributeServiceBehaviorConfiguration);
                }

                if (currentEndoint.HasAttribute(ConstClass.AttributeImplementationType))
                {
                    // Implementation type only has meaning on the hosting side, so it is removed
                    // for the same reason.
                    currentEndoint.Attributes.RemoveNamedItem(ConstClass.AttributeImplementationType);
                }

                // Appending moves the element into the target node; the endpoint list may shrink
                // while iterating if it is live over the same tree.
                xmlElement.AppendChild(currentEndoint);
            }
        }
    }
}
