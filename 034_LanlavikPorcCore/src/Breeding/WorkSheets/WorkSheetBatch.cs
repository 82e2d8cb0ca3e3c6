using System;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Breeding.WorkSheets
{
    #region WorkSheetBatch
    /// <summary>
    /// Fiche de travail par bande
    /// </summary>
    public class WorkSheetBatch
    {
        #region Properties
        /// <summary>
        /// Identifiant de la bande
        /// </summary>
        [Lanlavik.Data.Key]
        public Guid? BatchId { get; set; }
        
        /// <summary>
        /// Code de la bande
        /// </summary>
        public string BatchName { get; set; }
        
        /// <summary>
        /// Date prévisionnelle de la bande
        /// </summary>
        public DateTime ExpectedBatchDate { get; set; }

        /// <summary>
        /// Nombre de truies de la bande
        /// </summary>
        public int SowsNumber { get; set; }
        #endregion
    }
    #endregion
}
