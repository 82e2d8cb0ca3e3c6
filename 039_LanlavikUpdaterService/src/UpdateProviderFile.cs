/*
 * Keeps a file-based update repository and answers update queries from it; the repository is an
 * Index.xml catalogue plus package files named after each package Id. UpdateRepository imports
 * packages dropped in the updater folder: it turns each into a repository package, records it as a
 * Setup, Patch or Param element under its Application node, and moves it with its checksum into
 * the repository folder. The query methods read the index and pick candidate Ids by version, model
 * and revision. They refresh each description through DeploymentService or from the local package,
 * and return file locations that point into the repository. The private constructor and Instance
 * expose a single shared object, and two static locks serialize repository imports and parameter
 * queries separately.
 */
namespace Lanlavik.UpdaterService
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.IO.Compression;
    using System.Linq;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Xml;
    using System.Xml.XPath;

    using Lanlavik;
    using Lanlavik.Configuration;
    using Lanlavik.Data.Deployment;
    using Lanlavik.Data.Package;
    using Lanlavik.Diagnostics;
    using Lanlavik.IO;
    using Lanlavik.Security.Cryptography;
    using Lanlavik.UpdaterService.Data;
    using Lanlavik.UpdaterService.Packages;
    using Lanlavik.Progiciel.Deployment.Patch;

    /// <summary>
    /// DeploymentProvider by File.
    /// </summary>
    internal class UpdateProviderFile
    {
        #region Constants

        /// <summary>
        /// Catalogue file kept at the root of RepositoryFolder; every query and import loads it,
        /// and CreateIndexFile makes it when it is absent.
        /// </summary>
        private const string INDEX_FILE = "Index.xml";

        /// <summary>
        /// Number of Setup entries per application that CleanRepository tries to keep; older
        /// entries beyond it are pruned only when found invalid.
        /// </summary>
        private const int MAX_SETUP_COUNT = 4;

        private const string INDEX_VERSION = "1";

        private const string PatchManifestName = "LayerDescription.xml";

        private const string OSVersions = "OSVersions";

        private const string OSVersion = "OSVersion";

        private const string Patch = "Patch";

        private const string Setup = "Setup";

        private const string ModelIds = "ModelIds";

        private const string ModelId = "ModelId";

        /// <summary>
        /// File-name suffix, compared case-insensitively, that marks the archive entries
        /// GetModelIdList scans for a model identifier.
        /// </summary>
        private const string ModelExtension = "modele";

        private const string ShortParametersFileName = "DeploymentParameters.xml";

        private const string NameAttribute = "Name";

        private const string ApplicationAtt = "Application";

        /// <summary>
        /// Attribute names below are shared by the patch writer CreateNewPatchNode and the patch
        /// reader GetAvailablesPatchDescriptionsForVersion, so the two sides must be renamed
        /// together.
        /// </summary>
        private const string ClientRevisionAttName = "ClientRevision";

        private const string ClientMinRevisionAttName = "ClientMinRev";

        private const string ClientLastCompatibilityBreakingServicesRevisionAttName = "ClientLastCompatibilityBreakingServicesRevision";

        private const string ServicesRevisionAttName = "ServicesRevision";

        private const string ServicesMinRevisionAttName = "ServiceMinRev";

        private const string ServicesLastCompatibilityBreakingServicesRevisionAttName = "ServicesLastCompatibilityBreakingServicesRevision";

        /// <summary>
        /// Holds the single model Id that both layers of a patch require, as agreed by
        /// LayerDescription.TryGetRequiredModeleId.
        /// </summary>
        private const string ModeleIdAttName = "RequiredMID";

        private const string VersionAttName = "Version";

        private const string IdAttName = "Id";

        private const string ParamsNodeName = "Param";

        private const string MinVersionAttName = "MinVersion";

        private const string MaxVersionAttName = "MaxVersion";

        #endregion Constants

        #region Internal classes

        /// <summary>
        /// Pairs a file from the updater folder with the package type read from its header, so that
        /// UpdateRepository can choose the matching package manager afterwards.
        /// </summary>
        internal class InternalPackageDescription
        {
            internal SetupPackageType PackageType { get; set; }

            internal string FilePath { get; set; }
        }

        #endregion Internal classes

        #region Fields

        /// <summary>
        /// Sole instance, created eagerly; callers reach it through Instance because the
        /// constructor is private.
        /// </summary>
        private static readonly UpdateProviderFile _instance = new UpdateProviderFile();

        /// <summary>
        /// Serializes GetParamsUpdates across all callers.
        /// </summary>
        private static readonly object _lock = new object();

        /// <summary>
        /// Serializes UpdateRepository so that two imports never rewrite the index or move package
        /// files at the same time.
        /// </summary>
        private static readonly object _majRepLock = new object();

        /// <summary>
        /// Lazily computed repository path; stays null until the first read of RepositoryFolder or
        /// an explicit assignment.
        /// </summary>
        private string _repositoryFolder;

        /// <summary>
        /// Guards _repositoryFolder so that the lazy initialization and the internal setter do not
        /// interleave.
        /// </summary>
        private readonly object _replock = new object();

        #endregion Fields

        #region Constructors

        private UpdateProviderFile()
        {
        }

        #endregion Constructors

        #region Properties

        public static UpdateProviderFile Instance
        {
            get
            {
                return _instance;
            }
        }

        /// <summary>
        /// Folder holding Index.xml and the packages. By default it is the services parameters
        /// directory combined with DeploymentConst.RepositoryFolder; the internal setter can point
        /// it elsewhere before use.
        /// </summary>
        public string RepositoryFolder
        {
            get
            {
                lock (_replock)
                {
                    // Computed once; later calls reuse the cached value even if SetupParameters
                    // changes afterwards.
                    if (this._repositoryFolder == null)
                    {
                        this._repositoryFolder = Path.Combine(SetupParameters.Default.Service.ServicesParamsDirectoryPath, DeploymentConst.RepositoryFolder);
                    }

                    return this._repositoryFolder;
                }
            }

            internal set
            {
                lock (this._replock)
                {
                    this._repositoryFolder = value;
                }
            }
        }

        #endregion Properties

        #region Methods

        #region Public Methods

        /// <summary>
        /// Provides available updates for the requested applicational level.
        /// </summary>
        /// <param name="infos"><see cref="DeploymentProviderInfos"/> retrieved from the requester.</param>
        /// <returns>The available updates, if any, for the solicitor.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2241:Provide correct arguments to formatting methods")]
        public List<InternalPackageUpdateInfos> GetSetupUpdates(DeploymentProviderInfos infos)
        {
            // Reads the index fresh on every call, so imports done by UpdateRepository are seen at
            // once. The load throws if the index file is missing.
            Requires.NotNull(infos, "infos");
            var indexfile = Path.Combine(RepositoryFolder, INDEX_FILE);
            var document = new XmlDocument();
            document.Load(indexfile);

            // A non-empty setup application name takes priority over the plain application name
            // when matching the Application node.
            var appName = !string.IsNullOrEmpty(infos.ApplicationInfos.SetupApplicationName) ? infos.ApplicationInfos.SetupApplicationName : infos.ApplicationInfos.ApplicationName;
            var appVersion = infos.ApplicationInfos.Version;
            // The result is passed as a format argument but the search template only uses
            // placeholders {0}, {1} and {4}.
            var isDatabaseOnly = infos.SetupInfos.ClientLayer && !infos.SetupInfos.ServiceLayer && !infos.SetupInfos.DatabaseLayer;
            var databaseVersion = infos.ApplicationInfos.CurrentBaseVersion;

            // The query keeps Setup elements of the named application whose Version compares above
            // the caller's version. Among those, it keeps only elements that list no ModelId or
            // that list the caller's model.
            var xpathSearch = @"/SetupRepository/Application[@Name = {0}]/Setups/Setup[compareVersion(string(@Version),{1}) > 0][not(ModelIds/ModelId) or (ModelIds/ModelId = {4})]";
            // Values are wrapped by ToXPathLiteral so that quotes inside names cannot break the
            // expression. The model Id is upper-cased because GetModelIdList stores model Ids
            // upper-cased; for example, a caller model "ab12" matches an indexed ModelId "AB12".
            var searchString = string.Format(CultureInfo.CurrentCulture, xpathSearch, ToXPathLiteral(appName), ToXPathLiteral(appVersion), !isDatabaseOnly, databaseVersion, ToXPathLiteral(infos.SetupInfos.ModeleId.ToString().ToUpperInvariant()));

            Trace.WriteLine("Requête de recherche de setup : " + searchString, TraceLevel.Verbose);
            var nav = document.CreateNavigator();

            // compareVersion is not an XPath 1.0 function, so the compiled expression must carry
            // this custom context before Select runs, or evaluation fails.
            var customContext = new CustomXSltContext();

            var exp = XPathExpression.Compile(searchString);
            exp.SetContext(customContext);

            var result = nav.Select(exp);
            Trace.WriteLine("Noeuds correspondants : " + result.Count, Lanlavik.Diagnostics.TraceLevel.Verbose);

            // Each matched Setup element yields its Id attribute; these Ids name the package files
            // in the repository folder.
            var acquiredSetupIdList = from XPathNavigator node in result.OfType<XPathNavigator>() select ((XmlNode)node.UnderlyingObject).Attributes[IdAttName].Value;

            // UpdatePackageList drops Ids whose package file is missing and refreshes the rest
            // through the deployment service, or reads them locally.
            var updates = this.UpdatePackageList(acquiredSetupIdList);

            var returnedList = new List<InternalPackageUpdateInfos>();

            foreach (var update in updates)
            {
                // Every result points at the local package path built by GetUpdatePath, with the
                // File transfer protocol.
                var location = new UpdateFileLocation { Protocol = FileTransferProtocol.File, Address = this.GetUpdatePath(update.PackageDescription) };

                returnedList.Add(new InternalPackageUpdateInfos { FileLocation = location, PackageUpdateInformations = update });
            }

            return returnedList;
        }

        /// <summary>
        /// Returns the patches recorded for the caller's application and version that would raise
        /// its client revision, or its local service revision. The descriptions are built from
        /// index attributes alone, carrying only the package Id, plus a file location.
        /// </summary>
        internal List<InternalPatchDescription> GetPatchUpdates(DeploymentProviderInfos deploymentInfos)
        {
            Requires.NotNull(deploymentInfos, "deploymentInfos");
            var indexFile = Path.Combine(this.RepositoryFolder, INDEX_FILE);
            var document = new XmlDocument();
            document.Load(indexFile);

            var applicationName = deploymentInfos.ApplicationInfos.ApplicationName;

            // The Application node is looked up first by the radical name that
            // LayerDescription.GetRadicalApp derives, then by the exact name.
            // GetCompatibleParamsDescriptions tries the two names in the opposite order.
            var clientAppNode = from XmlElement node in document.GetElementsByTagName(ApplicationAtt) where string.Equals(node.GetAttributeValue<string>(NameAttribute, AttributeRequirement.Required), LayerDescription.GetRadicalApp(applicationName), StringComparison.OrdinalIgnoreCase) select node;
            var appNode = clientAppNode.FirstOrDefault();

            if (appNode == null)
            {
                var appNodes = from XmlElement node in document.GetElementsByTagName(ApplicationAtt) where string.Equals(node.GetAttributeValue<string>(NameAttribute, AttributeRequirement.Required), applicationName, StringComparison.OrdinalIgnoreCase) select node;
                appNode = appNodes.FirstOrDefault();
            }

            if (appNode != null)
            {
                Trace.WriteLine("Noeud applicatif trouvé.", TraceLevel.Verbose);
                // Only the first Patches child is used; an application without one yields an empty
                // list.
                var patchNodes = from XmlElement node in appNode.ChildNodes where node.Name.Equals("Patches", StringComparison.Ordinal) select node;
                var childElement = patchNodes.FirstOrDefault();

                if (childElement != null)
                {
                    var localServiceCurrentRevision = deploymentInfos.SetupInfos.ServiceLayerRevision;
                    var clientCurrentRevision = deploymentInfos.SetupInfos.ClientLayerRevision;

                    var hasServicesLayer = deploymentInfos.SetupInfos.ServiceLayer;

                    Trace.WriteLine(hasServicesLayer ? "Le client appellant possède une couche service locale." : "Le client est un client seul.", TraceLevel.Verbose);
                    Trace.WriteLine("Révision Service locale : " + localServiceCurrentRevision + " Cliente appelant : " + clientCurrentRevision, TraceLevel.Verbose);

                    var patchesNodes = from XmlElement node in childElement.ChildNodes where node.Name.Equals(Patch, StringComparison.Ordinal) select node;
                    Trace.WriteLine("Nombre de patch trouvé(s) : " + patchesNodes.Count(), TraceLevel.Verbose);
                    var availablePatches = GetAvailablesPatchDescriptionsForVersion(new Version(deploymentInfos.ApplicationInfos.Version), patchesNodes);
                    // A patch is kept when its client revision is above the caller's, or when the
                    // caller hosts a service layer and the patch's service revision is above the
                    // local one. For example, with client 10 and local service 11, a patch at
                    // client 10 and service 12 is kept only if ServiceLayer is true. Absent layers
                    // are indexed as -1, so they never count as newer than a revision of 0 or
                    // more.
                    availablePatches = (from patch in availablePatches where patch.ClientDescription.Revision > clientCurrentRevision || (hasServicesLayer && patch.ServiceDescription.Revision > localServiceCurrentRevision) select patch).ToList();
                    Trace.WriteLine("Nombre de patch(s) trouvé(s) de la bonne version et de révision supérieure : " + availablePatches.Count, TraceLevel.Verbose);

                    foreach (var patch in availablePatches)
                    {
                        // Location is set here because GetAvailablesPatchDescriptionsForVersion
                        // builds descriptions without one; the path depends only on the package
                        // Id.
                        patch.FileLocation = new UpdateFileLocation { Protocol = FileTransferProtocol.File, Address = this.GetUpdatePath(patch.PackageUpdateInformations.PackageDescription) };
                    }

                    return availablePatches;
                }
            }

            return new List<InternalPatchDescription>();
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public List<InternalPackageUpdateInfos> GetParamsUpdates(DeploymentProviderInfos infos)
        {
            Requires.NotNull(infos, "infos");
            var returnedList = new List<InternalPackageUpdateInfos>();

            // The whole read happens under the static lock, so concurrent parameter queries run
            // one after another.
            lock (_lock)
            {
                try
                {
                    Trace.WriteLine("Récupération des mises à jours de paramétrage pour l'application " + infos.ApplicationInfos.ApplicationName + "V" + infos.ApplicationInfos.Version, TraceLevel.Verbose);

                    // Returns only descriptions that the server has confirmed as valid and that
                    // fit the caller's version and operating system range (see CheckParamUpdate).
                    var descriptions = this.GetCompatibleParamsDescriptions(infos);
                    if (descriptions.Any())
                    {
                        foreach (var description in descriptions)
                        {
                            var location = new UpdateFileLocation { Protocol = FileTransferProtocol.File, Address = this.GetUpdatePath(description.PackageDescription) };
                            var info = new InternalPackageUpdateInfos { PackageUpdateInformations = description, FileLocation = location };
                            returnedList.Add(info);

                            Trace.WriteLine("Paquet récupéré : " + description.PackageDescription.Id.ToString() + " nommé \"" + (description.PackageDescription.Title ?? "[NULL]") + "\"", TraceLevel.Verbose);
                        }
                    }
                    else
                    {
                        Trace.WriteLine("Pas de paquets de paramétrage.", TraceLevel.Verbose);
                    }
                }
                catch (Exception exc)
                {
                    Trace.WriteLine("Erreur lors de la lecture du repository : " + exc.Message, TraceLevel.Verbose);
                }
            }

            return returnedList;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public void UpdateRepository(DeploymentProviderInfos infos = null)
        {
            lock (_majRepLock)
            {
                // Must run first: it creates the folders and the index file that CleanRepository
                // and AddPackage load without checking.
                this.InitializeFileTree();

                if (infos != null)
                {
                    this.CleanRepository(infos.ApplicationInfos.ApplicationName);
                }

                Trace.WriteLine("Mise à jour du repository.", TraceLevel.Verbose);

                var importedPackageDescription = new List<InternalPackageDescription>();

                foreach (var fileName in Directory.GetFiles(DeploymentService.UpdaterFolder))
                {
                    // Checksum companions are skipped here; AddPackage picks them up through
                    // GetCheckSumFile together with their package.
                    if (!fileName.EndsWith(DeploymentConst.SetupCheckSumExtention, StringComparison.Ordinal))
                    {
                        // A null result means the header could not be read; such files are left in
                        // place and never imported.
                        var packageType = ReadHeader(fileName);

                        if (packageType != null)
                        {
                            importedPackageDescription.Add(new InternalPackageDescription { PackageType = packageType.Value, FilePath = fileName });
                        }
                    }
                }

                // Headers are all read before any import starts, so the file list is fixed before
                // managers transform or remove sources.
                foreach (var importedPackageDescriptiondescription in importedPackageDescription)
                {
                    try
                    {
                        var setupPackageManager = SetupPackageManagerFactory.GetSetupPackageManager(importedPackageDescriptiondescription.PackageType);

                        // The manager turns the dropped file into a package file; an empty path
                        // means nothing was produced, and only the source is cleaned.
                        var packagePath = setupPackageManager.TransformToPackage(importedPackageDescriptiondescription.FilePath);

                        if (!string.IsNullOrEmpty(packagePath))
                        {
                            var setupDescription = GetSetupDescriptionFromPackage(packagePath);

                            // A package without a readable description or application name is
                            // skipped by continue, which also skips CleanPackageSource, so its
                            // source file stays in the updater folder.
                            if ((setupDescription == null) || string.IsNullOrEmpty(setupDescription.ApplicationName))
                            {
                                continue;
                            }

                            AddPackage(setupDescription, packagePath);
                        }

                        // Reached after a successful AddPackage or an empty package path; an
                        // exception earlier in the block leaves the source in place.
                        setupPackageManager.CleanPackageSource(importedPackageDescriptiondescription.FilePath);
                    }
                    catch (Exception exc)
                    {
                        Trace.WriteLine("Erreur lors de l'import d'un paquet depuis le dossier de téléchargement : " + exc.Message, TraceLevel.Verbose);
                    }
                }
            }
        }

        #endregion Public Methods

        #region Internal Methods

        /// <summary>
        /// Maps a description to its repository file: the Id plus the package extension, resolved
        /// through PathUtils.GetPhysicalPath. AddPackage stores files under the same name.
        /// </summary>
        internal string GetUpdatePath(SetupDescription setupDescription)
        {
            Requires.NotNull(setupDescription, "setupDescription");
            var setupFileName = setupDescription.Id + DeploymentConst.SetupPackageExtention;

            return PathUtils.GetPhysicalPath(Path.Combine(RepositoryFolder, setupFileName));
        }

        /// <summary>
        /// Creates, when absent, the updater and parameter folders, the repository folder and an
        /// empty index. The repository folder must exist before CreateIndexFile writes into it.
        /// </summary>
        internal void InitializeFileTree()
        {
            if (!Directory.Exists(DeploymentService.UpdaterFolder))
            {
                Directory.CreateDirectory(DeploymentService.UpdaterFolder);
            }

            if (!Directory.Exists(DeploymentService.ParamsFolder))
            {
                Directory.CreateDirectory(DeploymentService.ParamsFolder);
            }

            if (!Directory.Exists(this.RepositoryFolder))
            {
                Directory.CreateDirectory(this.RepositoryFolder);
            }

            var indexFile = Path.Combine(this.RepositoryFolder, INDEX_FILE);
            if (!File.Exists(indexFile))
            {
                CreateIndexFile(indexFile);
            }
        }

        #endregion Internal Methods

        #region Private Static Methods

        /// <summary>
        /// Quotes a value as an XPath 1.0 string literal, which has no escape character. Null or
        /// empty gives "". A value with a double quote but no apostrophe is wrapped in apostrophes,
        /// so a"b gives 'a"b'.
        /// </summary>
        private static string ToXPathLiteral(string value)
        {
            var text = value ?? string.Empty;
            if (!text.Contains("\""))
            {
                return "\"" + text + "\"";
            }

            if (!text.Contains("'"))
            {
                return "'" + text + "'";
            }

            // When both quote kinds occur, each double quote becomes its own apostrophe-quoted
            // piece inside concat. For example, a"b'c becomes concat("a",'"',"b'c").
            return "concat(\"" + text.Replace("\"", "\",'\"',\"") + "\")";
        }

        /// <summary>
        /// Returns the checksum file that sits beside a package. It creates the file from
        /// FilesCompare.GenerateHashKey when it is missing, and reuses an existing checksum
        /// unchanged.
        /// </summary>
        private static string GetCheckSumFile(string packageFileName)
        {
            var checkSumFile = packageFileName + DeploymentConst.SetupCheckSumExtention;
            if (!File.Exists(checkSumFile))
            {
                var hashKey = FilesCompare.GenerateHashKey(packageFileName);
                using (var file = File.CreateText(checkSumFile))
                {
                    file.Write(hashKey);
                }
            }

            return checkSumFile;
        }

        /// <summary>
        /// Records a package in the index and moves it, with its checksum, to the repository under
        /// the name &lt;Id&gt;&lt;package extension&gt;. Any earlier file of the same Id is
        /// replaced.
        /// </summary>
        private void AddPackage(SetupDescription description, string packageFileName)
        {
            Requires.NotNull(description, "description");
            var updateFile = Path.Combine(this.RepositoryFolder, description.Id.ToString() + DeploymentConst.SetupPackageExtention);
            var updateCheckSumFile = updateFile + DeploymentConst.SetupCheckSumExtention;
            var appName = description.ApplicationName;
            var indexFile = Path.Combine(this.RepositoryFolder, INDEX_FILE);
            var checkSumFile = GetCheckSumFile(packageFileName);

            // When a file with this Id is already stored and FilesCompare.HashCompareFile returns
            // true for the two checksums, the stored files are swapped for the new ones and the
            // index is left untouched.
            if (File.Exists(updateFile))
            {
                if (FilesCompare.HashCompareFile(checkSumFile, updateCheckSumFile))
                {
                    // The old pair is deleted before the moves because File.Move throws when the
                    // destination already exists.
                    File.Delete(updateCheckSumFile);
                    File.Delete(updateFile);
                    File.Move(checkSumFile, updateCheckSumFile);
                    File.Move(packageFileName, updateFile);
                    return;
                }
            }

            var indexDocument = new XmlDocument();
            indexDocument.Load(indexFile);

            // The application's XPath prefix is reused below to reach its Setups, Patches and
            // Params containers.
            var applicationNode = string.Format(CultureInfo.InvariantCulture, @".//Application[@Name = {0}]", ToXPathLiteral(appName));
            if (indexDocument.SelectSingleNode(applicationNode) == null)
            {
                // A new Application node comes with empty Setups, Patches and Params children,
                // which the three branches below expect to find.
                CreateApplicationNode(indexDocument, appName);
            }

            if (description.PackageDataType == SetupPackageType.Patch)
            {
                LayerDescription clientDescription, serviceDescription;

                // When the layer descriptions cannot be read, the method returns before writing
                // the index or moving files, and the package stays where it was.
                if (LayerDescription.TryGetLayerDescriptionsFromPackage(packageFileName, out clientDescription, out serviceDescription))
                {
                    // CreateNewPatchNode returns null when the two layers disagree on the required
                    // model Id.
                    var node = CreateNewPatchNode(indexDocument, description, clientDescription, serviceDescription);

                    var patchNode = indexDocument.SelectSingleNode(applicationNode + "/Patches");
                    // An existing Patch with the same Id is replaced in place, so re-importing a
                    // patch never duplicates its index entry.
                    var existingPatch = indexDocument.SelectSingleNode(string.Format(CultureInfo.InvariantCulture, @".//Application[@Name = {0}]/Patches/Patch[@Id = ""{1}""]", ToXPathLiteral(appName), description.Id));
                    if (existingPatch == null && node != null)
                    {
                        patchNode.AppendChild(node);
                    }
                    else
                    {
                        patchNode.ReplaceChild(node, existingPatch);
                    }
                }
                else
                {
                    return;
                }
            }
            else if (description.PackageDataType == SetupPackageType.Params)
            {
                // Param entries carry only the Id and the version range; CheckParamUpdate reads
                // the rest from the package at query time.
                var node = CreateNewParamsNode(indexDocument, description);

                var paramsNode = indexDocument.SelectSingleNode(applicationNode + "/Params");
                var existingParams = indexDocument.SelectSingleNode(string.Format(CultureInfo.InvariantCulture, @".//Application[@Name = {0}]/Params/Param[@Id = ""{1}""]", ToXPathLiteral(appName), description.Id));
                if (existingParams == null)
                {
                    paramsNode.AppendChild(node);
                }
                else
                {
                    paramsNode.ReplaceChild(node, existingParams);
                }
            }
            else
            {
                // Every package type other than Patch and Params is recorded as a Setup, together
                // with the model Ids found inside its archive.
                var modelList = GetModelIdList(packageFileName);
                var node = CreateNewSetupNode(indexDocument, description, modelList);

                var setupsNode = indexDocument.SelectSingleNode(applicationNode + "/Setups");
                var existingSetup = indexDocument.SelectSingleNode(string.Format(CultureInfo.InvariantCulture, @".//Application[@Name = {0}]/Setups/Setup[@Id = ""{1}""]", ToXPathLiteral(appName), description.Id));
                if (existingSetup == null)
                {
                    setupsNode.AppendChild(node);
                }
                else
                {
                    setupsNode.ReplaceChild(node, existingSetup);
                }
            }

            // The index is written before the files are moved into the repository.
            WriteToXML(indexFile, indexDocument);

            File.Delete(updateCheckSumFile);
            File.Delete(updateFile);
            File.Move(checkSumFile, updateCheckSumFile);
            File.Move(packageFileName, updateFile);
        }

        /// <summary>
        /// Collects one model Id per archive entry whose name ends with the model suffix. Each Id
        /// comes from the first line that contains Value={...}, and is upper-cased so that it
        /// matches the query in GetSetupUpdates.
        /// </summary>
        private static IList<string> GetModelIdList(string packageFileName)
        {
            IList<string> modelIds = new List<string>();
            using (var archive = ZipFile.OpenRead(packageFileName))
            {
                foreach (var entry in archive.Entries)
                {
                    if (entry.FullName.EndsWith(ModelExtension, StringComparison.OrdinalIgnoreCase))
                    {
                        using (var streamReader = new StreamReader(entry.Open()))
                        {
                            var modelId = string.Empty;
                            // Reading stops at the first matching line, so later Value= lines in
                            // the same entry are ignored.
                            while (!streamReader.EndOfStream && string.IsNullOrEmpty(modelId))
                            {
                                var ligne = streamReader.ReadLine();
                                // The greedy group captures everything between the first { and the
                                // last } on the line; for example, Value={ab-1} yields "AB-1"
                                // after upper-casing.
                                var rgx = new Regex(@"Value=\{(.*)\}", RegexOptions.IgnoreCase);
                                if (rgx.Match(ligne).Success)
                                {
                                    modelId = rgx.Match(ligne).Groups[1].Value;
                                }
                            }

                            // Entries with no matching line add nothing, so the list may be empty;
                            // an empty list makes the setup apply to every model.
                            if (!string.IsNullOrEmpty(modelId))
                            {
                                modelIds.Add(modelId.ToUpperInvariant());
                            }
                        }
                    }
                }
            }

            return modelIds;
        }

        #endregion Private Static Methods

        #region Public Static Methods

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2233:OperationsShouldNotOverflow", MessageId = "maxHistoryCount-1")]
        public void CleanRepository(string applicationName)
        {
            var indexFile = Path.Combine(this.RepositoryFolder, INDEX_FILE);
            // isValid is only a required out target here; pruning decides on the description's
            // IsValid property.
            bool cancelledDueToDownloadIssues, isValid;

            var indexDocument = new XmlDocument();
            indexDocument.Load(indexFile);

            int maxHistoryCount;
            var anErrorJustHappenedDuringCleaning = false;
            try
            {
                var patchesHistory = SearchNode(applicationName, indexDocument, "Patches");

                if (patchesHistory != null)
                {
                    var patches = (from XmlElement node in patchesHistory.ChildNodes where node.Name.Equals(Patch, StringComparison.Ordinal) select node).ToList();

                    maxHistoryCount = 8;
                    if (patches.Count() > maxHistoryCount)
                    {
                        // Entries are checked in document order, and valid ones are kept. With 11
                        // patches, 3 removals are sought; if only one entry is invalid, 10 remain.
                        var verificationsCount = patches.Count() - maxHistoryCount;
                        foreach (var patch in patches)
                        {
                            var id = patch.GetAttributeValue<Guid>(IdAttName);
                            if (!id.IsEqual(Guid.Empty))
                            {
                                // In disconnected mode GetUpdatedPackageDescription reports no
                                // connection issue and marks every description valid, so nothing
                                // is pruned then.
                                var historicPackageDescription = GetUpdatedPackageDescription(id.ToString(), out cancelledDueToDownloadIssues, out isValid);
                                if (cancelledDueToDownloadIssues)
                                {
                                    // A connection problem ends pruning immediately, and the index
                                    // is saved with the removals done so far.
                                    indexDocument.Save(indexFile);
                                    return;
                                }

                                // A null description, meaning the package could not be read,
                                // leaves the entry in place.
                                if ((historicPackageDescription != null) && !historicPackageDescription.IsValid)
                                {
                                    var toDelete = Path.Combine(this.RepositoryFolder, id + DeploymentConst.SetupPackageExtention);
                                    if (File.Exists(toDelete))
                                    {
                                        File.Delete(toDelete);
                                    }

                                    if (File.Exists(toDelete + DeploymentConst.SetupCheckSumExtention))
                                    {
                                        File.Delete(toDelete + DeploymentConst.SetupCheckSumExtention);
                                    }

                                    // Removing from the live node is safe here because the loop
                                    // walks a list copied by ToList, not ChildNodes itself.
                                    patchesHistory.RemoveChild(patch);
                                    --verificationsCount;
                                    // Stops once the surplus has been removed, so entries beyond
                                    // it are not even queried.
                                    if (verificationsCount == 0)
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // The error is logged and pruning goes on with setups, but the flag keeps the
                // final save from running.
                Trace.WriteLine("Erreur pendant le nettoyage du repository : " + e, TraceLevel.Verbose);
                anErrorJustHappenedDuringCleaning = true;
            }

            try
            {
                var setupHistory = SearchNode(applicationName, indexDocument, "Setups");

                if (setupHistory != null)
                {
                    var setups = (from XmlElement node in setupHistory.ChildNodes where node.Name.Equals(Setup, StringComparison.Ordinal) select node).ToList();

                    maxHistoryCount = MAX_SETUP_COUNT;
                    if (setups.Count() > maxHistoryCount)
                    {
                        // Same rule as for patches: with 6 setups and a cap of 4, at most the
                        // first 2 invalid entries in document order are removed.
                        var verificationsCount = setups.Count() - maxHistoryCount;
                        foreach (var setup in setups)
                        {
                            var id = setup.GetAttributeValue<Guid>(IdAttName);
                            if (!id.IsEqual(Guid.Empty))
                            {
                                var historicPackageDescription = GetUpdatedPackageDescription(id.ToString(), out cancelledDueToDownloadIssues, out isValid);
                                // A connection problem here saves the index, including the patch
                                // removals made above, and stops.
                                if (cancelledDueToDownloadIssues)
                                {
                                    indexDocument.Save(indexFile);
                                    return;
                                }

                                if ((historicPackageDescription != null) && !historicPackageDescription.IsValid)
                                {
                                    var toDelete = Path.Combine(this.RepositoryFolder, id + DeploymentConst.SetupPackageExtention);
                                    if (File.Exists(toDelete))
                                    {
                                        File.Delete(toDelete);
                                    }

                                    if (File.Exists(toDelete + DeploymentConst.SetupCheckSumExtention))
                                    {
                                        File.Delete(toDelete + DeploymentConst.SetupCheckSumExtention);
                                    }

                                    setupHistory.RemoveChild(setup);
                                    --verificationsCount;
                                    if (verificationsCount == 0)
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine("Erreur pendant le nettoyage du repository : " + e, TraceLevel.Verbose);
                anErrorJustHappenedDuringCleaning = true;
            }

            // Without an error in either section, the index is saved with every removal; the early
            // returns above save on their own.
            if (!anErrorJustHappenedDuringCleaning)
            {
                indexDocument.Save(indexFile);
            }
        }

        #endregion Public Static Methods

        #region Private Methods

        /// <summary>
        /// Adds an Application element named applicationName under the SetupRepository root, with
        /// empty Setups, Patches and Params containers. The root must already exist, as
        /// CreateIndexFile makes it.
        /// </summary>
        private static void CreateApplicationNode(XmlDocument indexDocument, string applicationName)
        {
            var node = indexDocument.CreateNode(System.Xml.XmlNodeType.Element, "Application", null);
            node.AddAttribute(indexDocument, NameAttribute, applicationName);
            node.AppendChild(indexDocument.CreateNode(XmlNodeType.Element, "Setups", null));
            node.AppendChild(indexDocument.CreateNode(XmlNodeType.Element, "Patches", null));
            node.AppendChild(indexDocument.CreateNode(XmlNodeType.Element, "Params", null));

            indexDocument.SelectSingleNode(".//SetupRepository").AppendChild(node);
        }

        /// <summary>
        /// Writes a fresh index holding only an XML declaration and a SetupRepository root with
        /// Version "1". Any existing file at the path is overwritten.
        /// </summary>
        private static void CreateIndexFile(string filePath)
        {
            var indexDocument = new XmlDocument();

            var declareXML = indexDocument.CreateXmlDeclaration("1.0", "utf-8", null);
            indexDocument.AppendChild(declareXML);

            var rootNode = indexDocument.CreateNode(XmlNodeType.Element, "SetupRepository", null);
            rootNode.AddAttribute(indexDocument, VersionAttName, "1");
            indexDocument.AppendChild(rootNode);

            WriteToXML(filePath, indexDocument);
        }

        /// <summary>
        /// Saves the document as indented UTF-8 through an XmlTextWriter; the using block makes
        /// sure the file is closed before later reads.
        /// </summary>
        private static void WriteToXML(string indexfile, XmlDocument indexDocument)
        {
            using (var xTw = new XmlTextWriter(indexfile, Encoding.UTF8))
            {
                xTw.Formatting = Formatting.Indented;
                indexDocument.Save(xTw);
            }
        }

        /// <summary>
        /// Builds a Setup element from the description's attributes, an OSVersions list and a
        /// ModelIds list. The ModelIds element is added even when empty, and then the query's
        /// not(ModelIds/ModelId) test accepts every model.
        /// </summary>
        private static XmlNode CreateNewSetupNode(XmlDocument index, SetupDescription description, IList<string> modelList)
        {
            var node = index.CreateNode(XmlNodeType.Element, Setup, null);

            CreateSetupAttributes(node, index, description);

            var xmlNode = index.CreateNode(XmlNodeType.Element, OSVersions, null);
            foreach (var osVersion in description.OSVersions)
            {
                var version = index.CreateNode(XmlNodeType.Element, OSVersion, null);
                version.InnerText = osVersion;
                xmlNode.AppendChild(version);
            }

            node.AppendChild(xmlNode);

            var xmlModelNode = index.CreateNode(XmlNodeType.Element, ModelIds, null);
            foreach (var model in modelList)
            {
                var modelNode = index.CreateNode(XmlNodeType.Element, ModelId, null);
                modelNode.InnerText = model;
                xmlModelNode.AppendChild(modelNode);
            }

            node.AppendChild(xmlModelNode);

            return node;
        }

        /// <summary>
        /// Writes the Id, the version range, the validity dates, the version, the setup flags and
        /// the platform onto a Setup element. The dates use the current culture, so their text
        /// depends on the service's locale.
        /// </summary>
        private static void CreateSetupAttributes(XmlNode setupNode, XmlDocument index, SetupDescription description)
        {
            setupNode.AddAttribute(index, IdAttName, description.Id.ToString());
            setupNode.AddAttribute(index, MinVersionAttName, description.VersionMin);
            setupNode.AddAttribute(index, MaxVersionAttName, description.VersionMax);

            try
            {
                setupNode.AddAttribute(index, "MinDate", description.ValidityMinDate.ToString(CultureInfo.CurrentCulture));
            }
            catch (FormatException)
            {
                // A date that cannot be formatted falls back to the default DateTime as the
                // minimum.
                setupNode.AddAttribute(index, "MinDate", new DateTime().ToString(CultureInfo.CurrentCulture));
            }

            try
            {
                // A default (unset) maximum date is stored as DateTime.MaxValue, so that the setup
                // never expires.
                if (description.ValidityMaxDate.Equals(new DateTime()))
                {
                    setupNode.AddAttribute(index, "MaxDate", DateTime.MaxValue.ToString(CultureInfo.CurrentCulture));
                }
                else
                {
                    setupNode.AddAttribute(index, "MaxDate", description.ValidityMaxDate.ToString(CultureInfo.CurrentCulture));
                }
            }
            catch (FormatException)
            {
                setupNode.AddAttribute(index, "MaxDate", DateTime.MaxValue.ToString(CultureInfo.CurrentCulture));
            }

            setupNode.AddAttribute(index, VersionAttName, description.Version);
            setupNode.AddAttribute(index, "FullSetup", description.FullSetup.ToString());
            // Stored as "True" only when the update level is Urgent; every other level gives
            // "False".
            setupNode.AddAttribute(index, "ImportantUpdate", (description.UpdateType == SetupUpdateLevel.Urgent).ToString(CultureInfo.CurrentCulture));
            setupNode.AddAttribute(index, "Platform", description.Platform.ToString());
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private List<PackageUpdate> UpdatePackageList(IEnumerable<string> acquiredSetupIdList)
        {
            var nodeIdList = (from IdValue in acquiredSetupIdList where File.Exists(Path.Combine(this.RepositoryFolder, IdValue + DeploymentConst.SetupPackageExtention)) select IdValue).ToList();

            var updatedPackageDescriptions = new List<PackageUpdate>();

            var updatedDescription = DeploymentService.GetUpdatedDescription(nodeIdList.ToList(), out var cancelledDueToDownloadIssues);

            // When the service cannot be reached and disconnected updates are not allowed, no
            // setup is offered at all.
            if (cancelledDueToDownloadIssues && !DeploymentService.AllowDisconectedUpdates)
            {
                return new List<PackageUpdate>();
            }

            foreach (var description in updatedDescription)
            {
                try
                {
                    // A true value means the service supplied this description; false means it is
                    // replaced by the local one, found by the same Id.
                    if (description.Value)
                    {
                        updatedPackageDescriptions.Add(description.Key);
                    }
                    else
                    {
                        var id = description.Key.PackageDescription.Id.Value.ToString();
                        updatedPackageDescriptions.Add(this.GetOffLineDescription(id));
                    }
                }
                catch (Exception exc)
                {
                    Trace.WriteLine("An error occurred while acquiring package descriptions : " + exc, TraceLevel.Verbose);
                }
            }

            return updatedPackageDescriptions;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        internal PackageUpdate GetUpdatedPackageDescription(string IdValue, out bool hadConnectionIssues, out bool hasBeenValuedByDownloadServer)
        {
            PackageUpdate update;
            var returnedDescriptions = DeploymentService.GetUpdatedDescription(IdValue, out hadConnectionIssues);

            if (returnedDescriptions != null)
            {
                hasBeenValuedByDownloadServer = true;
                update = returnedDescriptions;
            }
            else
            {
                // The local fallback is marked as not valued by the server, so
                // GetUpdatedParamsUpdatesData rejects it unless disconnected mode is on.
                hasBeenValuedByDownloadServer = false;
                try
                {
                    update = this.GetOffLineDescription(IdValue);
                }
                catch (FileNotFoundException)
                {
                    return null;
                }
                catch (Exception)
                {
                    return null;
                }
            }

            // This block dereferences update, which is reached only after the service or the local
            // read has produced one.
            if (DeploymentService.AllowDisconectedUpdates)
            {
                hadConnectionIssues = false;
                hasBeenValuedByDownloadServer = true;
                update.IsValid = true;
            }

            return update;
        }

        /// <summary>
        /// Builds a PackageUpdate from the header of the repository package with this Id. The read
        /// throws if the file is absent; callers catch that.
        /// </summary>
        private PackageUpdate GetOffLineDescription(string IdValue)
        {
            var toAdd = Path.Combine(this.RepositoryFolder, IdValue + DeploymentConst.SetupPackageExtention);

            var description = SetupPackageHelper.GetDescription(toAdd);
            bool isValid;

            // A patch counts as valid when it lists at least one inner package; any other package
            // is valid unless it is a full setup that is not generated.
            if (description.PackageDataType == SetupPackageType.Patch)
            {
                isValid = description.PackagesDescriptions.Any();
            }
            else
            {
                isValid = !description.FullSetup || description.IsGenerated;
            }

            if (DeploymentService.AllowDisconectedUpdates)
            {
                isValid = true;
            }

            var update = new PackageUpdate { PackageDescription = description, ExecutionInfos = null, Properties = new Dictionary<string, string>(), IsValid = isValid };

            if (description.PackageDataType == SetupPackageType.Patch)
            {
                LayerDescription clientLayerDescription, serviceLayerDescription;

                LayerDescription.GetLayerDescriptionsFromPackage(toAdd, out clientLayerDescription, out serviceLayerDescription);

                // The highest client patch revision, or -1 when the package has no client layer;
                // the minimum values below are computed only when a client layer is present.
                var localClientMaximumRevision = clientLayerDescription != null ? clientLayerDescription.Patches.Max(clientLayer => clientLayer.Revision) : -1;

                int localClientMininumRevision = -1, clientMinRequiredRevision = -1;
                if (localClientMaximumRevision != -1)
                {
                    // For client patches with revisions 3 and 5 and MinRevision 1 and 4, the
                    // properties become ClientRevision "5" and ClientMinRevision "1".
                    localClientMininumRevision = clientLayerDescription.Patches.Min(clientLayer => clientLayer.MinRevision);
                    clientMinRequiredRevision = clientLayerDescription.Patches.Min(clientLayer => clientLayer.LastCompatibilityBreakingServicesRevision);
                }

                var localServiceMaximumRevision = serviceLayerDescription != null ? serviceLayerDescription.Patches.Max(servicesLayer => servicesLayer.Revision) : -1;

                int localServiceMininumRevision = -1, serviceMinRequiredRevision = -1;
                if (localServiceMaximumRevision != -1)
                {
                    localServiceMininumRevision = serviceLayerDescription.Patches.Min(servicesLayer => servicesLayer.MinRevision);
                    serviceMinRequiredRevision = serviceLayerDescription.Patches.Min(servicesLayer => servicesLayer.LastCompatibilityBreakingServicesRevision);
                }

                // Properties are stored as invariant-culture strings; -1 stands for an absent
                // layer.
                update.Properties.Add(ClientRevisionAttName, localClientMaximumRevision.ToString(CultureInfo.InvariantCulture));
                update.Properties.Add("ClientMinRevision", localClientMininumRevision.ToString(CultureInfo.InvariantCulture));
                update.Properties.Add("ClientBreakingRevision", clientMinRequiredRevision.ToString(CultureInfo.InvariantCulture));
                update.Properties.Add(ServicesRevisionAttName, localServiceMaximumRevision.ToString(CultureInfo.InvariantCulture));
                update.Properties.Add("ServicesMinRevision", localServiceMininumRevision.ToString(CultureInfo.InvariantCulture));
                update.Properties.Add("ServicesBreakingRevision", serviceMinRequiredRevision.ToString(CultureInfo.InvariantCulture));
            }

            return update;
        }

        /// <summary>
        /// Builds a Param element holding only the package Id and its supported application version
        /// range.
        /// </summary>
        private static XmlNode CreateNewParamsNode(XmlDocument index, SetupDescription description)
        {
            var node = index.CreateNode(XmlNodeType.Element, ParamsNodeName, null);

            node.AddAttribute(index, IdAttName, description.Id);
            node.AddAttribute(index, MinVersionAttName, description.VersionMin);
            node.AddAttribute(index, MaxVersionAttName, description.VersionMax);

            return node;
        }

        /// <summary>
        /// Builds the index entry for a patch from its client and service layer descriptions. It
        /// returns null when the two layers require different model Ids.
        /// </summary>
        private static XmlNode CreateNewPatchNode(XmlDocument index, SetupDescription description, LayerDescription clientDescription, LayerDescription serviceDescription)
        {
            var clientProvided = clientDescription != null;
            var serviceProvided = serviceDescription != null;

            var requiredModeleId = Guid.Empty;
            if (!LayerDescription.TryGetRequiredModeleId(clientDescription, serviceDescription, out requiredModeleId))
            {
                Trace.WriteLine("Erreur lors de la lecture du patch, les patchs contiennent des ModeleIds différents.", TraceLevel.Verbose);
                return null;
            }

            var node = index.CreateNode(XmlNodeType.Element, Patch, null);

            node.AddAttribute(index, IdAttName, description.Id);
            node.AddAttribute(index, VersionAttName, description.Version);
            node.AddAttribute(index, ModeleIdAttName, requiredModeleId);

            // Per layer, the entry keeps the lowest MinRevision, the highest Revision and the
            // highest breaking-services revision; -1 marks an absent layer. Client layers with
            // MinRevision 2 and 4 and Revision 7 and 9 give ClientMinRev "2" and ClientRevision
            // "9".
            node.AddAttribute(index, ClientMinRevisionAttName, clientProvided ? (from P in clientDescription.Patches select P.MinRevision).Min().ToString(CultureInfo.InvariantCulture) : "-1");

            node.AddAttribute(index, ClientRevisionAttName, clientProvided ? (from P in clientDescription.Patches select P.Revision).Max().ToString(CultureInfo.InvariantCulture) : "-1");

            node.AddAttribute(index, ClientLastCompatibilityBreakingServicesRevisionAttName, clientProvided ? (from P in clientDescription.Patches select P.LastCompatibilityBreakingServicesRevision).Max() : -1);

            node.AddAttribute(index, ServicesMinRevisionAttName, serviceProvided ? (from P in serviceDescription.Patches select P.MinRevision).Min() : -1);

            node.AddAttribute(index, ServicesRevisionAttName, serviceProvided ? (from P in serviceDescription.Patches select P.Revision).Max() : -1);

            node.AddAttribute(index, ServicesLastCompatibilityBreakingServicesRevisionAttName, serviceProvided ? (from P in serviceDescription.Patches select P.LastCompatibilityBreakingServicesRevision).Max() : -1);

            return node;
        }

        /// <summary>
        /// Returns the parameter packages of the caller's application that the server confirms as
        /// valid and that CheckParamUpdate accepts. It returns an empty list when the application
        /// or its Params container is missing.
        /// </summary>
        private List<PackageUpdate> GetCompatibleParamsDescriptions(DeploymentProviderInfos infos)
        {
            var indexFile = Path.Combine(this.RepositoryFolder, INDEX_FILE);
            var document = new XmlDocument();
            document.Load(indexFile);

            var applicationName = infos.ApplicationInfos.ApplicationName;

            // The exact name is tried before the radical name, in the opposite order from
            // GetPatchUpdates.
            var clientAppNode = from XmlElement node in document.GetElementsByTagName(ApplicationAtt) where string.Equals(node.GetAttributeValue<string>(NameAttribute, AttributeRequirement.Required), applicationName, StringComparison.OrdinalIgnoreCase) select node;
            var appNode = clientAppNode.FirstOrDefault();

            if (appNode == null)
            {
                var appNodes = from XmlElement node in document.GetElementsByTagName(ApplicationAtt) where string.Equals(node.GetAttributeValue<string>(NameAttribute, AttributeRequirement.Required), LayerDescription.GetRadicalApp(applicationName), StringComparison.OrdinalIgnoreCase) select node;
                appNode = appNodes.FirstOrDefault();
            }

            if (appNode != null)
            {
                Trace.WriteLine("Noeud applicatif trouvé.", TraceLevel.Verbose);
                var childElement = (from XmlElement node in appNode.ChildNodes where node.Name.Equals("Params", StringComparison.Ordinal) select node).FirstOrDefault();

                if (childElement != null)
                {
                    var paramsNodes = from XmlElement node in childElement.ChildNodes where node.Name.Equals(ParamsNodeName, StringComparison.Ordinal) select node;

                    Trace.WriteLine("Nombre de mise à jour de paramétrage trouvée(s): " + paramsNodes.Count(), TraceLevel.Verbose);

                    var updatedParamsUpdates = this.GetUpdatedParamsUpdatesData(paramsNodes);

                    return (from update in updatedParamsUpdates where CheckParamUpdate(infos, update) select update).ToList();
                }
            }

            return new List<PackageUpdate>();
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private static SetupPackageType? ReadHeader(string packageFileName)
        {
            SetupPackageType? packageType = null;

            try
            {
                var packageDescription = SetupPackageHelper.GetDescription(packageFileName);

                packageType = packageDescription.PackageDataType;
            }
            catch (Exception)
            {
                Trace.WriteLine(string.Format(CultureInfo.CurrentCulture, "Le fichier {0} ne contient pas d’entête, ou son entête est corrompue.", packageFileName), TraceLevel.Verbose);
            }

            return packageType;
        }

        private static SetupDescription GetSetupDescriptionFromPackage(string packagePath)
        {
            return SetupPackageHelper.GetDescription(packagePath);
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private static bool CheckParamUpdate(DeploymentProviderInfos infos, PackageUpdate update)
        {
            try
            {
                var returnValue = true;

                var infosVersion = new Version(infos.ApplicationInfos.Version);

                if (!(new Version(update.PackageDescription.VersionMin) <= infosVersion) || !(new Version(update.PackageDescription.VersionMax) >= infosVersion))
                {
                    return false;
                }

                var osVersions = update.PackageDescription.OSVersions;
                Version minOSVersion, maxOSVersion;
                // The OS check applies only when exactly two entries are present and both parse as
                // versions; any other list skips it.
                if ((osVersions.Count == 2) && Version.TryParse(osVersions.First(), out minOSVersion) && Version.TryParse(osVersions.Last(), out maxOSVersion))
                {
                    var currentOsVersion = Version.Parse(ExtendedOSHelper.GetCustomNumberVersion(infos.SetupInfos.OSMachine));

                    if (minOSVersion > currentOsVersion || maxOSVersion < currentOsVersion)
                    {
                        return false;
                    }
                }

                return returnValue;
            }
            catch (Exception exc)
            {
                Trace.WriteLine("Erreur lors de la lecture du paquet " + update.PackageDescription.Id + Environment.NewLine + exc, TraceLevel.Verbose);
                return false;
            }
        }

        /// <summary>
        /// Refreshes each Param entry by Id, skipping Guid.Empty. It keeps only descriptions the
        /// server valued and marked valid, with no connection problem.
        /// </summary>
        private List<PackageUpdate> GetUpdatedParamsUpdatesData(IEnumerable<XmlElement> paramNodes)
        {
            var updatedDescriptions = new List<PackageUpdate>();
            foreach (var setup in paramNodes)
            {
                var id = setup.GetAttributeValue<Guid>(IdAttName);
                if (!id.IsEqual(Guid.Empty))
                {
                    bool cancelledDueToDownloadIssues, hasBeenValuedByDownloadServer;
                    var historicPackageDescription = this.GetUpdatedPackageDescription(id.ToString(), out cancelledDueToDownloadIssues, out hasBeenValuedByDownloadServer);

                    if (!cancelledDueToDownloadIssues && hasBeenValuedByDownloadServer && (historicPackageDescription != null) && historicPackageDescription.IsValid)
                    {
                        updatedDescriptions.Add(historicPackageDescription);
                    }
                }
            }

            return updatedDescriptions;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        internal List<InternalPatchDescription> GetAndValidateDescription(List<InternalPatchDescription> availablePatches, DeploymentProviderInfos deploymentInfos)
        {
            var validDescriptions = new List<InternalPatchDescription>();

            foreach (var update in availablePatches)
            {
                try
                {
                    var packageDescription = SetupPackageHelper.GetDescription(Path.Combine(this.RepositoryFolder, update.Id + DeploymentConst.SetupPackageExtention));

                    if (DeploymentService.CheckDRI(packageDescription) || deploymentInfos.ApplicationInfos.IsHosted)
                    {
                        update.PackageUpdateInformations.PackageDescription = packageDescription;
                        validDescriptions.Add(update);
                    }
                }
                catch (Exception exc)
                {
                    Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "Une erreur s'est produite lors de la lecture du paquet : {0}", exc.Message), Lanlavik.Diagnostics.TraceLevel.Verbose);
                }
            }

            return validDescriptions;
        }

        /// <summary>
        /// Turns the Patch elements whose Version shares major, minor and build with the
        /// application into descriptions built from index attributes alone. System.Version reports
        /// Build as -1 when it is absent, so 5.2 matches 5.2 as well.
        /// </summary>
        private static List<InternalPatchDescription> GetAvailablesPatchDescriptionsForVersion(Version applicationVersion, IEnumerable<XmlElement> patchNodes)
        {
            var availableDescriptions = new List<InternalPatchDescription>();
            foreach (var setup in patchNodes)
            {
                var version = setup.GetAttributeValue<Version>(VersionAttName);
                if (version.Major == applicationVersion.Major && version.Minor == applicationVersion.Minor && version.Build == applicationVersion.Build)
                {
                    var modeleId = setup.GetAttributeValue<Guid>(ModeleIdAttName);
                    var clientMinRevision = setup.GetAttributeValue<int>(ClientMinRevisionAttName);
                    var clientRevision = setup.GetAttributeValue<int>(ClientRevisionAttName);
                    var clientBreakingRevision = setup.GetAttributeValue<int>(ClientLastCompatibilityBreakingServicesRevisionAttName);
                    var serviceMinRevision = setup.GetAttributeValue<int>(ServicesMinRevisionAttName);
                    var serviceRevision = setup.GetAttributeValue<int>(ServicesRevisionAttName);
                    var serviceBreakingRevision = setup.GetAttributeValue<int>(ServicesLastCompatibilityBreakingServicesRevisionAttName);

                    // Both layers carry the same required model Id, as stored once in the
                    // RequiredMID attribute.
                    var desc = new InternalPatchDescription
                    {
                        PackageUpdateInformations = new PackageUpdate { PackageDescription = new SetupDescription { Id = setup.GetAttributeValue<Guid>(IdAttName) } },
                        ClientDescription = new LayerPatchDescription { Revision = clientRevision, MinRevision = clientMinRevision, LastCompatibilityBreakingServicesRevision = clientBreakingRevision, RequiredModeleId = modeleId },
                        ServiceDescription = new LayerPatchDescription { Revision = serviceRevision, MinRevision = serviceMinRevision, LastCompatibilityBreakingServicesRevision = serviceBreakingRevision, RequiredModeleId = modeleId }
                    };
                    availableDescriptions.Add(desc);
                }
            }

            return availableDescriptions;
        }

        /// <summary>
        /// Finds the child container named searchedNodeName, compared case-insensitively, under the
        /// application's node. It tries the radical name first, then the exact name, and returns
        /// null when neither has it.
        /// </summary>
        private static XmlElement SearchNode(string applicationName, XmlDocument indexDocument, string searchedNodeName)
        {
            XmlElement appsetupsNode = null;
            var appNode =
                (from XmlElement node in indexDocument.GetElementsByTagName(ApplicationAtt)
                 where string.Equals(node.GetAttributeValue<string>(NameAttribute, AttributeRequirement.Required), LayerDescription.GetRadicalApp(applicationName), StringComparison.OrdinalIgnoreCase)
                 select node).FirstOrDefault();

            if (appNode != null)
            {
                appsetupsNode =
                    (from XmlElement node in appNode.ChildNodes
                     where node.Name.Equals(searchedNodeName, StringComparison.OrdinalIgnoreCase)
                     select node).FirstOrDefault();
            }

            if (appsetupsNode == null)
            {
                // The fallback is taken both when no radical-named application exists and when one
                // exists without the container.
                appNode =
                    (from XmlElement node in indexDocument.GetElementsByTagName(ApplicationAtt)
                     where string.Equals(node.GetAttributeValue<string>(NameAttribute), applicationName, StringComparison.OrdinalIgnoreCase)
                     select node).FirstOrDefault();

                if (appNode != null)
                {
                    appsetupsNode =
                        (from XmlElement node in appNode.ChildNodes
                         where node.Name.Equals(searchedNodeName, StringComparison.OrdinalIgnoreCase)
                         select node).FirstOrDefault();
                }
            }

            return appsetupsNode;
        }

        #endregion Private Methods

        #endregion Methods
    }
}
