/*
 * Provides the diagnostic utility's localized texts as static string properties, each read by its
 * own key from an embedded resource set. One ResourceManager is created on first use and then
 * reused. Every property asks it again for its string, using the Culture set here. Changing
 * Culture therefore affects every later read without reloading anything.
 */
using System.Globalization;
using System.Resources;

namespace DiagnosticSynchro.Properties
{
    /// <summary>
    /// The diagnostic's texts, read from Resources.resx (embedded as DiagnosticSynchro.Properties.Resources).
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Null until ResourceManager is first read; after that it holds the one manager that every
        /// property lookup goes through.
        /// </summary>
        private static ResourceManager resourceMan;

        /// <summary>
        /// The base name must match the embedded resource name exactly. If it does not, the first
        /// GetString call fails with MissingManifestResourceException rather than returning null.
        /// </summary>
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("DiagnosticSynchro.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        /// <summary>
        /// Null by default. When it is null, ResourceManager.GetString uses the thread's current UI
        /// culture. Setting it forces one culture for every property read afterwards.
        /// </summary>
        internal static CultureInfo Culture { get; set; }

        /// <summary>
        /// Falls back through parent cultures to the neutral resources. It returns null when the
        /// key is found in none of them, so a misspelled key yields null rather than an exception.
        /// </summary>
        private static string Get(string name)
        {
            return ResourceManager.GetString(name, Culture);
        }

        /// <summary>
        /// Each property passes a key spelled exactly like its own name and is looked up again on
        /// every read, with no caching. Renaming a property means renaming the resx entry too.
        /// </summary>
        internal static string Activated { get { return Get("Activated"); } }
        internal static string Active { get { return Get("Active"); } }
        internal static string CheckApplicationService { get { return Get("CheckApplicationService"); } }
        internal static string CheckBonjourService { get { return Get("CheckBonjourService"); } }
        internal static string CheckConnection { get { return Get("CheckConnection"); } }
        internal static string CheckDirectoriesRights { get { return Get("CheckDirectoriesRights"); } }
        internal static string CheckNetworkType { get { return Get("CheckNetworkType"); } }
        internal static string CheckProxy { get { return Get("CheckProxy"); } }
        internal static string CheckSQLServerService { get { return Get("CheckSQLServerService"); } }
        internal static string CheckSynchroWithPort { get { return Get("CheckSynchroWithPort"); } }
        internal static string CheckUAC { get { return Get("CheckUAC"); } }
        internal static string DiagnosticSynchroUtility { get { return Get("DiagnosticSynchroUtility"); } }
        internal static string DirectoryNotFound { get { return Get("DirectoryNotFound"); } }
        internal static string Domain { get { return Get("Domain"); } }
        internal static string Error { get { return Get("Error"); } }
        internal static string ErrorDuringRetrievalOfFluxRange { get { return Get("ErrorDuringRetrievalOfFluxRange"); } }
        internal static string ErrorInfraDomainMultipleService { get { return Get("ErrorInfraDomainMultipleService"); } }
        internal static string Failed { get { return Get("Failed"); } }
        internal static string GetLocalIPAdresses { get { return Get("GetLocalIPAdresses"); } }
        internal static string GetPublicIPAdress { get { return Get("GetPublicIPAdress"); } }
        internal static string HttpAddresses { get { return Get("HttpAddresses"); } }
        internal static string IncorrectFilePath { get { return Get("IncorrectFilePath"); } }
        internal static string No { get { return Get("No"); } }
        internal static string NoInternetConnection { get { return Get("NoInternetConnection"); } }
        internal static string NoVersionAvailable { get { return Get("NoVersionAvailable"); } }
        internal static string NotActive { get { return Get("NotActive"); } }
        internal static string PingAddresses { get { return Get("PingAddresses"); } }
        internal static string Private { get { return Get("Private"); } }
        internal static string Public { get { return Get("Public"); } }
        internal static string RegistryKeyNotFound { get { return Get("RegistryKeyNotFound"); } }
        internal static string ServicesReferencedISAD { get { return Get("ServicesReferencedISAD"); } }
        internal static string ServicesWorkingWithContext { get { return Get("ServicesWorkingWithContext"); } }
        internal static string StartServiceError { get { return Get("StartServiceError"); } }
        internal static string StartVisualModeError { get { return Get("StartVisualModeError"); } }
        internal static string StreamVersionRangeHandledByService { get { return Get("StreamVersionRangeHandledByService"); } }
        internal static string Success { get { return Get("Success"); } }
        internal static string Yes { get { return Get("Yes"); } }
    }
}
