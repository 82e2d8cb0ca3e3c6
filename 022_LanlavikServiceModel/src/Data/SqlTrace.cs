using System.Runtime.Serialization;

namespace Lanlavik.Data
{
    /// <summary>
    /// Trace SQL d'une connexion relevée pendant une opération de service, renvoyée au client dans les en-têtes de réponse.
    /// </summary>
    [DataContract(Namespace = "http://schemas.lanlavik.fr/ZALNETRO/ServiceModel/2010/01")]
    public class SqlTrace
    {
    }
}
