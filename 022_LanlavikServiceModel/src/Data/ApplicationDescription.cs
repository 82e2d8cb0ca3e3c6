/*
 * Plain serializable holder for the installed application's description, with no logic of its own;
 * every version, the base bounds included, is kept as an unparsed string.
 */
using System;

namespace Lanlavik.Data
{
    /// <summary>
    /// Description de l'application installée (nom, versions, bornes de version de base), lue du fichier de configuration de l'application.
    /// </summary>
    [Serializable]
    public class ApplicationDescription
    {
        public ApplicationDescription()
        {
        }

        /// <summary>
        /// Sets only the radical and the path; the other strings stay null and IsHosted stays false
        /// until assigned.
        /// </summary>
        public ApplicationDescription(string applicationRadical, string applicationPath)
        {
            ApplicationRadical = applicationRadical;
            ApplicationPath = applicationPath;
        }

        public string ApplicationRadical { get; set; }

        public string ApplicationPath { get; set; }

        public string ApplicationName { get; set; }

        public string SetupApplicationName { get; set; }

        public string Version { get; set; }

        public string VersionBaseMin { get; set; }

        public string VersionBaseMax { get; set; }

        public string CurrentBaseVersion { get; set; }

        public string ActivationMinVersion { get; set; }

        /// <summary>
        /// Not nullable: an expiry that was never set reads as DateTime.MinValue rather than null.
        /// </summary>
        public DateTime ExpiryDate { get; set; }

        public string MobileSynchroVersion { get; set; }

        public string MobileSynchroMinVersion { get; set; }

        public string MobileSynchroMaxVersion { get; set; }

        public string SetupCulture { get; set; }

        public bool IsHosted { get; set; }
    }
}
