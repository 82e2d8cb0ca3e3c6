using System;
using Lanlavik.Data;
using Lanlavik.ServiceModel.WebApi;

namespace Lanlavik.ServiceModel.Activation
{
    /// <summary>
    /// Mounts and unmounts the local web server (<see cref="WebHostManager"/>) for the web host service.
    /// </summary>
    public static class WebHostManagerHelper
    {
        private static IDisposable _webServer;

        /// <summary>
        /// Starts the local web server, unless it runs already.
        /// </summary>
        public static BusinessResult MountWebServerLocally()
        {
            if (_webServer == null)
            {
                _webServer = WebHostManager.Start();
            }
            return new BusinessResult();
        }

        /// <summary>
        /// Stops the local web server, if it runs.
        /// </summary>
        public static BusinessResult UnmountWebServerLocally()
        {
            if (_webServer != null)
            {
                _webServer.Dispose();
                _webServer = null;
            }
            return new BusinessResult();
        }
    }
}
