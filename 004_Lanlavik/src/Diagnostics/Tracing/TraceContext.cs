using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace Lanlavik.Diagnostics.Tracing
{
    /// <summary>
    /// Informations complémentaires pour le suivi
    /// </summary>
    public class TraceContext
    {
        /// <summary>
        /// Captures process and assembly facts once, when the context is built; the remaining
        /// properties stay unset until the caller fills them.
        /// </summary>
        public TraceContext()
        {
            // Path of the executable of the running process, shown as the file in the log context
            // block.
            string applicationFileName = Process.GetCurrentProcess().MainModule.FileName;
            this.ApplicationFileName = applicationFileName;

            FileInfo applicationFileInfo = new FileInfo(applicationFileName);
            // Creation time of the executable file on disk, logged so an entry can be tied to a
            // given build of the file.
            this.ApplicationFileCreationDate = applicationFileInfo.CreationTime;

            // Name and version come from the assembly holding this code, not from the application
            // executable.
            AssemblyName fmkAssemblyName = Assembly.GetExecutingAssembly().GetName();

            this.FrameworkAssemblyVersion = fmkAssemblyName.Version.ToString();
            this.FrameworkAssemblyName = fmkAssemblyName.Name;
            // Always starts empty, so the formatter can loop over it without a null check.
            this.ExtendedProperties = new Dictionary<string, string>();
        }

        #region Properties

        public string ApplicationFileName { get; set; }

        public DateTime ApplicationFileCreationDate { get; set; }

        /// <summary>
        /// Récupération du nom de l'application
        /// </summary>
        public string ApplicationName { get; set; }

        /// <summary>
        /// Récupération du nom de la configuration utilisée
        /// </summary>
        public string ServiceProviderInstanceConfigurationName { get; set; }

        /// <summary>
        /// Récupération du type attribué à la configuration utilisée
        /// </summary>
        public string ServiceProviderInstanceConfigurationType { get; set; }

        /// <summary>
        /// Récupération de la version de l'assemblie des outils
        /// </summary>
        public string FrameworkAssemblyVersion { get; set; }

        /// <summary>
        /// Récupération du nom de l'assemblie des outils
        /// </summary>
        public string FrameworkAssemblyName { get; set; }

        /// <summary>
        /// Récupération de la version de l'application
        /// </summary>
        public string ApplicationVersion { get; set; }

        /// <summary>
        /// Récupération de la version SQL
        /// </summary>
        public string SqlVersion { get; set; }

        public string SqlDataSource { get; set; }

        /// <summary>
        /// Récupération de la version Système d'exploitation
        /// </summary>
        public string OSVersion { get; set; }

        /// <summary>
        /// Récupération de l'UserReseau
        /// </summary>
        public string WindowsUserId { get; set; }

        /// <summary>
        /// When false, the client, domain, user, culture and form values are left out of the log
        /// and the unavailability reason is written instead.
        /// </summary>
        public bool IsCurrentContextAvailable { get; set; }

        /// <summary>
        /// Written only when the context is unavailable; if empty, the fixed text "Non disponible"
        /// is used.
        /// </summary>
        public string CurrentContextUnavailabilityReason { get; set; }

        public string ClientId { get; set; }

        /// <summary>
        /// Nullable so that an absent domain is left out of the log rather than written as zero.
        /// </summary>
        public int? DomainId { get; set; }

        public string ApplicationUserId { get; set; }

        /// <summary>
        /// Récupération de la culture courante
        /// </summary>
        public CultureInfo CurrentCulture { get; set; }

        public string CurrentForm { get; set; }

        /// <summary>
        /// Free text written on its own line after the context block when not empty.
        /// </summary>
        public string SpecificApplicationInformationsForLog { get; set; }

        /// <summary>
        /// Each pair is appended as " [key = value]" after the context block, in dictionary order.
        /// </summary>
        internal Dictionary<string, string> ExtendedProperties { get; set; }

        #endregion
    }
}
