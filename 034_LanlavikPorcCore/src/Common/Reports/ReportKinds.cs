namespace Lanlavik.Porc.Core.Common.Reports
{
    /// <summary>
    /// A yes/no flag printed as a number in a report iteration (first row of a level).
    /// </summary>
    public enum ReportBoolKind
    {
        No = 0,
        Yes = 1
    }

    /// <summary>
    /// Whether a report row is printed bold.
    /// </summary>
    public enum ReportIsBoldKind
    {
        NoBold = 0,
        Bold = 1
    }

    /// <summary>
    /// Kind of a printed result column: 1 tells the report that the column holds a gauge image
    /// rather than a value.
    /// </summary>
    public enum ReportImageAndGaugeKind
    {
        ImageOnly = 0,
        GaugeOnly = 1
    }
}
