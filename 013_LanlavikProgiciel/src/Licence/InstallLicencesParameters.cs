using System.ServiceModel;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.Progiciel.Licence
{
    /// <summary>
    /// Fichier de licences à installer.
    /// </summary>
    [MessageContract]
    public class InstallLicencesParameters : StreamParameters
    {
    }
}
