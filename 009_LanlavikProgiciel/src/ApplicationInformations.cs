using System;
using System.IO;

using Lanlavik.Configuration;

namespace Lanlavik.Progiciel
{
    /// <summary>
    /// Emplacement du fichier de paramètres de l'application (lu par ApplicationIHMProvider).
    /// </summary>
    public static class ApplicationInformations
    {
        private static string _applicationConfigDirectoryPath;
        private static string _applicationConfigFileName = "Parameter.IHM.config";

        /// <summary>
        /// Directory of the file; by default the application parameters directory of the setup.
        /// </summary>
        public static string ApplicationConfigDirectoryPath
        {
            get { return _applicationConfigDirectoryPath ?? SetupParameters.Default.Client.ApplicationParamsDirectoryPath; }
            set { _applicationConfigDirectoryPath = value; }
        }

        /// <summary>
        /// Name of the file, "Parameter.IHM.config" unless an application sets its own.
        /// </summary>
        public static string ApplicationConfigFileName
        {
            get { return _applicationConfigFileName; }
            set { _applicationConfigFileName = value; }
        }

        /// <summary>
        /// Full path of the file.
        /// </summary>
        public static string ApplicationConfigFilePath
        {
            get { return Path.Combine(ApplicationConfigDirectoryPath ?? string.Empty, ApplicationConfigFileName); }
        }
    }
}
