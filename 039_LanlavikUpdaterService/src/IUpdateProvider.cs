using System.Collections.Generic;

namespace Lanlavik.UpdaterService
{
    /// <summary>
    /// Interface of common update provider possible for all current client datas.
    /// </summary>
    // Ignore Spelling: Setup
    public interface IUpdateProvider
    {
        /// <summary>
        /// Get all setup Updates matching the conditions provided in the <see cref="infos"/>
        /// </summary>
        /// <param name="infos">The current client information sufficiant to find needed package updates</param>
        /// <returns>List of matching updates internal description informations <see cref="Data.InternalPackageUpdateInfos"/></returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
        List<Data.InternalPackageUpdateInfos> GetSetupUpdates(Lanlavik.Data.Deployment.DeploymentProviderInfos infos);

        /// <summary>
        /// Get all patch Updates matching the conditions provided in the <see cref="infos"/>
        /// </summary>
        /// <param name="infos">The current client information sufficiant to find needed package updates</param>
        /// <returns>List of matching updates internal description informations <see cref="Data.InternalPackageUpdateInfos"/></returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
        List<Data.InternalPackageUpdateInfos> GetPatchUpdates(Lanlavik.Data.Deployment.DeploymentProviderInfos infos);

        /// <summary>
        /// Get all Params Updates matching the conditions provided in the <see cref="infos"/>
        /// </summary>
        /// <param name="infos">The current client information sufficiant to find needed package updates</param>
        /// <returns>List of matching updates internal description informations <see cref="Data.InternalPackageUpdateInfos"/></returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
        List<Data.InternalPackageUpdateInfos> GetParamsUpdates(Lanlavik.Data.Deployment.DeploymentProviderInfos infos);
    }
}
