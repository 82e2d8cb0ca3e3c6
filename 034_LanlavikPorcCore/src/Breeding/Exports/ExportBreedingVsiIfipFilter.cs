using Lanlavik.Porc.Core.Common.ExportDatas;
using System;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Breeding.Exports
{
    /// <summary>
    /// Filtre d'export
    /// </summary>
    public class ExportBreedingVsiIfipFilter : ExportDataFilter
    {
        /// <summary>
        /// Envoi de toutes les reproductrices
        /// </summary>
        public bool SendAllBreeder { get; set; }
        /// <summary>
        /// Envoi de toutes les données à partir de...
        /// </summary>
        public bool SendAllDataSince { get; set; }
        /// <summary>
        /// Date à partir de laquelle...
        /// </summary>
        public DateTime? DataSinceDate { get; set; }
    }
}
