using System;
using System.Runtime.Serialization;
using Lanlavik.Porc.Core.Common.Partnerships;

namespace Lanlavik.Porc.Core.Specific.Topigs
{
    /// <summary>
    /// Paramètres statiques Topigs.
    /// </summary>
    [DataContract]
    public class TopigsPartnershipStaticParameter : PartnershipStaticParameter
    {
        #region Properties

        /// <summary>
        /// Adresse du serveur FTP.
        /// </summary>
        [DataMember]
        public string FTPServerAddress { get; set; }

        /// <summary>
        /// Identifiant du serveur FTP.
        /// </summary>
        [DataMember]
        public string FTPServerLogOn { get; set; }

        /// <summary>
        /// Mot de passe du serveur FTP.
        /// </summary>
        [DataMember]
        public string FTPServerPassword { get; set; }

        /// <summary>
        /// Chemin distant de dépôt du fichier à transférer sur le serveur FTP.
        /// </summary>
        [DataMember]
        public string FTPServerDestinationPath { get; set; }

        /// <summary>
        /// Le serveur FTP doit-il utiliser une connexion SSL?
        /// </summary>
        [DataMember]
        public Boolean FTPServerUseSSL { get; set; }

        #endregion
    }
}
