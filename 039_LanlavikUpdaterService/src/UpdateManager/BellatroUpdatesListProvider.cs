/*
 * Copies the name, current version, layer revisions and client and model ids of an application
 * registered with the updater into a GetUpdatesParametersV1 request, one field each.
 */
using System.Collections.ObjectModel;
using Lanlavik.UpdaterService.Data;
using Lanlavik.UpdaterService.UpdateManager.Data;

namespace Lanlavik.UpdaterService.UpdateManager
{
    /// <summary>
    /// Turns an application registered with the updater into the download server's update request.
    /// </summary>
    public static class BellatroUpdatesListProvider
    {
        public static GetUpdatesParametersV1 GenerateGetUpdatesParameters(UpdaterParametersItem item)
        {
            return new GetUpdatesParametersV1
            {
                ApplicationName = item.ApplicationName,
                CurrentVersion = item.CurrentVersion,
                ClientLayerRevision = item.ClientLayerRevision,
                ServicesLayerRevision = item.ServicesLayerRevision,
                ClientIds = new Collection<string>(item.ClientIds),
                ModelIds = new Collection<string>(item.ModelIds)
            };
        }
    }
}
