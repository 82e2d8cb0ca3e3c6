using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace Lanlavik.UpdaterService.Data
{
    /// <summary>
    /// The applications registered with the updater.
    /// </summary>
    public class UpdaterParameters
    {
        private readonly Collection<UpdaterParametersItem> _registeredApplications = new Collection<UpdaterParametersItem>();

        public Collection<UpdaterParametersItem> RegisteredApplications
        {
            get { return _registeredApplications; }
        }

        /// <summary>
        /// The registration of the application installed in the given path, or null.
        /// </summary>
        public UpdaterParametersItem Find(string applicationName, string applicationPath)
        {
            return RegisteredApplications.FirstOrDefault(app => string.Equals(app.ApplicationName, applicationName, StringComparison.OrdinalIgnoreCase)
                && string.Equals(app.ApplicationPath, applicationPath, StringComparison.OrdinalIgnoreCase));
        }
    }

    /// <summary>
    /// An application registered with the updater: where it is installed, its version and layers, and the clients and
    /// models it is installed for.
    /// </summary>
    public class UpdaterParametersItem
    {
        private readonly Collection<string> _clientIds = new Collection<string>();
        private readonly Collection<string> _modelIds = new Collection<string>();

        public string ApplicationName { get; set; }

        public string ApplicationPath { get; set; }

        public Version CurrentVersion { get; set; }

        public int ClientLayerRevision { get; set; }

        public int ServicesLayerRevision { get; set; }

        public Collection<string> ClientIds
        {
            get { return _clientIds; }
        }

        public Collection<string> ModelIds
        {
            get { return _modelIds; }
        }
    }
}
