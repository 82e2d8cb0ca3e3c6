using System.ServiceModel;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.Progiciel.Licence
{
    /// <summary>
    /// Résultat de l'installation d'une licence.
    /// </summary>
    [MessageContract]
    public class InstallLicenceResponse : ResponseBase
    {
    }
}
