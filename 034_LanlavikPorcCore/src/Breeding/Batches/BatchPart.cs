using System;

namespace Lanlavik.Porc.Core.Breeding.Batches
{
    /// <summary>
    /// Énumère les données de portées à charger
    /// </summary>
    [Flags]
    public enum BatchPart
    {
        /// <summary>
        /// Aucune donnée
        /// </summary>
        None = 0,

        /// <summary>
        /// Charge les portées
        /// </summary>
        Batches = 1,

        /// <summary>
        /// Charge les portées et leurs intervalles
        /// </summary>
        BatchesIntervals = 3,

        /// <summary>
        /// Charge les portées et les portées terminées
        /// </summary>
        EndedBatches = 5,

        /// <summary>
        /// Charge toutes les données
        /// </summary>
        All = 7,
        ActionOnly = BatchesIntervals,
        ActiveBatches = Batches,
        ArtificialWeaning = Batches,
        BatchState = Batches,
        BatchesSchedule = Batches,
        BatchingParam = Batches,
        CategoryBreeding = Batches,
        Covering = Batches,
        Coverings = Batches,
        Current = Batches,
        Farrow = Batches,
        PartA = All,
        Pattern = Batches,
        Schedule = Batches,
        Scheduled = Batches,
        Sow = Batches,
        SowFarrowingPart = Batches,
        Undefined = None,
        Weanings = Batches,
        /// <summary>Bandes et leurs événements.</summary>
        Breedings = Batches,
        Batch = Batches,
        WeanedByTimeframe = Batches,
        DailySlot = BatchesSchedule,
    }
}
