/*
 * Saves a new WPF render mode for the installed application. The application's radical is found by
 * climbing from the current directory to a Client folder and reading setup parameters there. The
 * radical then scopes a save of the user Parameters. Both steps set a static setting,
 * SetupConfigDirectory or RadicalApplication, only for the duration of the call and clear it in
 * finally.
 */
using System;
using System.Linq;
using Lanlavik.Progiciel.Windows;
using System.IO;
using System.Windows.Interop;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Windows.Controls;
using Lanlavik.Configuration;
using Lanlavik.Progiciel;
using Lanlavik.Progiciel.Configuration;

namespace Lanlavik.Zenrolin.Common
{
    public static class WPFManager
    {

        /// <summary>
        /// Does nothing when no radical is found, for example when no Client folder is within
        /// reach.
        /// </summary>
        public static void SetRenderMode(String newRenderMode)
        {
            string radicalAppli = GetRadicalAppli();

            if (!string.IsNullOrEmpty(radicalAppli))
            {
                UpdateSoftwareMode(radicalAppli, newRenderMode);
            }
        }

        public static void UpdateSoftwareMode(String radical, String newRenderMode)
        {
            // RadicalApplication is set only around the Parameters save and is reset to null in
            // finally, even if Save throws.
            UserInformations.RadicalApplication = radical;
            try
            {
                Lanlavik.Progiciel.Windows.Parameters _param = new Lanlavik.Progiciel.Windows.Parameters();
                _param.ApplicationRenderModeUser = newRenderMode;
                _param.Save();
            }
            finally
            {
                UserInformations.RadicalApplication = null;
            }
        }

        public static string GetRadicalAppli()
        {
            string radical = string.Empty;

            //Remonter jusqu'au répertoire maître du logiciel.
            DirectoryInfo directory = new DirectoryInfo(Directory.GetCurrentDirectory());

            DirectoryInfo clientFolder = null;
            int i = 0;

            // Checks the current directory and at most two parents for a direct subfolder named
            // exactly Client, using an ordinal, case-sensitive match. From C:\A\B\C it tries C,
            // then B, then A, and it stops earlier at the drive root.
            do
            {
                //Rechercher le répertoire Client sous la racine
                clientFolder = directory.GetDirectories().FirstOrDefault(d => string.Equals(d.Name, "Client", StringComparison.Ordinal));
                if (clientFolder != null)
                {
                    break;
                }
                directory = directory.Parent;
                i++;
            }
            while (directory != null && i <= 2);

            if (clientFolder != null)
            {
                // SetupConfigDirectory points at the found folder only while SetupParameters is
                // read, then it is cleared. When no folder is found, the empty string is returned.
                SetupInformations.SetupConfigDirectory = clientFolder.FullName;

                try
                {
                    SetupParameters setupParams = new SetupParameters();
                    radical = setupParams.Client.RadicalApplication;
                }
                finally
                {
                    SetupInformations.SetupConfigDirectory = null;
                }
            }
            return radical;
        }
    }
}
