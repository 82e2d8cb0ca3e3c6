using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.Deployment
{
    /// <summary>
    /// Former contract of the deployment service, still served to older clients.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IDeploymentServiceV1
    {
        /// <summary>The last setup available for the application and machine.</summary>
        [OperationContract]
        SimpleBusinessResult<SetupDescriptionV1> GetLastSetupInfo(DeploymentProviderInfosV1 infos);

        /// <summary>The stream of a setup.</summary>
        [OperationContract]
        SetupStreamResponseV1 GetSetup(GetSetupParametersV1 param);

        /// <summary>Records the last authentication of an application.</summary>
        [OperationContract]
        SimpleBusinessResult SetLastAuthenticateInfos(LastAuthenticateInformationsV1 lastAuthenticateInformations);

        /// <summary>Updates the client identifier of an application.</summary>
        [OperationContract]
        SimpleBusinessResult UpdateClientId(string applicationName, string clientId);

        /// <summary>The setup service parameters of an application.</summary>
        [OperationContract]
        SimpleBusinessResult<DeploymentParametersV1> GetDeploymentParameters(string applicationName);

        /// <summary>The setup service parameters of a version of an application.</summary>
        [OperationContract]
        SimpleBusinessResult<DeploymentParametersV1> GetVersionnedDeploymentParameters(string applicationName, string version);

        /// <summary>Saves the setup service parameters of an application.</summary>
        [OperationContract]
        SimpleBusinessResult SetDeploymentParameters(DeploymentParametersV1 parameters);
    }
}
