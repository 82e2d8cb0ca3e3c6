using System.Runtime.Serialization;

namespace Lanlavik.Progiciel.Data.Domain
{
    /// <summary>
    /// Class containing additional information on user authentication
    /// </summary>
    [DataContract]
    public class UserLocation
    {
        /// <summary>
        /// User Located information
        /// </summary>
        [DataMember]
        public User LocatedUser { get; set; }

        /// <summary>
        /// The name of the dataset the user located into
        /// </summary>
        [DataMember]
        public string DataSetLabel { get; set; }
    }
}
