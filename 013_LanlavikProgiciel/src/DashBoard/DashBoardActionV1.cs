using System.Runtime.Serialization;

namespace Lanlavik.Progiciel.DashBoard
{
    /// <summary>
    /// Action proposée par un message du tableau de bord.
    /// </summary>
    [DataContract]
    public class DashBoardActionV1
    {
        /// <summary>Identifiant de l'action dans le message.</summary>
        [DataMember]
        public int ActionId { get; set; }

        /// <summary>Type de l'action.</summary>
        [DataMember]
        public string ActionTypeId { get; set; }

        /// <summary>Libellé de l'action.</summary>
        [DataMember]
        public string Title { get; set; }

        /// <summary>Arguments de l'action (sérialisés).</summary>
        [DataMember]
        public string Arguments { get; set; }
    }
}
