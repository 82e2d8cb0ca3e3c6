using System;

namespace Lanlavik.Porc.Core.Breeding.WorkSheets
{
    #region WorkSheetWeek
    /// <summary>
    /// Fiche de travail par semaine
    /// </summary>
    public class WorkSheetWeek
    {
        #region Properties
        /// <summary>
        /// Identifiant de la semaine
        /// </summary>
        [Lanlavik.Data.Key]
        public string WeekId { get; set; }

        /// <summary>
        /// Code de la semaine
        /// </summary>
        public string WeekNo { get; set; }

        /// <summary>
        /// Date de début de la semaine
        /// </summary>
        public DateTime DateFrom { get; set; }

        /// <summary>
        /// Date de fin de la semaine
        /// </summary>
        public DateTime DateTo { get; set; }

        /// <summary>
        /// Le nombre de truies de la semaine
        /// </summary>
        public int SowsNumber { get; set; }
        #endregion
    }
    #endregion
}
