using System;
using System.IO;

using Lanlavik.Configuration;

namespace Lanlavik.Progiciel
{
    /// <summary>
    /// Fichiers de paramètres du poste, communs à tous ses utilisateurs (sous le répertoire
    /// commun des données d'application).
    /// </summary>
    public static class ComputerInformations
    {
        private static string ComputerDirectoryPath
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Lanlavik"); }
        }

        /// <summary>
        /// Paramètres du poste, toutes applications confondues.
        /// </summary>
        public static string AllUsersComputerFilePath
        {
            get { return Path.Combine(ComputerDirectoryPath, "ComputerInformations.config"); }
        }

        /// <summary>
        /// Paramètres du poste pour l'application installée (son radical donne le répertoire).
        /// </summary>
        public static string AllUsersComputerApplicationFilePath
        {
            get { return Path.Combine(ComputerDirectoryPath, SetupParameters.Default.Client.RadicalApplication ?? string.Empty, "ProgicielComputerInformations.config"); }
        }
    }
}
