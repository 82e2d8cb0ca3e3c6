namespace Lanlavik.Porc.Core.Common.Repositories.Imports
{
    using System.ServiceModel;
    using Lanlavik.ServiceModel.Streaming;

    /// <summary>
    /// Représentation des paramètres de fichier en stream d'importation d'un dépôt.
    /// </summary>
    [MessageContract]
    public class ImportRepositoryStreamParameter : StreamParameters
    {
    }
}
