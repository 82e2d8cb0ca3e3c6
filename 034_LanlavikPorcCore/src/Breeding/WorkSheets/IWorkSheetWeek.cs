namespace Lanlavik.Porc.Core.Breeding.WorkSheets
{
    using System;

    /// <summary>
    ///     Interface pour les éléments avec de la semaine et
    ///     la date prévisionnelle.
    /// </summary>
    public interface IWorkSheetWeek
    {
        /// <summary>
        ///     Gets or sets ExpectedWeek.
        /// </summary>
        string ExpectedWeekId { get; set; }

        /// <summary>
        ///     Gets or sets ExpectedDate.
        /// </summary>
        Nullable<DateTime> ExpectedDate { get; set; }
    }
}
