using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using Lanlavik.Configuration;
using Lanlavik.Data;
using Lanlavik.Data.Deployment;
using Lanlavik.Deployment;
using Lanlavik.Diagnostics;
using Lanlavik.ServiceModel;
using Lanlavik.UpdaterService.Data;
using Lanlavik.UpdaterService.UpdateManager;

namespace Lanlavik.UpdaterService
{
    /// <summary>
    /// The updater service (<see cref="IDeploymentServiceV2"/>): the repository's most relevant update of an application
    /// and its package, the updater's settings and registered updates of each application; with the updater's folders
    /// and its dialogue with the download server, as its repository uses them.
    /// </summary>
    public class DeploymentService : ServiceBase, IDeploymentServiceV2
    {
        /// <summary>
        /// The file of the parameters folder that keeps each application's settings and registered updates.
        /// </summary>
        private const string ApplicationsFile = "UpdaterApplications.xml";

        private static readonly object _applicationsLock = new object();

        #region IDeploymentServiceV2

        /// <summary>
        /// The newest package (by version number) of the kinds asked (setups and executables, patches) that the
        /// repository offers the application within its validity dates; the parameter updates it offers all come, as
        /// one list with no id of its own. None is a description with an empty id (at an empty file location, as the
        /// client reads one).
        /// </summary>
        public SimpleBusinessResult<SetupDescriptionV1> GetMostRelevantUpdateDescription(DeploymentProviderInfosV1 infos, UpdateKindFiltersV1 filter)
        {
            var result = new SimpleBusinessResult<SetupDescriptionV1> { Value = new SetupDescriptionV1 { FileLocationServiceDeployment = FileTransferProtocol.File + ":" } };
            try
            {
                var deploymentInfos = infos.GetDeploymentProviderInfos();
                var repository = UpdateProviderFile.Instance;
                repository.UpdateRepository(deploymentInfos);

                var offers = new List<InternalPackageUpdateInfos>();
                if ((filter & (UpdateKindFiltersV1.Setup | UpdateKindFiltersV1.Executable)) != 0)
                {
                    offers.AddRange(repository.GetSetupUpdates(deploymentInfos).Where(offer => CheckDRI(offer.PackageUpdateInformations.PackageDescription)));
                }

                if ((filter & UpdateKindFiltersV1.Patch) != 0)
                {
                    offers.AddRange(repository.GetAndValidateDescription(repository.GetPatchUpdates(deploymentInfos), deploymentInfos));
                }

                var parameters = new List<InternalPackageUpdateInfos>();
                if ((filter & UpdateKindFiltersV1.Param) != 0)
                {
                    parameters.AddRange(repository.GetParamsUpdates(deploymentInfos).Where(offer => CheckDRI(offer.PackageUpdateInformations.PackageDescription)));
                }

                if (parameters.Any())
                {
                    result.Value.PackageDataType = (int)SetupPackageType.CoherenceList;
                    foreach (var parameter in parameters)
                    {
                        result.Value.PackagesDescriptions.Add(parameter.GetExternalSetupDescription());
                    }
                }
                else if (offers.Any())
                {
                    result.Value = offers.OrderBy(offer => new Version(offer.PackageUpdateInformations.PackageDescription.Version)).Last().GetExternalSetupDescription();
                }
            }
            catch (Exception exc)
            {
                Trace.WriteLine("Erreur lors de la recherche des mises à jour : " + exc, TraceLevel.Error);
                result.AddError(0, exc.Message);
            }

            return result;
        }

        /// <summary>
        /// The package file of the repository, its length and its checksum (the text of its checksum file).
        /// </summary>
        public SetupStreamResponseV1 GetUpdatePackageByStream(GetSetupParametersV1 param)
        {
            string package = UpdateProviderFile.Instance.GetUpdatePath(param.Infos.GetSetupDescription());
            var stream = File.OpenRead(package);
            return new SetupStreamResponseV1 { Stream = stream, Size = stream.Length, Checksum = File.ReadAllText(package + DeploymentConst.SetupCheckSumExtention) };
        }

        /// <summary>
        /// The settings kept for the application, none when it has none.
        /// </summary>
        public SimpleBusinessResult<ApplicationUpdaterSettingsV1> GetUpdaterSettings(string applicationName, string applicationPath)
        {
            lock (_applicationsLock)
            {
                var application = Find(LoadApplications(), applicationName, applicationPath);
                return new SimpleBusinessResult<ApplicationUpdaterSettingsV1> { Value = application == null ? null : application.Settings };
            }
        }

        /// <summary>
        /// Keeps the settings for their application, in place of earlier ones.
        /// </summary>
        public SimpleBusinessResult SetUpdaterSettings(ApplicationUpdaterSettingsV1 settings)
        {
            lock (_applicationsLock)
            {
                var applications = LoadApplications();
                Register(applications, settings.ApplicationName, settings.ApplicationPath).Settings = settings;
                SaveApplications(applications);
                return new SimpleBusinessResult();
            }
        }

        /// <summary>
        /// The updates registered for the application, none when it is unknown.
        /// </summary>
        public SimpleBusinessResult<List<ControllableUpdateDescriptionV1>> GetRegisteredUpdates(string applicationName, string applicationPath)
        {
            lock (_applicationsLock)
            {
                var application = Find(LoadApplications(), applicationName, applicationPath);
                return new SimpleBusinessResult<List<ControllableUpdateDescriptionV1>> { Value = application == null ? null : application.RegisteredUpdates };
            }
        }

        /// <summary>
        /// Registers the parameter update for the application as installed, or in error with its message, in place of
        /// an earlier outcome of the same package.
        /// </summary>
        public SimpleBusinessResult LogParameterUpdateState(string applicationName, string applicationPath, Guid paramId, bool isSuccess, string errorMessage)
        {
            lock (_applicationsLock)
            {
                var applications = LoadApplications();
                var updates = Register(applications, applicationName, applicationPath).RegisteredUpdates;
                updates.RemoveAll(update => update.PackageDescription.PackageDescription.Id == paramId);
                updates.Add(new ControllableUpdateDescriptionV1
                {
                    PackageDescription = new PackageUpdateV1 { PackageDescription = new SetupDescriptionV1 { Id = paramId } },
                    UpdateState = (int)(isSuccess ? ControllableUpdateState.Installed : ControllableUpdateState.Error),
                    ErrorMessage = isSuccess ? null : errorMessage,
                    DownloadDescription = new DownloadDescriptionV1(),
                    InstallationDate = isSuccess ? DateTime.Now : (DateTime?)null,
                    InstallationFolders = new List<string> { applicationPath },
                });
                SaveApplications(applications);
                return new SimpleBusinessResult();
            }
        }

        #endregion IDeploymentServiceV2

        /// <summary>
        /// What the updater keeps of an application: its settings and the updates registered for it.
        /// </summary>
        [DataContract]
        internal class UpdaterApplication
        {
            [DataMember]
            public string ApplicationName { get; set; }

            [DataMember]
            public string ApplicationPath { get; set; }

            [DataMember]
            public ApplicationUpdaterSettingsV1 Settings { get; set; }

            [DataMember]
            public List<ControllableUpdateDescriptionV1> RegisteredUpdates { get; set; }
        }

        private static string ApplicationsPath
        {
            get { return Path.Combine(ParamsFolder, ApplicationsFile); }
        }

        private static List<UpdaterApplication> LoadApplications()
        {
            if (!File.Exists(ApplicationsPath))
            {
                return new List<UpdaterApplication>();
            }

            using (var stream = File.OpenRead(ApplicationsPath))
            {
                return (List<UpdaterApplication>)new DataContractSerializer(typeof(List<UpdaterApplication>)).ReadObject(stream);
            }
        }

        private static void SaveApplications(List<UpdaterApplication> applications)
        {
            Directory.CreateDirectory(ParamsFolder);
            using (var stream = File.Create(ApplicationsPath))
            {
                new DataContractSerializer(typeof(List<UpdaterApplication>)).WriteObject(stream, applications);
            }
        }

        /// <summary>
        /// The application of that name installed in that path (as <see cref="UpdaterParameters.Find"/> finds it), or null.
        /// </summary>
        private static UpdaterApplication Find(List<UpdaterApplication> applications, string applicationName, string applicationPath)
        {
            return applications.FirstOrDefault(app => string.Equals(app.ApplicationName, applicationName, StringComparison.OrdinalIgnoreCase)
                && string.Equals(app.ApplicationPath, applicationPath, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// The application of that name and path, added when it is unknown.
        /// </summary>
        private static UpdaterApplication Register(List<UpdaterApplication> applications, string applicationName, string applicationPath)
        {
            var application = Find(applications, applicationName, applicationPath);
            if (application == null)
            {
                application = new UpdaterApplication { ApplicationName = applicationName, ApplicationPath = applicationPath, RegisteredUpdates = new List<ControllableUpdateDescriptionV1>() };
                applications.Add(application);
            }

            return application;
        }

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
