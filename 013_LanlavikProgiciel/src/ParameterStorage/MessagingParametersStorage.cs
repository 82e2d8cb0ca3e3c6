namespace Lanlavik.Progiciel.ParameterStorage
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    /// Paramètres d'un compte de messagerie tels que stockés : le nom du compte et ses propriétés (clé, valeur).
    /// </summary>
    [DataContract]
    public class MessagingParametersStorage
    {
        [DataMember]
        private Dictionary<string, string> _properties = new Dictionary<string, string>();

        /// <summary>
        /// Identifiant du jeu de paramètres.
        /// </summary>
        [DataMember]
        public Guid MessagingParametersId { get; set; }

        /// <summary>
        /// Nom du compte.
        /// </summary>
        [DataMember]
        public string AccountName { get; set; }

        /// <summary>
        /// Propriétés du compte.
        /// </summary>
        public Dictionary<string, string> Properties
        {
            get { return _properties ?? (_properties = new Dictionary<string, string>()); }
        }
    }
}
