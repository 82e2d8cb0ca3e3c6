using System;
using Lanlavik.UpdaterService.UpdateManager.Data;

namespace Lanlavik.UpdaterService.UpdateManager
{
    /// <summary>
    /// Makes the header by which the updater names itself to the download server.
    /// </summary>
    public static class AuthenticationHeaderFactoryV1
    {
        public static AuthenticationHeaderV1 GenerateUpdaterHeader()
        {
            return new AuthenticationHeaderV1 { MachineName = Environment.MachineName, Caller = "Updater" };
        }
    }
}
