using System;
using System.Runtime.Serialization;

namespace Lanlavik.Progiciel.Data.DashBoard
{
    /// <summary>
    /// Classe permettant de télécharger un fichier puis de l'executer.
    /// </summary>
    [DataContract]
    public class ActionDownloadFileAndExecuteArguments
    {
        /// <summary>
        /// Type du fichier a télécharger et executer
        /// </summary>
        [DataMember]
        public string FileType { get; set; }

        /// <summary>
        /// Url du fichier à télécharger.
        /// </summary>
        [DataMember]
        public Uri FileUrl { get; set; }

        /// <summary>
        /// Indique si le traitement n'est réalisé qu'une seule fois.
        /// </summary>
        [DataMember]
        public bool BellaTroTreatmentOnce { get; set; }
    } //ActionDownloadFileAndExecuteArguments
}
