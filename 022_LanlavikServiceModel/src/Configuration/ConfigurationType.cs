using System.Runtime.Serialization;

namespace Lanlavik.ServiceModel.Configuration
{
    /// <summary>
    /// Configuration des paramètre de connexion type client réseau / serveur local
    /// </summary>
    [DataContract]
    public enum ConfigurationType
    {
        [EnumMember]
        Local,
        [EnumMember]
        Reseau,
        [EnumMember]
        FAH,
        ServerClient = Local,
    }
}
