namespace Lanlavik.Progiciel.Windows.Startup.UI.Initialization
{
    /// <summary>
    /// The factory of the extension of the domain initialisation module that an application registers; null when the
    /// application has none (the module then runs without extension).
    /// </summary>
    public static class DomainInitializationExtendedModuleFactory
    {
        /// <summary>
        /// The registered factory, null when none.
        /// </summary>
        public static IDomainInitializationExtendedModuleFactory Instance { get; set; }
    }
}
