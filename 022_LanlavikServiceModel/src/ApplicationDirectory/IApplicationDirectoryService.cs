namespace Lanlavik.ServiceModel.ApplicationDirectory
{
    /// <summary>
    /// Contrat de base des versions du service d'annuaire d'applications.
    /// </summary>
    public interface IApplicationDirectoryService
    {
    }
}
