namespace Lanlavik.Startup
{
    using Lanlavik.Data;

    /// <summary>
    /// Interface pour fonctionner avec un DataProvider concernant les services pour les données scopées d'une connexion
    /// </summary>
    public interface IServicesLocationProvider
    {
        /// <summary>
        /// méthode permettant d'initialiser les services
        /// </summary>
        void InitializeServices();
    }
}
