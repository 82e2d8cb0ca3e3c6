using System.Runtime.Serialization;

namespace Lanlavik.ServiceModel.Cartography
{
    /// <summary>
    /// Cartographie des services externes d'une application, rendue par l'annuaire d'applications.
    /// </summary>
    [DataContract(Namespace = "http://schemas.lanlavik.fr/ZALNETRO/ServiceModel/2010/01")]
    public class ExternalServicesCartographyV1
    {
    }
}
