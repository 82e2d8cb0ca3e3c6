using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;

namespace Lanlavik.Deployment
{
    /// <summary>
    /// Contract of the updater's deployment service: most relevant update, package stream, updater settings, registered updates.
    /// </summary>
    [ServiceContract]
    public interface IDeploymentServiceV2
    {
        /// <summary>The most relevant update of the kinds asked for the application and machine, or none.</summary>
        [OperationContract]
        SimpleBusinessResult<SetupDescriptionV1> GetMostRelevantUpdateDescription(DeploymentProviderInfosV1 infos, UpdateKindFiltersV1 filter);

        /// <summary>The stream of an update package.</summary>
        [OperationContract]
        SetupStreamResponseV1 GetUpdatePackageByStream(GetSetupParametersV1 param);

        /// <summary>The updater's settings of the application, or none.</summary>
        [OperationContract]
        SimpleBusinessResult<ApplicationUpdaterSettingsV1> GetUpdaterSettings(string applicationName, string applicationPath);

        /// <summary>Saves the updater's settings of an application.</summary>
        [OperationContract]
        SimpleBusinessResult SetUpdaterSettings(ApplicationUpdaterSettingsV1 settings);

        /// <summary>The updates the updater registered for the application.</summary>
        [OperationContract]
        SimpleBusinessResult<List<ControllableUpdateDescriptionV1>> GetRegisteredUpdates(string applicationName, string applicationPath);

        /// <summary>Records the outcome of a parameter update.</summary>
        [OperationContract]
        SimpleBusinessResult LogParameterUpdateState(string applicationName, string applicationPath, Guid paramId, bool isSuccess, string errorMessage);
    }
}
