namespace Lanlavik.Configuration
{
    using System.Collections;
    using System.IO;
    using System.Xml;

    /// <summary>
    /// Fournit l'accès aux réglages de configuration appById.
    /// </summary>
    public class ConfigurationSettings
    {
        /// <summary>
        /// Must be set before AppSettings is first read; the file read is this path plus ".config".
        /// </summary>
        private static string _executablePath;
        private static Hashtable _appSettings;

        private const string SECTION_TAG = "appSettings";

        /// <summary>
        /// Le constructeur de la classe ConfigurationSettings est private :
        /// Les méthodes et propriétés de la classe sont uniquement accessibles de façon static.
        /// </summary>
        private ConfigurationSettings()
        {
        }

        /// <summary>
        /// Définie le chemin du l'exécutable en cours d'exécution
        /// Cette propriété est set depuis le AppSettings.App (static) lors du setup (alimentation des chemin iw46.exe, remote.exe etc...)
        /// </summary>
        public static string ExecutablePath
        {
            get
            {
                return _executablePath;
            }

            set
            {
                _executablePath = value;
            }
        }

        /// <summary>
        /// Get the application setting.
        /// </summary>
        public static Hashtable AppSettings
        {
            get
            {
                if (_appSettings == null)
                {
                    // Loaded once and cached for the process; later changes to the file are not
                    // seen.
                    Hashtable settings = new Hashtable(5);

                    // Find the config file
                    string configFile = _executablePath + ".config";

                    // Create an XML doc to store the results
                    XmlDocument doc = new XmlDocument();

                    // open the stream and read it back into a text reader
                    FileStream stream = new FileStream(configFile, FileMode.Open, FileAccess.Read);

                    // DTDs are ignored and no resolver is given, so the file cannot pull in
                    // external entities.
                    doc.Load(new XmlTextReader(stream) { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null });

                    // close the file
                    stream.Close();

                    // Loop through the elements of the configuration file
                    foreach (XmlNode x in doc.GetElementsByTagName(SECTION_TAG))
                    {
                        // not all nodes are XmlElements..
                        // Loop through the child nodes
                        foreach (XmlNode e in x.ChildNodes)
                        {
                            // Check it is an XML Element node
                            if (e is XmlElement)
                            {
                                // Get data
                                XmlAttributeCollection attributes = e.Attributes;
                                // Add throws on a duplicate key, and an element without a key or
                                // value attribute throws a NullReferenceException here.
                                settings.Add(attributes["key"].Value, attributes["value"].Value);
                            }
                        }
                    }

                    _appSettings = settings;
                }

                return _appSettings;
            }
        }

        /// <summary>
        /// Vrai si la propriété AppSettings contient des éléments.
        /// Cette méthode ne vérifie pas l'existence du fichier .config que si AppSettings.Count==0
        /// </summary>
        /// <returns></returns>
        public static bool ExistAppSettings()
        {
            // Once the table is loaded this is true even if the file has since been deleted.
            return (_appSettings != null) || File.Exists(_executablePath + ".config");
        }
    }
}
