using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Reports;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.Reports
{
    /// <summary>
    /// Paramètres du rapport carte d'histoire de vie truies.
    /// </summary>
    [DataContract()]
    public class LifeHistorySowCardReportParameter : ReportParameterDetail, IHealthTreatmentHistoryReportParameterDetail
    {
        #region Properties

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
        /// Obtient ou défint une valeur indiquant si les soins individuels sont à montrer.
        /// </summary>
        [DataMember()]
        public bool ShowIndividualTreatments { get; set; }

        /// <summary>
        /// Obtient ou définit une valeur indiquant si les soins collectifs sont à montrer.
        /// </summary>
        [DataMember()]
        public bool ShowCollectiveTreatments { get; set; }

        /// <summary>
        /// Obtient ou définit une valeur indiquant si les soins portées sont à montrer.
        /// </summary>
        [DataMember()]
        public bool ShowPigletTreatments { get; set; }

        #endregion
    }
}
