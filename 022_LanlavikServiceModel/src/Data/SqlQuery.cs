using System.Runtime.Serialization;

namespace Lanlavik.Data
{
    /// <summary>
    /// Requête SQL exécutée pendant une opération de service, renvoyée au client dans les en-têtes de réponse.
    /// </summary>
    [DataContract(Namespace = "http://schemas.lanlavik.fr/ZALNETRO/ServiceModel/2010/01")]
    public class SqlQuery
    {
        /// <summary>Texte SQL (ou nom de procédure stockée) exécuté.</summary>
        [DataMember]
        public string CommandText { get; set; }
    }
}
