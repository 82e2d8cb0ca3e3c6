/*
 * Reads and writes named settings stored as ClientSettingsSection entries in a .NET XML
 * configuration file. The entries sit in a section group named after the runtime type at the root
 * of a ParameterSectionBase parent chain. With versioning on, the constructor inserts the
 * System.Configuration assembly version into the path. If that versioned file is missing at read
 * time, the read picks the highest-versioned sibling, or else the unversioned file, copies its
 * settings sections into a new versioned file, and reads from the older file for that call. A file
 * the configuration system cannot parse is renamed to a timestamped .bak and reported through two
 * static properties shared by every instance. Writes always target the constructed path, and fall
 * back to a temporary directory when direct access is denied.
 */
namespace Lanlavik.Configuration
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Globalization;
    using System.IO;
    using System.Text;
    using Lanlavik.Diagnostics;

    /// <summary>
    /// Le ConfigFileStore permet de lire et sauvegarder les paramètres dans un fichier de config
    /// sous section "applicationSettings"
    /// </summary>
    public class ConfigFileStore
    {
        /// <summary>
        /// Nom du fichier stockant les paramètres
        /// </summary>
        private string _filename;

        /// <summary>
        /// Permet d'indiquer si la lecture du fichier précise bien devra avoir une valeur de version
        /// </summary>
        private readonly bool _useVersionning;

        /// <summary>
        /// Set to true when any instance renames an unreadable file in ReadSettings; nothing in
        /// this class sets it back to false, so it stays true for the rest of the process.
        /// </summary>
        private static bool _configFileCorrupted = false;

        public static bool ConfigFileCorrupted
        {
            get
            {
                return _configFileCorrupted;
            }
            private set
            {
                _configFileCorrupted = value;
            }
        }

        /// <summary>
        /// Path of the most recently renamed unreadable file; it stays empty until a rename happens
        /// and is overwritten by each later one.
        /// </summary>
        private static string _configFileCorruptedPath = string.Empty;
        public static string ConfigFileCorruptedPath
        {
            get
            {
                return _configFileCorruptedPath;
            }
            private set
            {
                _configFileCorruptedPath = value;
            }
        }

        /// <summary>
        /// Construit un ConfigFileStore
        /// </summary>
        /// <param name="filePath">Chemin complet du fichier de config</param>
        /// <param name="useVersionning">si true, la version est intégrée au nom du sfichier</param>
        internal ConfigFileStore(string filePath, bool useVersionning)
        {
            // With versioning, _filename holds the versioned path: for System.Configuration
            // assembly version V, tool.exe.config becomes tool.exe.V.config.
            if (useVersionning)
            {
                _filename = TakeAssemblyVersionInAccount(filePath);
            }
            else
            {
                _filename = filePath;
            }

            this._useVersionning = useVersionning;
        }

        /// <summary>
        /// Renvpie le nom du station si useVersionning = true et insère la version avant le .config
        /// </summary>
        /// <param name="filePath">Chemin complet du fichier de config</param>
        /// <returns>Nom du fichier de stockage avec la version si necessaire</returns>
        static private string TakeAssemblyVersionInAccount(string filePath)
        {
            // Insert the version before the .Config or .config
            int insertPosition = filePath.IndexOf(".Config", StringComparison.OrdinalIgnoreCase);
            if (insertPosition == -1)
            {
                insertPosition = filePath.IndexOf(".config", StringComparison.OrdinalIgnoreCase);
            }

            // A path with no .config in it is returned unchanged, and the later version lookups
            // then find no version segment in it.
            if (insertPosition != -1)
            {
                // The version comes from the assembly that defines IApplicationSettingsProvider,
                // not from this program's assembly; GiveFileNameWithHigherVersion builds the same
                // string and must stay in step with it.
                Version configFileVersion = typeof(System.Configuration.IApplicationSettingsProvider).Assembly.GetName().Version;
                string versionToInsert = "." + configFileVersion.ToString();
                // The version is inserted at the first match, so a directory name containing
                // .config would receive it instead of the file name.
                return filePath.Insert(insertPosition, versionToInsert);
            }

            // Expected not to happen
            return filePath;
        }

        /// <summary>
        /// Lecture des paramètres dans le fichier de config
        /// </summary>
        /// <param name="sectionName">Nom de la section de scope</param>
        /// <returns>Hashtable des UserSettings</returns>
        /// <param name="parameterObject">The parameter object contains the fields of the object that we want to read in the file.</param>
        internal IDictionary ReadSettings(string sectionName, ParameterSectionBase parameterObject)
        {
            // Keyed by setting name; it stays empty when the section is missing or the file cannot
            // be parsed.
            IDictionary settings = new Hashtable();

            string filePathToRead = _filename;
            if (_useVersionning)
            {
                // May first create the versioned file from an older one, and returns the file to
                // read, which is that older file on the call that creates it.
                filePathToRead = CreateConfigFileIfNotExist(parameterObject);
            }
            try
            {
                ExeConfigurationFileMap fileMap = new ExeConfigurationFileMap();
                fileMap.ExeConfigFilename = filePathToRead;

                Configuration config = ConfigurationManager.OpenMappedExeConfiguration(fileMap, ConfigurationUserLevel.None);

                // GetSectionGroup may add an empty group to this in-memory configuration, but the
                // read path never saves, so the file is left unchanged.
                ClientSettingsSection section = GetSectionGroup(parameterObject, config).Sections.Get(sectionName) as ClientSettingsSection;

                // now, go through the persisted settings
                if (section == null)
                {
                    return settings; // empty
                }

                foreach (SettingElement element in section.Settings)
                {
                    // The raw ValueXml is kept together with SerializeAs, so turning it into a
                    // typed value is left to whoever consumes StoredSetting.
                    settings[element.Name] = new StoredSetting(element.SerializeAs, element.Value.ValueXml);
                }
            }
            catch (ConfigurationErrorsException e)
            {
                try
                {
                    // Appends the local date and time, with unpadded fields, to the full path, for
                    // example tool.exe.config_Y-M-D_h-m-s.bak; the .bak extension keeps it out of
                    // the version scan.
                    string backupName = string.Format(CultureInfo.InvariantCulture,
                        "{0}_{1}-{2}-{3}_{4}-{5}-{6}.bak", 
                        filePathToRead, 
                        DateTime.Now.Year.ToString(CultureInfo.InvariantCulture), 
                        DateTime.Now.Month.ToString(CultureInfo.InvariantCulture), 
                        DateTime.Now.Day.ToString(CultureInfo.InvariantCulture),
                        DateTime.Now.Hour.ToString(CultureInfo.InvariantCulture), 
                        DateTime.Now.Minute.ToString(CultureInfo.InvariantCulture), 
                        DateTime.Now.Second.ToString(CultureInfo.InvariantCulture));

                    // Only UnauthorizedAccessException is handled below, so any other File.Move
                    // failure, such as an IOException, leaves this method.
                    File.Move(filePathToRead, backupName);
                    ConfigFileCorrupted = true;
                    ConfigFileCorruptedPath = filePathToRead;
                    Trace.WriteLine(
                        string.Format(CultureInfo.CurrentCulture, "Le fichier de config {0} n'est pas lisible. Il a été renommé {1}\r\nErreur correspondante : {2}",
                        filePathToRead,
                        backupName,
                        e.Message),
                    TraceLevel.Error);
                }
                catch (System.UnauthorizedAccessException exc)
                {
                    // When the rename is refused, both static flags keep their previous values and
                    // only the trace records the failure.
                    string messageException = FrameworkResources.Instance.GetString("Errors.ConfigFileStoreUnauthorizedAccessExceptionForRename", filePathToRead);
                    Trace.Write(exc, messageException, TraceLevel.Error);
                }
            }

            // After a handled parse error, the dictionary holds only the entries added before the
            // exception was thrown.
            return settings;
        }

        
        /// <summary>
        /// Only called with versioning on. It returns _filename when that file exists. Otherwise it
        /// takes the file found by GiveFileNameWithHigherVersion, and if that differs from
        /// _filename it first builds _filename from it, so later reads find the versioned file
        /// directly.
        /// </summary>
        private string CreateConfigFileIfNotExist(ParameterSectionBase parameterObject)
        {
            string configFileToRead = _filename;
            if (!File.Exists(_filename))
            {
                configFileToRead = GiveFileNameWithHigherVersion();
            }

            // When no older candidate exists, GiveFileNameWithHigherVersion returns _filename
            // itself, so nothing is created and the missing file is read as is.
            if (!configFileToRead.Equals(_filename))
            {
                CreateNewConfigurationFileFromOlder(configFileToRead, parameterObject);
            }

            return configFileToRead;
        }

        /// <summary>
        /// Test if an upper version config exist.
        /// </summary>
        /// <returns>The name of the config file to use</returns>
        private string GiveFileNameWithHigherVersion()
        {
            // Starting from _filename means every branch that finds nothing returns it unchanged.
            string result = _filename;

            Version configFileVersion = typeof(System.Configuration.IApplicationSettingsProvider).Assembly.GetName().Version;
            string versionToInsert = "." + configFileVersion.ToString();

            // Finds the version segment that TakeAssemblyVersionInAccount inserted; without it, no
            // directory scan happens.
            int insertPosition = _filename.IndexOf(versionToInsert, StringComparison.OrdinalIgnoreCase);
            if (insertPosition != -1)
            {
                string path = Path.GetDirectoryName(_filename);
                if (Directory.Exists(path))
                {
                    // Example: dir\tool.exe.V.config gives fileNameWithoutVersion
                    // dir\tool.exe.config, radicalName tool.exe and ext .config.
                    string fileNameWithoutVersion = _filename.Remove(insertPosition, versionToInsert.Length);
                    string radicalName = Path.GetFileNameWithoutExtension(fileNameWithoutVersion);
                    string ext = Path.GetExtension(fileNameWithoutVersion);

                    ArrayList versions = new ArrayList();
                    Dictionary<Version, string> mapVersionToFile = new Dictionary<Version, string>();

                    // Only the top level of the directory is scanned, not its subfolders.
                    foreach (string currentFile in Directory.GetFiles(path))
                    {
                        if (IsFileNameCorresponding(currentFile, radicalName, ext))
                        {
                            string fileNameWithoutXmlExtension = Path.GetFileName(currentFile);
                            // Removes the first case-insensitive occurrence of ext from the file
                            // name, so tool.exe.2.1.config becomes tool.exe.2.1.
                            fileNameWithoutXmlExtension = fileNameWithoutXmlExtension.Remove(fileNameWithoutXmlExtension.IndexOf(ext, StringComparison.OrdinalIgnoreCase), ext.Length);

                            Version localFileVersion;
                            // Skips radicalName plus the following dot and parses the rest, so
                            // tool.exe.2.1 yields 2.1. The unversioned tool.exe fails the length
                            // test, and remainders that are not versions are ignored.
                            if ((fileNameWithoutXmlExtension.Length > radicalName.Length) &&
                                Version.TryParse(fileNameWithoutXmlExtension.Remove(0, radicalName.Length + 1), out localFileVersion))
                            {
                                versions.Add(localFileVersion);
                                mapVersionToFile.Add(localFileVersion, currentFile);
                            }
                        }
                    }

                    // Sorts ascending by Version's comparison, so walking from the end visits the
                    // highest version first.
                    versions.Sort();

                    // Every listed version was also added to the map, so the first lookup succeeds
                    // and the highest version found wins, whether it is above or below the running
                    // version.
                    for (int i = versions.Count - 1; i >= 0; i--)
                    {
                        Version currentVersion = (Version)versions[i];
                        string nameOfFile;
                        if (mapVersionToFile.TryGetValue(currentVersion, out nameOfFile))
                        {
                            result = nameOfFile;
                            break;
                        }
                    }

                    // The unversioned file is used as the source only when no versioned sibling
                    // parsed, and only if that file exists.
                    if (result.Equals(_filename) && File.Exists(fileNameWithoutVersion))
                    {
                        result = fileNameWithoutVersion;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Matches when the full path, directory included, contains radicalName anywhere and the
        /// extension equals the given one ignoring case; the later version parse drops files that
        /// only share the substring.
        /// </summary>
        private static bool IsFileNameCorresponding(string configFile, string radicalName, string extension)
        {
            return configFile.Contains(radicalName) &&
                Path.GetExtension(configFile).ToUpperInvariant().Equals(extension.ToUpperInvariant());
        }

        /// <summary>
        /// Updates or adds one SettingElement per entry and leaves settings absent from newSettings
        /// untouched. Keys must be strings and values StoredSetting, because the casts in the loop
        /// throw otherwise and nothing catches that. It always writes _filename, never the older
        /// file a read may have used.
        /// </summary>
        internal void WriteSettings(string sectionName, IDictionary newSettings, ParameterSectionBase parameterObject)
        {
            try
            {
                ExeConfigurationFileMap fileMap = new ExeConfigurationFileMap();
                fileMap.ExeConfigFilename = _filename;

                // open config file for exe and cache file location, if we can
                Configuration config = ConfigurationManager.OpenMappedExeConfiguration(fileMap, ConfigurationUserLevel.None);

                // Same group lookup as in ReadSettings, but here a newly created group is
                // persisted by the save.
                ConfigurationSectionGroup group = GetSectionGroup(parameterObject, config);

                ClientSettingsSection section = group.Sections.Get(sectionName) as ClientSettingsSection;

                if (section == null)
                {
                    section = new ClientSettingsSection();
                    group.Sections.Add(sectionName, section);
                }

                // ForceSave makes the section be written even when Modified save mode would
                // otherwise treat it as unchanged.
                section.SectionInformation.ForceSave = true;

                SettingElementCollection elements = section.Settings;

                foreach (DictionaryEntry entry in newSettings)
                {
                    SettingElement element = elements.Get((string)entry.Key);
                    if (element == null)
                    {
                        element = new SettingElement();
                        element.Name = (string)entry.Key;
                        elements.Add(element);
                    }

                    StoredSetting setting = (StoredSetting)entry.Value;

                    element.SerializeAs = setting.SerializeAs;
                    element.Value.ValueXml = setting.Value;
                }

                // Save the modifications
                config.Save(ConfigurationSaveMode.Modified);
            }
            catch (ConfigurationErrorsException)
            {
            }
            catch (IOException)
            {
            }
            catch (System.UnauthorizedAccessException)
            {
                // If it is tha case, we can try to save it another place and
                // then move file
                try
                {
                    // Repeats the same in-memory update on a new configuration object, since the
                    // one from the first attempt is scoped to that try block.
                    ExeConfigurationFileMap fileMap = new ExeConfigurationFileMap();
                    fileMap.ExeConfigFilename = _filename;

                    // open config file for exe and cache file locally
                    Configuration config = ConfigurationManager.OpenMappedExeConfiguration(fileMap, ConfigurationUserLevel.None);

                    ConfigurationSectionGroup group = GetSectionGroup(parameterObject, config);

                    ClientSettingsSection section = group.Sections.Get(sectionName) as ClientSettingsSection;

                    if (section == null)
                    {
                        section = new ClientSettingsSection();
                        group.Sections.Add(sectionName, section);
                    }

                    section.SectionInformation.ForceSave = true;

                    SettingElementCollection elements = section.Settings;

                    foreach (DictionaryEntry entry in newSettings)
                    {
                        SettingElement element = elements.Get((string)entry.Key);
                        if (element == null)
                        {
                            element = new SettingElement();
                            element.Name = (string)entry.Key;
                            elements.Add(element);
                        }

                        StoredSetting setting = (StoredSetting)entry.Value;

                        element.SerializeAs = setting.SerializeAs;
                        element.Value.ValueXml = setting.Value;
                    }

                    // Fixed file name under the client temp directory: SaveAs writes the
                    // configuration there, the copy then overwrites _filename, and the temporary
                    // file is deleted.
                    string tempFileName = SetupParameters.Default.Client.TempConfigDirectoryPath + "\\temporaryconfigfilebeforecopy.config";

                    // Save in the temp dir and copy new file to the right place
                    config.SaveAs(tempFileName, ConfigurationSaveMode.Modified);
                    File.Copy(tempFileName, _filename, true);
                    File.Delete(tempFileName);
                    
                }
                catch (ConfigurationErrorsException)
                {
                }
                catch (IOException)
                {
                }
                catch (System.UnauthorizedAccessException)
                {
                    // A second access denial is traced as a message about the config file,
                    // wrapping another that names the temporary directory;
                    // ConfigurationErrorsException and IOException in this retry are ignored.
                    string execmessage = FrameworkResources.Instance.GetString("Errors.ConfigFileStoreUnauthorizedAccessException", _filename);
                    string temporaryDirPath = SetupParameters.Default.Client.TempConfigDirectoryPath;
                    string tempMessage = FrameworkResources.Instance.GetString("Errors.ConfigFileStoreTemporaryDirectoryPathUnauthorizedAccessException", temporaryDirPath);
                    Trace.Write(new UnauthorizedAccessException(tempMessage), execmessage, TraceLevel.Error);
                }
            }
        }

        /// <summary>
        /// Create a new config file from an older one.
        /// </summary>
        /// <param name="olderFileName">the name of the file from which we can copy the values</param>
        /// <param name="parameterObject">The parameter object contains the fields of the object that we want to read in the file.</param>
        private void CreateNewConfigurationFileFromOlder(string olderFileName, ParameterSectionBase parameterObject)
        {
            // The older file is opened outside the try below, and ReadSettings calls this method
            // before its own try, so an exception raised here reaches ReadSettings' caller.
            ExeConfigurationFileMap fileMap = new ExeConfigurationFileMap();
            fileMap.ExeConfigFilename = olderFileName;

            Configuration config = ConfigurationManager.OpenMappedExeConfiguration(fileMap, ConfigurationUserLevel.None);

            // GetAllSectionGroups walks to the root parameter but returns every top-level group of
            // the configuration, so all groups of the older file are copied, not just this
            // object's.
            ConfigurationSectionGroupCollection olderSectionGroups = GetAllSectionGroups(parameterObject, config);

            try
            {
                ExeConfigurationFileMap newFileMap = new ExeConfigurationFileMap();
                newFileMap.ExeConfigFilename = _filename;

                // _filename does not exist when this runs, so the configuration opened here starts
                // empty and is filled by the copy.
                Configuration newConfig = ConfigurationManager.OpenMappedExeConfiguration(newFileMap, ConfigurationUserLevel.None);

                CopyAllSectionGroups(olderSectionGroups, newConfig);

                newConfig.Save(ConfigurationSaveMode.Modified);
            }
            catch (ConfigurationErrorsException)
            {
            }
            catch (IOException)
            {
            }
            catch (System.UnauthorizedAccessException exc)
            {
                string execmessage = FrameworkResources.Instance.GetString("Errors.ConfigFileStoreUnauthorizedAccessException", _filename);
                Trace.Write(exc, execmessage, TraceLevel.Error);
            }
        }

        private static void CopyAllSectionGroups(ConfigurationSectionGroupCollection olderSectionGroups, Configuration newConfig)
        {
            foreach (ConfigurationSectionGroup sectionGroup in olderSectionGroups)
            {
                ConfigurationSectionGroup group = newConfig.SectionGroups.Get(sectionGroup.Name);
                if (group == null)
                {
                    group = new ConfigurationSectionGroup();
                    newConfig.SectionGroups.Add(sectionGroup.Name, group);
                }

                // Only the direct sections of each group are copied; section groups nested inside
                // a group are not visited.
                CopyAllSections(sectionGroup.Sections, group);
            }
        }

        private static void CopyAllSections(ConfigurationSectionCollection olderSections, ConfigurationSectionGroup newSectionGroup)
        {
            foreach (ConfigurationSection section in olderSections)
            {
                // Only ClientSettingsSection instances are copied; any other section type in the
                // older file is dropped.
                ClientSettingsSection clientSettingsSection = section as ClientSettingsSection;
                if (clientSettingsSection != null)
                {
                    ClientSettingsSection newSection = new ClientSettingsSection();

                    newSectionGroup.Sections.Add(section.SectionInformation.Name, newSection);

                    CopyAllSettings(clientSettingsSection, newSection);

                    // ForceSave ensures the copied section is written by the Modified-mode save in
                    // CreateNewConfigurationFileFromOlder.
                    newSection.SectionInformation.ForceSave = true;
                }
            }
        }

        private static void CopyAllSettings(ClientSettingsSection oldSection, ClientSettingsSection newSection)
        {
            foreach (SettingElement oldSettingElement in oldSection.Settings)
            {
                // Each element is rebuilt rather than moved, copying the name, SerializeAs and the
                // raw ValueXml.
                SettingElement newSettingElement = new SettingElement();

                newSettingElement.Name = oldSettingElement.Name;
                newSettingElement.SerializeAs = oldSettingElement.SerializeAs;
                newSettingElement.Value.ValueXml = oldSettingElement.Value.ValueXml;

                newSection.Settings.Add(newSettingElement);
            }
        }

        /// <summary>
        /// Gets or creates the section group of the root parameter object
        /// </summary>
        private ConfigurationSectionGroup GetSectionGroup(ParameterSectionBase param, Configuration config)
        {
            // The type name is used only at the root: for a child, the recursion returns the group
            // named after the root's runtime type, so a whole chain ending at type R shares group
            // R.
            string sectionName = param.GetType().Name;
            ConfigurationSectionGroup group;

            if (param.Parent != null)
            {
                group = GetSectionGroup(param.Parent, config);
            }
            else
            {
                group = config.SectionGroups.Get(sectionName);

                if (group == null)
                {
                    group = new ConfigurationSectionGroup();

                    // The group is added only in memory; it reaches the file only if the caller
                    // saves this configuration.
                    config.SectionGroups.Add(sectionName, group);
                }
            }

            return group;
        }

        /// <summary>
        /// The recursion reaches the root only to return; the result is always the configuration's
        /// full top-level SectionGroups, whatever param is.
        /// </summary>
        private ConfigurationSectionGroupCollection GetAllSectionGroups(ParameterSectionBase param, Configuration config)
        {
            if (param.Parent != null)
            {
                return GetAllSectionGroups(param.Parent, config);
            }
            else
            {
                return config.SectionGroups;
            }
        }
    }
}
