using System;
using System.Runtime.Serialization;

namespace Lanlavik.Progiciel.Data.DashBoard
{
    /// <summary>
    /// Classe permettant d'ouvrir une Url dans le navigateur par défaut.
    /// </summary>
    [DataContract]
    public class ActionOpenWebUrlArguments
    {
        /// <summary>
        /// Url à ouvrir dans le navigateur.
        /// </summary>
        [DataMember]
        public Uri WebUrl { get; set; }
    } //ActionOpenWebUrlArguments
}
