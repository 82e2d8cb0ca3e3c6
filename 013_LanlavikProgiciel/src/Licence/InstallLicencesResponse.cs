using System.ServiceModel;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.Progiciel.Licence
{
    /// <summary>
    /// Résultat de l'installation d'un fichier de licences.
    /// </summary>
    [MessageContract]
    public class InstallLicencesResponse : ResponseBase
    {
    }
}
