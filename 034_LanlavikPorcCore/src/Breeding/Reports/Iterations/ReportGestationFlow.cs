/*
 * Holds the data of a gestation flow report as plain settable properties, with no logic of its
 * own. ReportGestationFlow carries the column captions plus the labelled Total, Average and Target
 * summary rows, and ReportGestationFlowItem carries one data row per group under matching column
 * names. ReportGestationFlowExit and ReportGestationFlowExitItem form the same caption-and-rows
 * pair for a seventeen-week exit grid with a row total. Every numeric cell is nullable, so a null
 * cell is distinct from a zero count, and whoever fills these objects decides which one to use.
 */
using System;

namespace Lanlavik.Porc.Core.Breeding.Reports.Iterations
{
    /// <summary>
    /// Caption and summary holder: the String properties ending in Header are column captions,
    /// while Total, Average and Target are the captions of three summary rows whose values sit in
    /// the properties that share each prefix.
    /// </summary>
    public class ReportGestationFlow
    {
        public String SubColumns { get; set; }

        public String GroupHeader { get; set; }

        public String CoveringNumberHeader { get; set; }

        public String CoveringTargetGapNumberHeader { get; set; }

        public String CoveringGiltNumberHeader { get; set; }

        /// <summary>
        /// The seventeen week captions are fixed properties, so a report with more weeks needs new
        /// properties here, in the Average row and in ReportGestationFlowItem.
        /// </summary>
        public String Week1Header { get; set; }

        public String Week2Header { get; set; }

        public String Week3Header { get; set; }

        public String Week4Header { get; set; }

        public String Week5Header { get; set; }

        public String Week6Header { get; set; }

        public String Week7Header { get; set; }

        public String Week8Header { get; set; }

        public String Week9Header { get; set; }

        public String Week10Header { get; set; }

        public String Week11Header { get; set; }

        public String Week12Header { get; set; }

        public String Week13Header { get; set; }

        public String Week14Header { get; set; }

        public String Week15Header { get; set; }

        public String Week16Header { get; set; }

        public String Week17Header { get; set; }

        public String FarrowingNumberHeader { get; set; }

        public String FarrowingTargetGapNumberHeader { get; set; }

        public String FarrowingRateHeader { get; set; }

        public String FarrowingDateMinHeader { get; set; }

        public String LiveBornNumberHeader { get; set; }

        public String TotalWeanedByNumberHeader { get; set; }

        /// <summary>
        /// Caption of the totals row, which has no per-week values and no farrowing rate, unlike
        /// the Average row.
        /// </summary>
        public String Total { get; set; }

        public Int32? TotalCoveringNumber { get; set; }

        public Int32? TotalCoveringTargetGapNumber { get; set; }

        public Int32? TotalCoveringGiltNumber { get; set; }

        public Int32? TotalFarrowingNumber { get; set; }

        public Int32? TotalFarrowingTargetGapNumber { get; set; }

        public Int32? TotalLiveBornNumber { get; set; }

        /// <summary>
        /// The doubled word comes from putting the Total prefix in front of the column name
        /// TotalWeanedByNumber; this is that column's value in the totals row.
        /// </summary>
        public Int32? TotalTotalWeanedByNumber { get; set; }

        public String Average { get; set; }

        /// <summary>
        /// Averages are Int32?, so any fractional mean must be rounded or truncated before it is
        /// stored: a mean of 12.6 coverings can only be held as 12 or 13. AverageFarrowingRate is
        /// the only Decimal in this row.
        /// </summary>
        public Int32? AverageCoveringNumber { get; set; }

        public Int32? AverageCoveringTargetGapNumber { get; set; }

        public Int32? AverageCoveringGiltNumber { get; set; }

        public Int32? AverageWeek1 { get; set; }

        public Int32? AverageWeek2 { get; set; }

        public Int32? AverageWeek3 { get; set; }

        public Int32? AverageWeek4 { get; set; }

        public Int32? AverageWeek5 { get; set; }

        public Int32? AverageWeek6 { get; set; }

        public Int32? AverageWeek7 { get; set; }

        public Int32? AverageWeek8 { get; set; }

        public Int32? AverageWeek9 { get; set; }

        public Int32? AverageWeek10 { get; set; }

        public Int32? AverageWeek11 { get; set; }

        public Int32? AverageWeek12 { get; set; }

        public Int32? AverageWeek13 { get; set; }

        public Int32? AverageWeek14 { get; set; }

        public Int32? AverageWeek15 { get; set; }

        public Int32? AverageWeek16 { get; set; }

        public Int32? AverageWeek17 { get; set; }

        public Int32? AverageFarrowingNumber { get; set; }

        public Int32? AverageFarrowingTargetGapNumber { get; set; }

        public Decimal? AverageFarrowingRate { get; set; }

        public Int32? AverageLiveBornNumber { get; set; }

        public Int32? AverageTotalWeanedByNumber { get; set; }

        /// <summary>
        /// Caption of the target row, which has six values: covering count, gilt coverings,
        /// farrowing count, farrowing rate, live born and weaned. It has none for the two gap
        /// columns or for the weeks.
        /// </summary>
        public String Target { get; set; }

        public Int32? TargetCoveringNumber { get; set; }

        public Int32? TargetCoveringGiltNumber { get; set; }

        public Int32? TargetFarrowingNumber { get; set; }

        public Decimal? TargetFarrowingRate { get; set; }

        public Int32? TargetLiveBornNumber { get; set; }

        public Int32? TargetTotalWeanedByNumber { get; set; }
    }

    /// <summary>
    /// Caption and totals holder for the exit grid: seventeen week captions, a caption for the
    /// row-total column, and one totals row labelled by Total.
    /// </summary>
    public class ReportGestationFlowExit
    {
        public String BatchExitHeader { get; set; }

        public String Week1Header { get; set; }

        public String Week2Header { get; set; }

        public String Week3Header { get; set; }

        public String Week4Header { get; set; }

        public String Week5Header { get; set; }

        public String Week6Header { get; set; }

        public String Week7Header { get; set; }

        public String Week8Header { get; set; }

        public String Week9Header { get; set; }

        public String Week10Header { get; set; }

        public String Week11Header { get; set; }

        public String Week12Header { get; set; }

        public String Week13Header { get; set; }

        public String Week14Header { get; set; }

        public String Week15Header { get; set; }

        public String Week16Header { get; set; }

        public String Week17Header { get; set; }

        public String TotalHeader { get; set; }

        public String Total { get; set; }

        public Int32? TotalWeek1 { get; set; }

        public Int32? TotalWeek2 { get; set; }

        public Int32? TotalWeek3 { get; set; }

        public Int32? TotalWeek4 { get; set; }

        public Int32? TotalWeek5 { get; set; }

        public Int32? TotalWeek6 { get; set; }

        public Int32? TotalWeek7 { get; set; }

        public Int32? TotalWeek8 { get; set; }

        public Int32? TotalWeek9 { get; set; }

        public Int32? TotalWeek10 { get; set; }

        public Int32? TotalWeek11 { get; set; }

        public Int32? TotalWeek12 { get; set; }

        public Int32? TotalWeek13 { get; set; }

        public Int32? TotalWeek14 { get; set; }

        public Int32? TotalWeek15 { get; set; }

        public Int32? TotalWeek16 { get; set; }

        public Int32? TotalWeek17 { get; set; }

        /// <summary>
        /// Grand total cell, where the totals row meets the row-total column; it is stored, not
        /// computed, so it agrees with TotalWeek1 to TotalWeek17 only if the code that fills it
        /// makes it so.
        /// </summary>
        public Int32? TotalTotal { get; set; }
    }

    /// <summary>
    /// One data row of the exit grid, labelled by the Group text, with a count per week and a row
    /// Total that is stored rather than summed from the weeks.
    /// </summary>
    public class ReportGestationFlowExitItem
    {
        public String Group { get; set; }

        public Int32? Week1 { get; set; }

        public Int32? Week2 { get; set; }

        public Int32? Week3 { get; set; }

        public Int32? Week4 { get; set; }

        public Int32? Week5 { get; set; }

        public Int32? Week6 { get; set; }

        public Int32? Week7 { get; set; }

        public Int32? Week8 { get; set; }

        public Int32? Week9 { get; set; }

        public Int32? Week10 { get; set; }

        public Int32? Week11 { get; set; }

        public Int32? Week12 { get; set; }

        public Int32? Week13 { get; set; }

        public Int32? Week14 { get; set; }

        public Int32? Week15 { get; set; }

        public Int32? Week16 { get; set; }

        public Int32? Week17 { get; set; }

        public Int32? Total { get; set; }
    }

    /// <summary>
    /// One data row of the gestation flow grid; each property lines up with a caption in
    /// ReportGestationFlow, for example CoveringNumber under CoveringNumberHeader and Week3 under
    /// Week3Header.
    /// </summary>
    public class ReportGestationFlowItem
    {
        public String Group { get; set; }

        public Int32? CoveringNumber { get; set; }

        public Int32? CoveringTargetGapNumber { get; set; }

        public Int32? CoveringGiltNumber { get; set; }

        public Int32? Week1 { get; set; }

        public Int32? Week2 { get; set; }

        public Int32? Week3 { get; set; }

        public Int32? Week4 { get; set; }

        public Int32? Week5 { get; set; }

        public Int32? Week6 { get; set; }

        public Int32? Week7 { get; set; }

        public Int32? Week8 { get; set; }

        public Int32? Week9 { get; set; }

        public Int32? Week10 { get; set; }

        public Int32? Week11 { get; set; }

        public Int32? Week12 { get; set; }

        public Int32? Week13 { get; set; }

        public Int32? Week14 { get; set; }

        public Int32? Week15 { get; set; }

        public Int32? Week16 { get; set; }

        public Int32? Week17 { get; set; }

        public Int32? FarrowingNumber { get; set; }

        public Int32? FarrowingTargetGapNumber { get; set; }

        /// <summary>
        /// Decimal, unlike the integer counts, so a rate keeps its fraction; nothing here fixes
        /// whether it is a ratio or a percentage.
        /// </summary>
        public Decimal? FarrowingRate { get; set; }

        /// <summary>
        /// Held as String, not DateTime, so it arrives already formatted and cannot be compared or
        /// sorted as a date without parsing.
        /// </summary>
        public String FarrowingDateMin { get; set; }

        public Int32? LiveBornNumber { get; set; }

        public Int32? TotalWeanedByNumber { get; set; }
    }
}
