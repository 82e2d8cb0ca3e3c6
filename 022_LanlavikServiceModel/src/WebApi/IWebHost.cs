using System;

namespace Lanlavik.ServiceModel.WebApi
{
    /// <summary>
    /// Web API server self-hosted in its own application domain (the host type of IW.Web.Http.dll, created
    /// by <see cref="WebHostManager.Start"/> across the domain boundary).
    /// </summary>
    public interface IWebHost
    {
        /// <summary>
        /// Gets the URL the server listens on.
        /// </summary>
        string GetServerUrl();

        /// <summary>
        /// Starts the server; disposing the result stops it.
        /// </summary>
        IDisposable Start();
    }
}
