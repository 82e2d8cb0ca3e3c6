using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Breeding.WorkSheets
{
    #region WorkSheetBatchParams
    /// <summary>
    /// Structure de travail des paramètres générés par la fiche de travail par bande
    /// </summary>
    public class WorkSheetBatchParams
    {
        #region Properties
        /// <summary>
        /// Identifiant de la unité de production
        /// </summary>
        public Guid ProductionUnitId { get; set; }

        /// <summary>
        /// Collection des bandes générées par la fiche de travail par bande
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<WorkSheetBatch> WorkSheetBatches { get; set; }
        #endregion

        #region Constructor

        /// <summary>
        /// Constructeur
        /// </summary>
        public WorkSheetBatchParams()
        {
            // Starts empty so the sheet can append batch rows directly. This type has no
            // DataContract, so the constructor always runs.
            WorkSheetBatches = new List<WorkSheetBatch>();            
        }
        #endregion
    }
    #endregion
}
