/*
 * Data contract that a service host sends to the application directory, carrying the application
 * name, its version and the collection of its access points.
 */
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Lanlavik.ServiceModel.ApplicationDirectory
{
    /// <summary>
    /// Hébergeur d'une application et ses points d'accès, tel qu'il se référence auprès de l'annuaire.
    /// </summary>
    [DataContract(Namespace = "http://schemas.lanlavik.fr/ZALNETRO/ServiceModel/2010/01")]
    public class ServiceHostApplicationInfosV1
    {
        private Collection<AccessPointV1> _pointsOfAccess = new Collection<AccessPointV1>();

        [DataMember]
        public string ApplicationName { get; set; }

        [DataMember]
        public string ApplicationVersion { get; set; }

        [DataMember]
        public Collection<AccessPointV1> PointsOfAccess
        {
            // DataContractSerializer skips field initializers, so the field can be null after
            // deserialization; the getter then creates an empty collection, so it never returns
            // null.
            get { return _pointsOfAccess ?? (_pointsOfAccess = new Collection<AccessPointV1>()); }
            private set { _pointsOfAccess = value; }
        }
    }
}
