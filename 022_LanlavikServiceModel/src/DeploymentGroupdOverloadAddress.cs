/*
 * Configuration hook that finds deployment groups by name and gives each one a specific address.
 * It can also force one binding configuration onto all of that group's endpoints.
 */
using System.Collections.Generic;
using System.ServiceModel.Configuration;
using Lanlavik.Progiciel.ServiceModel.Configuration;

namespace Lanlavik.ServiceModel
{
    internal class DeploymentGroupdOverloadAddress : IServiceProviderManagementEvents
    {
        private readonly string _deploymentGroupName;
        private readonly string _address;
        private readonly string _parameterName;

        /// <summary>
        /// Passes a null parameter name, which leaves the groups' endpoint bindings untouched.
        /// </summary>
        public DeploymentGroupdOverloadAddress(string deploymentGroupName, string address)
            : this(deploymentGroupName, address, null)
        {
        }

        public DeploymentGroupdOverloadAddress(string deploymentGroupName, string address, string parameterName)
        {
            this._address = address;
            this._parameterName = parameterName;
            this._deploymentGroupName = deploymentGroupName;
        }

        #region IServiceProviderManagementEvents Members

        public void ClientConfigurationConfigLoading(IEnumerable<DeploymentGroupConfig> deploymentGroupConfiguration)
        {
            foreach (DeploymentGroupConfig item in deploymentGroupConfiguration)
            {
                // The name comparison is exact, and every group with that name is updated, not
                // only the first.
                if (item.Name == this._deploymentGroupName)
                {
                    item.SpecificAddress = this._address;
                    // The binding override applies only when a non-empty parameter name was
                    // supplied.
                    if (!string.IsNullOrEmpty(this._parameterName))
                    {
                        foreach (ChannelEndpointElement endpoint in item.EndPointElements)
                        {
                            // BindingConfiguration names the WCF binding configuration used by the
                            // endpoint, and every endpoint of the group receives the same one.
                            endpoint.BindingConfiguration = this._parameterName;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Unhandled service exceptions are deliberately ignored.
        /// </summary>
        public void UnhandledServiceException(UnhandledServiceException unhandledServiceException)
        {
        }

        #endregion
    }
}
