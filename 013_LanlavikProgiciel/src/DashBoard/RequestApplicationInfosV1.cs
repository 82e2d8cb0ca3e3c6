using System.Runtime.Serialization;

namespace Lanlavik.Progiciel.DashBoard
{
    /// <summary>
    /// Informations de l'application qui demande les messages du tableau de bord.
    /// </summary>
    [DataContract]
    public class RequestApplicationInfosV1
    {
        /// <summary>Informations de l'application, telles que le service des messages les lit.</summary>
        [DataMember]
        public string Infos { get; set; }
    }
}
