using System.Runtime.Serialization;

namespace Lanlavik.Data
{
    /// <summary>
    /// Résultat simple portant une valeur.
    /// </summary>
    [DataContract(Namespace = "http://schemas.lanlavik.fr/ZALNETRO/ServiceModel/2010/01")]
    public class SimpleBusinessResult<T> : SimpleBusinessResult
    {
        [DataMember]
        public T Value { get; set; }
    }
}
