using System.ServiceModel;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.Progiciel.Licence
{
    /// <summary>
    /// Licence achetée (flux binaire).
    /// </summary>
    [MessageContract]
    public class GetPurchasedLicenceResponse : StreamResponse
    {
    }
}
