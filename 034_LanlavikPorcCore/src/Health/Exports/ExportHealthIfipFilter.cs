using System;
using Lanlavik.Porc.Core.Common.ExportDatas;

namespace Lanlavik.Porc.Core.Health.Exports
{
    /// <summary>
    /// Définit un filtre d'export IFIP
    /// </summary>
    public class ExportHealthIfipFilter : ExportDataFilter
    {
        /// <summary>
        /// Date de début d'export des données
        /// </summary>
        public DateTime? StartTreatmentDate { get; set; }

        /// <summary>
        /// Date de fin d'export des données
        /// </summary>
        public DateTime? EndTreatmentDate { get; set; }
    }
}
