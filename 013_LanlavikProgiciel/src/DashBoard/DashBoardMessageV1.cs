using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.Progiciel.DashBoard
{
    /// <summary>
    /// Message du tableau de bord, avec ses actions.
    /// </summary>
    [DataContract]
    public class DashBoardMessageV1
    {
        [DataMember]
        private List<DashBoardActionV1> _actions = new List<DashBoardActionV1>();

        /// <summary>Identifiant du message.</summary>
        [DataMember]
        public string Id { get; set; }

        /// <summary>Titre du message.</summary>
        [DataMember]
        public string Title { get; set; }

        /// <summary>Contenu du message.</summary>
        [DataMember]
        public string Content { get; set; }

        /// <summary>Message important.</summary>
        [DataMember]
        public bool Important { get; set; }

        /// <summary>Où le message s'affiche.</summary>
        [DataMember]
        public DisplayContextV1 DisplayContext { get; set; }

        /// <summary>Date d'envoi.</summary>
        [DataMember]
        public DateTime SendDate { get; set; }

        /// <summary>Actions proposées par le message.</summary>
        public List<DashBoardActionV1> Actions
        {
            get { return _actions ?? (_actions = new List<DashBoardActionV1>()); }
        }
    }
}
