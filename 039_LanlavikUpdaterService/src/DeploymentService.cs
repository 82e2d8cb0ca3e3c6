using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Configuration;
using System.IO;
using System.Linq;
using Lanlavik.Configuration;
using Lanlavik.Data.Deployment;
using Lanlavik.Diagnostics;
using Lanlavik.ServiceModel;
using Lanlavik.UpdaterService.UpdateManager;

namespace Lanlavik.UpdaterService
{
    /// <summary>
    /// The updater's folders and its dialogue with the download server, as its repository uses them.
    /// </summary>
    internal static class DeploymentService
    {
        /// <summary>
        /// The updater's parameters folder: the services parameters folder of the setup parameters.
        /// </summary>
        internal static string ParamsFolder
        {
            get { return SetupParameters.Default.Service.ServicesParamsDirectoryPath; }
        }

        /// <summary>
        /// The folder where downloaded packages wait to be imported into the repository.
        /// </summary>
        internal static string UpdaterFolder
        {
            get { return Path.Combine(ParamsFolder, "Downloads"); }
        }

        /// <summary>
        /// Whether packages are offered when the download server cannot be reached (appSetting AllowDisconectedUpdates).
        /// </summary>
        internal static bool AllowDisconectedUpdates
        {
            get
            {
                bool allow;
                return bool.TryParse(ConfigurationManager.AppSettings["AllowDisconectedUpdates"], out allow) && allow;
            }
        }

        /// <summary>
        /// Whether the package may be installed today (within its validity dates; no maximum date means no end).
        /// </summary>
        internal static bool CheckDRI(SetupDescription description)
        {
            var today = DateTime.Now;
            return description.ValidityMinDate <= today && (description.ValidityMaxDate == new DateTime() || today <= description.ValidityMaxDate);
        }

        /// <summary>
        /// The download server's description of the package, or null when it has none or cannot be reached.
        /// </summary>
        internal static PackageUpdate GetUpdatedDescription(string id, out bool hadConnectionIssues)
        {
            var descriptions = GetUpdatedDescription(new List<string> { id }, out hadConnectionIssues);
            return descriptions.Where(d => d.Value).Select(d => d.Key).FirstOrDefault();
        }

        /// <summary>
        /// For each package id, the download server's description (true) or a description holding only the id (false),
        /// when the server does not know it or cannot be reached (then <paramref name="cancelledDueToDownloadIssues"/>).
        /// </summary>
        internal static Dictionary<PackageUpdate, bool> GetUpdatedDescription(List<string> ids, out bool cancelledDueToDownloadIssues)
        {
            var server = new List<PackageUpdate>();
            cancelledDueToDownloadIssues = false;
            try
            {
                var result = ServiceProvider.Instance.GetService<IUpdateServiceV1>().GetUpdatePackagesInfos(AuthenticationHeaderFactoryV1.GenerateUpdaterHeader(), new Collection<string>(ids));
                if (result.IsSuccess)
                {
                    server.AddRange(result.Value.Select(package => package.GetPackageUpdate()));
                }
            }
            catch (Exception exc)
            {
                Trace.WriteLine("Serveur de téléchargement injoignable : " + exc.Message, TraceLevel.Verbose);
                cancelledDueToDownloadIssues = true;
            }

            var descriptions = new Dictionary<PackageUpdate, bool>();
            foreach (var id in ids)
            {
                var known = server.FirstOrDefault(p => p.PackageDescription != null && p.PackageDescription.Id == Guid.Parse(id));
                descriptions.Add(known ?? new PackageUpdate { PackageDescription = new SetupDescription { Id = Guid.Parse(id) } }, known != null);
            }

            return descriptions;
        }

        /// <summary>
        /// Reports to the download server an error met on the update of the transaction.
        /// </summary>
        internal static void Notify(string transactionId, string message, int errorCode)
        {
            try
            {
                ServiceProvider.Instance.GetService<IUpdateServiceV1>().Notify(AuthenticationHeaderFactoryV1.GenerateUpdaterHeader(), transactionId, message, errorCode);
            }
            catch (Exception exc)
            {
                Trace.WriteLine("Serveur de téléchargement injoignable : " + exc.Message, TraceLevel.Verbose);
            }
        }
    }
}
