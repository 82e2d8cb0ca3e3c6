using Lanlavik.Data;
using Lanlavik.Progiciel.Data.Domain;

namespace Lanlavik.Progiciel.Startup
{
    /// <summary>
    /// interface for the providers of licences
    /// </summary>
    public interface ILicenceProvider
    {
        /// <summary>
        /// Checks the licence and creates the licence file.
        /// </summary>
        /// <param name="clientId">The client identifier.</param>
        /// <param name="domainId">Id of the domain.</param>
        /// <param name="applicationName">Name of the application.</param>
        /// <param name="inputProvider">Instance of <see cref="Lanlavik.Progiciel.Data.Licence.ILicenceInputProvider"/> object.</param>
        /// <param name="applicationInfoProvider">The application information provider instance to use</param>
        /// <param name="authenticatedUser">The authenticated user.</param>
        /// <param name="br">The BusinessResult object.</param>
        /// <returns>An <see cref="Lanlavik.Progiciel.Data.Licence.InstalledLicence"/> object.</returns>
        Lanlavik.Progiciel.Data.Licence.InstalledLicence CheckLicence(string clientId, int domainId, string applicationName, Data.Licence.ILicenceInputProvider inputProvider, IApplicationInfoProvider applicationInfoProvider, User authenticatedUser, out BusinessResult br);

        /// <summary>
        /// Gets the purchased licence from file.
        /// </summary>
        /// <param name="licenceFilePath">The licence file path.</param>
        /// <param name="br">The BusinessResult object.</param>
        /// <returns>The purchased licence object.</returns>
        Lanlavik.Progiciel.Data.Licence.PurchasedLicence GetPurchasedLicenceFromFile(string licenceFilePath, out BusinessResult br);

        /// <summary>
        /// Gets the purchased licence from Isalicence.
        /// </summary>
        /// <param name="licenceId">The licence id.</param>
        /// <param name="br">The BusinessResult object.</param>
        /// <returns>The purchased licence object.</returns>
        Lanlavik.Progiciel.Data.Licence.PurchasedLicence GetPurchasedLicenceFromIsalicence(string licenceId, out BusinessResult br);

        /// <summary>
        /// Installs the licence.
        /// </summary>
        /// <param name="purchasedLicence">The purchased licence to install.</param>
        /// <param name="br">The BusinessResult object.</param>
        void InstallLicence(Lanlavik.Progiciel.Data.Licence.PurchasedLicence purchasedLicence, out BusinessResult br);

        /// <summary>
        /// Closes the session.
        /// </summary>
        /// <param name="clientId">The client identifier.</param>
        /// <param name="domainId">Id of the domain.</param>
        /// <param name="applicationName">Name of the application.</param>
        /// <param name="br">The BusinessResult object.</param>
        void CloseSession(string clientId, int domainId, string applicationName, out BusinessResult br);
    }

    /// <summary>
    /// Determines which licence will be selected (eg. "by default", or by file or by ID, which calls Isalicence.exe for retrieving purchased licence)
    /// (default value is "default/auto") 
    /// </summary>
    public enum LicenceSelectionMode
    {
        /// <summary>
        /// Gets or sets a value indicating whether the licence is selected "by default"
        /// <para>Attributes are set to all attributes "Optional", so "Required" "Sequential" or "ExclusiveGroup" are respected in the bypass process.</para>
        /// </summary>
        /// <value><c>true</c> if default; otherwise, <c>false</c>.</value>
        Default = 0,

        /// <summary>
        /// Gets or sets a value indicating whether the licence is selected "by File"
        /// <para>Computed attributes are the authentic attributes included in PurchasedLicence object (ignoring "Required", "Sequential" and "ExclusiveGroup" attributes)</para>
        /// </summary>
        /// <value><c>true</c> if [use licence file]; otherwise, <c>false</c>.</value>
        File,

        /// <summary>
        /// Gets or sets a value indicating whether the licence is selected "by Id".
        /// <para>Computed attributes are the authentic attributes included in PurchasedLicence object (ignoring "Required", "Sequential" and "ExclusiveGroup" attributes)</para>
        /// </summary>
        /// <value><c>true</c> if [use licence id]; otherwise, <c>false</c>.</value>
        Id,

        /// <summary>
        /// Secondary licences (Gestion commerciale), these licences are not authentic companies, but accounts categories.
        /// <para>Computed attributes are filled with <see cref="Company.Accounts" /> and <see cref="Account.Group" /> objects</para>
        /// </summary>
        SecondaryLicenceGC,
    }

    /// <summary>
    /// Enumerates the different startup mode handled by multiports
    /// </summary>
    public enum StartupMode
    {
        /// <summary>
        /// Visual mode, use visual login form for login to the application
        /// </summary>
        VisualMode,
        /// <summary>
        /// CommandLineMode mode, use command line argument for login to the application
        /// </summary>
        CommandLineMode,
        /// <summary>
        /// Token mode, use token args (clientId, userToken) for login to the application
        /// </summary>
        TokenMode,
        /// <summary>
        /// ByCode mode, use code to get validation data for login to the application
        /// </summary>
        ByCodeMode,
        /// <summary>
        /// Install mode, the application is started by its setup (deployment)
        /// </summary>
        Install
    }
}
