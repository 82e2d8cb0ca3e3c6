/*
 * Client-side configuration hook that sends every deployment group offering a given contract to a
 * chosen machine address. The configuration loader calls ClientConfigurationConfigLoading with the
 * deployment groups it has loaded. Each group whose Contracts list holds the stored contract name
 * gets its MachineAddress overwritten in place. Unhandled service exceptions are ignored.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Progiciel.ServiceModel.Configuration;

namespace Lanlavik.ServiceModel
{
    /// <summary>
    /// <para>Use the ConfigurationServiceEndPointProvider class in the configuration file of a client (and only a client).</para>
    /// <para>You can implicitly call a machine address by specifying that address in the ContractName property ContractNameOverloadMachineAddress.</para>
    /// </summary>
    public class ContractNameOverloadMachineAddress : IServiceProviderManagementEvents
    {
        /// <summary>
        /// Both values are set once by the constructor, which replaces these empty-string
        /// initializers with whatever is passed, including null.
        /// </summary>
        private readonly string _machineAddress = string.Empty;
        private readonly string _contractName = string.Empty;
        /// <summary>
        /// Initializes a new instance of the ContractNameOverloadMachineAddress class.
        /// </summary>
        /// <param name="machineAddress">Name or IP address of a computer, specify null to use localhost </param>
        /// <param name="contractName">Contract or service interface</param>
        public ContractNameOverloadMachineAddress(string machineAddress, string contractName)
        {
            this._machineAddress = machineAddress;
            this._contractName = contractName;
        }

        #region IServiceProviderManagementEvents Membres
        /// <summary>
        /// Called when ConfigurationServiceEndPointProvider to analyze engine intercepts a service
        /// </summary>
        /// <param name="deploymentGroupConfiguration"></param>
        public void ClientConfigurationConfigLoading(IEnumerable<DeploymentGroupConfig> deploymentGroupConfiguration)
        {
            // A null collection is accepted and leaves the configuration unchanged.
            if (deploymentGroupConfiguration != null)
            {
                foreach (DeploymentGroupConfig item in deploymentGroupConfiguration)
                {
                    foreach (string contract in item.Contracts)
                    {
                        // This is exact, case-sensitive string equality. A group that lists the
                        // contract twice is assigned the same address twice, with the same
                        // outcome.
                        if (contract == this._contractName)
                        {
                            // The enumerated group is changed directly, so a group can match on
                            // any of its contracts and every matching group receives the same
                            // address.
                            item.MachineAddress = this._machineAddress;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Not used.
        /// </summary>
        /// <param name="ex"></param>
        public void UnhandledServiceException(UnhandledServiceException ex)
        {
            // ne rien faire.
        }

        #endregion
    }
}
