using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Breeding.WorkSheets
{
    #region WorkSheetWeekParams
    /// <summary>
    /// Structure de travail des paramètres de la fiche de travail par semaine
    /// </summary>
    public class WorkSheetWeekParams
    {
        #region Properties
        /// <summary>
        ///  Identifiant de la unité de production
        /// </summary>
        public Guid ProductionUnitId { get; set; }

        /// <summary>
        /// Collection des semaines retournées par la fiche de travail par semaine
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<WorkSheetWeek> WorkSheetWeeks { get; set; }
        #endregion

        #region Constructor

        /// <summary>
        /// Constructeur
        /// </summary>
        public WorkSheetWeekParams()
        {
            // Starts empty so the sheet can append week rows directly. This type has no
            // DataContract, so the constructor always runs.
            WorkSheetWeeks = new List<WorkSheetWeek>();
        }
        #endregion
    }
    #endregion
}
