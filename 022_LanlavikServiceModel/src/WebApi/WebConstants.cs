namespace Lanlavik.ServiceModel.WebApi
{
    /// <summary>
    /// Names used to host the Web API applications.
    /// </summary>
    internal static class WebConstants
    {
        /// <summary>
        /// Folder of the Web API applications, below the application's base directory (the base directory of
        /// the web servers' application domain is extended by it).
        /// </summary>
        internal const string WebApiDirectoryPath = @"WebApi\";

        /// <summary>
        /// Name of the application domain the web servers run in.
        /// </summary>
        internal const string WebServersAppDomainName = "WebServers";
    }
}
