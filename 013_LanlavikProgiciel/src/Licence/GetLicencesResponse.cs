using System.ServiceModel;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.Progiciel.Licence
{
    /// <summary>
    /// Licences demandées (fichier de licences).
    /// </summary>
    [MessageContract]
    public class GetLicencesResponse : StreamResponse
    {
    }
}
