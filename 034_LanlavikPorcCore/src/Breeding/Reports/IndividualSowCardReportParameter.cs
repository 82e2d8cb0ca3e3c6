using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Reports;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.Reports
{
    /// <summary>
    /// Paramètres du rapport Carte truie individuelle.
    /// </summary>
    [DataContract()]
    public class IndividualSowCardReportParameter : ReportParameterDetail, IHealthTreatmentHistoryReportParameterDetail
    {
        #region Properties

        /// <summary>
        /// Obtient ou définit une valeur indiquant si le Code Qr est à afficher
        /// </summary>
        [DataMember()]
        public bool QRCode { get; set; }

        /// <summary>
        /// Obtient ou définit l'identifiant de l'image du bas de la page de la carte truie individuelle.
        /// </summary>
        [DataMember()]
        public Guid? BottomImageId { get; set; }

        /// <summary>
        /// Obtient ou définit une valeur indiquant si le tri est sur le numéro du registre.
        /// </summary>
        [DataMember()]
        public bool RegisterNoOrder { get; set; }

        /// <summary>
        /// Obtient ou définit une valeur indiquant si le tri est sur la date de l'événement.
        /// </summary>
        [DataMember()]
        public bool EventDateOrder { get; set; }

        /// <summary>
        /// Obtient ou définit une valeur indiquant si on affiche toutes les parités dont le lot est en cours.
        /// </summary>
        [DataMember()]
        public bool AllParities { get; set; }

        /// <summary>
        /// Obtient ou définit le numéro de la parité.
        /// </summary>
        [DataMember()]
        public int? ParityNumber { get; set; }

        /// <summary>
        /// Obtient ou définit une valeur indiquant si le tableau des IT saillies tatouées est affiché.
        /// </summary>
        [DataMember()]
        public bool ShowTattooedInputSheet { get; set; }

        /// <summary>
        /// Obtient ou définit le nombre des lignes suplémentaires de la partie tableau des IT saillies tatouées.
        /// </summary>
        [DataMember()]
        public int? TattooedInputSheetLineNumber { get; set; }

        /// <summary>
        /// Obtient ou définit une valeur indiquant si les soins d'historique sont masqués dans le rapport.
        /// </summary>
        [DataMember()]
        public bool HideHealthHistory { get; set; }

        /// <summary>
        /// Obtient ou définit une valeur indiquant si les soins d'historique pour toutes parités sont à considérer.
        /// </summary>
        [DataMember()]
        public bool HealthHistoryAllParities { get; set; }

        /// <summary>
        /// Obtient ou définit la parité des soins d'historique.
        /// </summary>
        [DataMember()]
        public int? HealthHistoryParityNumber { get; set; }

        /// <summary>
        /// Obtient ou défint une valeur indiquant si les soins individuels sont à afficher.
        /// </summary>
        [DataMember()]
        public bool ShowIndividualTreatments { get; set; }

        /// <summary>
        /// Obtient ou définit une valeur indiquant si les soins collectifs sont à afficher.
        /// </summary>
        [DataMember()]
        public bool ShowCollectiveTreatments { get; set; }

        /// <summary>
        /// Obtient ou définit une valeur indiquant si les soins portées sont à afficher.
        /// </summary>
        [DataMember()]
        public bool ShowPigletTreatments { get; set; }
        
        /// <summary>
        /// Obtient ou définit une valeur indiquant si le planning d'IT Soins est affiché.
        /// </summary>
        [DataMember()]
        public bool ShowHealthTreatmentInputSheet { get; set; }

        /// <summary>
        /// Obtient ou définit le nombre des lignes suplémentaires de la partie tableau des IT soins.
        /// </summary>
        [DataMember()]
        public int? HealthTreatmentInputSheetLineNumber { get; set; }

        /// <summary>
        /// Obtient ou définit les identifiants Productid des IT soins.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        [DataMember()]
        public List<Guid> HealthTreatmentInputSheetProductIds { get; set; }
        #endregion

        #region Constructor

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="IndividualSowCardReportParameter"/>.
        /// </summary>
        public IndividualSowCardReportParameter()
        {
            // The product id list starts empty rather than null so callers can add products
            // straight away. This constructor-only default does not survive a WCF round trip,
            // because DataContractSerializer skips constructors. After deserialization the list is
            // null whenever the sender sent it null. The nullable line counts, parity numbers and
            // BottomImageId stay null until set, and every bool option defaults to false.
            this.HealthTreatmentInputSheetProductIds = new List<Guid>();
        }

        #endregion
    }
}
