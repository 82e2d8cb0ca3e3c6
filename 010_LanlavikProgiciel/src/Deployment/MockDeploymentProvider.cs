using Lanlavik.Deployment;

namespace Lanlavik.Progiciel.Deployment
{
    #region using directives

    using System;
    using System.Diagnostics.CodeAnalysis;
    using Lanlavik.ComponentModel;
    using Lanlavik.Data;
    using Lanlavik.Data.Deployment;

    #endregion using directives

    /// <summary>
    /// Mock deployment provider
    /// </summary>
    public class MockDeploymentProvider : IDeploymentProvider
    {
        #region public fields
        /// <summary>
        /// description of an instance of this object
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2211:NonConstantFieldsShouldNotBeVisible")]
        public static ObjectDescription<MockDeploymentProvider> Description = new ObjectDescription<MockDeploymentProvider>(ObjectScope.Transient);
        #endregion

        #region public methods

        /// <summary>
        /// Checks the and prepare available updates.
        /// </summary>
        /// <param name="applicationInfos">The application infos.</param>
        /// <param name="filter">The filter</param>
        /// <param name="br">A Business result containing if necessary the update preparation error</param>
        /// <returns></returns>
        public bool CheckAndPrepareAvailableUpdates(ApplicationDescription applicationInfos, UpdateKindFiltersV1 filter, out BusinessResult br)
        {
            // Always reports that no update is available, and gives no result object; callers must
            // allow for a null br.
            br = null;
            return false;
        }

        /// <summary>
        /// Launches the setup if exist.
        /// </summary>
        /// <param name="isForcedUpdate">if set to <c>true</c> [is forced update].</param>
        /// <param name="isQuietUpdate">if set to <c>true</c> [is quiet update].</param>
        public void LaunchSetupIfExist(bool isForcedUpdate = false, bool isQuietUpdate = false)
        {
        }

        /// <summary>
        /// Gets the setup run context.
        /// </summary>
        public void GetSetupRunContext()
        { }

        /// <summary>
        /// Cancels the setup.
        /// </summary>
        public void CancelSetup()
        { }
        #endregion

        #region IDeploymentProvider Members

        /// <summary>
        /// Gets the deployment provider infos.
        /// </summary>
        /// <param name="applicationInfos">The application infos.</param>
        /// <returns>A model instance of DeploymentProviderInfos</returns>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "applicationInfos")]
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
        public DeploymentProviderInfos GetDeploymentProviderInfos(ApplicationDescription applicationInfos)
        {
            // Returning null makes callers such as
            // CurrentProviderInfos.GetExternalDeploymentProviderInfos throw when this provider is
            // active.
            return null;
        }

        /// <summary>
        /// Sets the last authentication informations.
        /// </summary>
        /// <param name="applicationName">Name of the application.</param>
        /// <param name="applicationPath">Updateds the path of the sites folder on disk.</param>
        /// <param name="clientId">The client id.</param>
        /// <param name="currentVersion">The current version.</param>
        /// <param name="identificationKind">Kind of the identification.</param>
        /// <param name="modelId">The model id.</param>
        /// <param name="serviceRevision">The service revision.</param>
        public void SetLastAuthenticationInformations(string applicationName, string applicationPath, string clientId, Version currentVersion, IdentificationKind identificationKind, string modelId, int clientLayerRevision, int serviceRevision)
        {
            
        }

        /// <summary>
        /// Gets the model key.
        /// </summary>
        /// <returns></returns>
        public string GetModelKey()
        {
            // A null model key is passed on unchanged to SetLastAuthenticationInformations, which
            // does nothing here.
            return null;
        }

        /// <summary>
        /// Checks the and prepare patch updates.
        /// </summary>
        /// <param name="applicationInfos">The application infos.</param>
        /// <param name="br">A Business result containing if necessary the update preparation error</param>
        /// <returns>
        /// A model instance of BusinessResult
        /// </returns>
        public bool CheckAndPreparePatchUpdates(ApplicationDescription applicationInfos, out BusinessResult br)
        {
            // Same contract as CheckAndPrepareAvailableUpdates: false with a null result.
            br = null;
            return false;
        }

        /// <summary>
        /// Checks if the notification means exists and start action request if necessary.
        /// </summary>
        /// <param name="applicationName">Name of the application.</param>
        /// <param name="applicationPath">Path of the application.</param>
        /// <returns>
        /// <see langword="true"/> if the check fails and action from the user us necessary <see langword="false"/> otherwise
        /// </returns>
        public bool CheckAndInformAboutLackingNotificationMeans(string applicationName, string applicationPath)
        {
            // Always false, so no user action is ever requested.
            return false;
        }

        /// <summary>
        /// Start installation of param updates.
        /// </summary>
        /// <param name="applicationInfos"></param>
        /// <param name="specificUpdate"></param>
        /// <returns></returns>
        /// <exception cref="NotSupportedException">Always thrown by this mock.</exception>
        public BusinessResult LaunchParamUpdates(ApplicationDescription applicationInfos, Guid? specificUpdate = null)
        {
            // This is the only member that fails outright, so any code path that launches
            // parameter updates cannot run while this provider is registered.
            throw new NotSupportedException();
        }
        #endregion
    }
}
