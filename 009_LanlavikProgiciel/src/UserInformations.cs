using System;
using System.IO;

using Lanlavik.Configuration;

namespace Lanlavik.Progiciel
{
    /// <summary>
    /// Fichiers de paramètres de l'utilisateur sur ce poste (sous ses données d'application
    /// locales).
    /// </summary>
    public static class UserInformations
    {
        private static string _radicalApplication;

        private static string UserComputerDirectoryPath
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Lanlavik"); }
        }

        /// <summary>
        /// Radical of the application whose user files are used: the installed application's,
        /// unless another one is set (null goes back to the installed one).
        /// </summary>
        public static string RadicalApplication
        {
            get { return _radicalApplication ?? SetupParameters.Default.Client.RadicalApplication; }
            set { _radicalApplication = value; }
        }

        /// <summary>
        /// Paramètres de l'utilisateur, toutes applications confondues.
        /// </summary>
        public static string UserComputerFilePath
        {
            get { return Path.Combine(Directory.CreateDirectory(UserComputerDirectoryPath).FullName, "UserInformations.config"); }
        }

        /// <summary>
        /// Répertoire de l'utilisateur pour l'application, créé s'il n'existe pas (the settings
        /// store does not create it).
        /// </summary>
        public static string UserComputerApplicationDirectoryPath
        {
            get { return Directory.CreateDirectory(Path.Combine(UserComputerDirectoryPath, RadicalApplication ?? string.Empty)).FullName; }
        }

        /// <summary>
        /// Paramètres de l'utilisateur pour l'application.
        /// </summary>
        public static string UserComputerApplicationFilePath
        {
            get { return Path.Combine(UserComputerApplicationDirectoryPath, "ProgicielUserInformations.config"); }
        }
    }
}
