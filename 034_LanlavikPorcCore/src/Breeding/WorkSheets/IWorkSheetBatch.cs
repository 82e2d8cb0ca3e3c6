namespace Lanlavik.Porc.Core.Breeding.WorkSheets
{
    using System;

    /// <summary>
    ///     Interface pour les éléments avec de la date et de lot
    ///     prévisionnelle.
    /// </summary>
    public interface IWorkSheetBatch
    {
        /// <summary>
        ///     Gets or sets ExpectedBatch.
        /// </summary>
        Nullable<Guid> ExpectedBatchId { get; set; }

        /// <summary>
        ///     Gets or sets ExpectedBatch.
        /// </summary>
        string ExpectedBatchName { get; set; }

        /// <summary>
        ///     Gets or sets ExpectedBatch.
        /// </summary>
        Nullable<DateTime> ExpectedBatchDate { get; set; }
    }
}
