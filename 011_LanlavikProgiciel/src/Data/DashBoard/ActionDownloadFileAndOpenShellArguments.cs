using System;
using System.Runtime.Serialization;

namespace Lanlavik.Progiciel.Data.DashBoard
{
    /// <summary>
    /// Classe permettant de télécharger un fichier puis d'ouvrir un explorateur sur l'endroit ou le fichier a été télécharger.
    /// </summary>
    [DataContract]
    public class ActionDownloadFileAndOpenShellArguments
    {
        /// <summary>
        /// Url du fichier à télécharger.
        /// </summary>
        [DataMember]
        public Uri FileUrl { get; set; }
    } //ActionDownloadFileAndOpenShellArguments
}
