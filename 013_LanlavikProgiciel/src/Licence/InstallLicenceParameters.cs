using System.ServiceModel;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.Progiciel.Licence
{
    /// <summary>
    /// Licence à installer (flux binaire).
    /// </summary>
    [MessageContract]
    public class InstallLicenceParameters : StreamParameters
    {
    }
}
