using System;
using Lanlavik.Porc.Core.Common.Modules;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.WorkSheets.BatchSows
{
    /// <summary>
    /// Descriptif des filtres d'une fiche FBBATSO
    /// </summary>
    [DataContract]
    public class FilterWorkSheetBreedingBatchSow : IProductionUnit
    {
        /// <summary>
        /// Id de la production unit
        /// </summary>
        [DataMember]
        public Guid ProductionUnitId { get; set; }

        /// <summary>
        /// Id de la bande
        /// </summary>
        [DataMember]
        public Guid? BatchId { get; set; }
    }
}
