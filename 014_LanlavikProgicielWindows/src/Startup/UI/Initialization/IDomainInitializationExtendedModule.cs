#pragma warning disable 1591

namespace Lanlavik.Progiciel.Windows.Startup.UI.Initialization
{
    using Lanlavik.Progiciel.Data.Domain;
    using Lanlavik.Windows.Data.PropertyDescription;

    /// <summary>
    /// Defines an user initialization module extension.
    /// </summary>
    public interface IDomainInitializationExtendedModule
    {
        /// <summary>
        /// The user is being validated in UPlus.
        /// </summary>
        /// <param name="e">Evenement arguments for validating a new user.</param>
        void ValidateUser(EntityInstancePropertyValidatingEventArgs<User, UserView> e);
    }

    /// <summary>
    /// Provides a business extended module
    /// </summary>
    public interface IDomainInitializationExtendedModuleFactory
    {
        /// <summary>
        /// Creates a new instance of the extension module.
        /// </summary>
        /// <returns>a new extension module instance</returns>
        IDomainInitializationExtendedModule CreateInstance();
    }
}
#pragma warning restore 1591
