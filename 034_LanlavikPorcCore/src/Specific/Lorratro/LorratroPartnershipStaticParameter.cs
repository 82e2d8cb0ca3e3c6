using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Lanlavik.Porc.Core.Common.Partnerships;

namespace Lanlavik.Porc.Core.Specific.Lorratro
{
    /// <summary>
    /// Paramètres statiques Lorratro
    /// </summary>
    [DataContract]
    public class LorratroPartnershipStaticParameter : PartnershipStaticParameter
    {

        #region Properties

        /// <summary>
        /// A renseigner avec Co-Mate : l'agrément de la race LORRATRO.
        /// </summary>
        [DataMember]
        public Guid LorratroBreedRepositoryId { get; set; }

        /// <summary>
        /// L'agrément de la race DUKE.
        /// </summary>
        [DataMember]
        public Guid DukeRepositoryBreedId { get; set; }

        /// <summary>
        /// Le nom des fichiers export "Toutes races" (sans extension)
        /// </summary>
        [DataMember]
        public string AllBreedsExportFilename { get; set; }

        /// <summary>
        /// Le nom des fichiers export "Sélection races DUKE" (sans extension)
        /// </summary>
        [DataMember]
        public string OnlyDukeExportFilename { get; set; }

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
        /// Le serveur FTP doit-il utiliser une connexion SSL?
        /// </summary>
        [DataMember]
        public Boolean FTPServerUseSSL { get; set; }

        /// <summary>
        /// La liste des intervales NbPigletsLive (min / max)
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public Dictionary<int, int> Intervals { get; set; }

        #endregion

        #region Constructeur

        /// <summary>
        /// Constructeur de l'entité LorratroPartnershipStaticParameter.
        /// </summary>
        public LorratroPartnershipStaticParameter()
        {
            // Each interval is stored as a min-to-max pair, key = min and value = max. Two
            // intervals cannot share the same min. A dictionary does not guarantee enumeration
            // order, so a consumer needing ascending intervals must sort the keys. For example,
            // {0: 9, 10: 14} gives the ranges 0-9 and 10-14.
            this.Intervals = new Dictionary<int, int>();
        }

        #endregion
    }
}
