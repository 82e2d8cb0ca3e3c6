/*
 * Numbers the chart kinds a series can take; Unknown is zero, so an unset value reads as Unknown.
 */
namespace Lanlavik.Reporting.Data.ReportDescription.Internal
{
    internal enum TypeGraphSerie : int
    {
        Unknown					= 0,
        PointGraph				= 1,
        LineGraph				= 2,
        FastLineGraph			= 3,
        HistoGraph				= 4,
        HorizontalHistoGraph	= 5,
        ZoneGraph				= 6,
        SectionGraph			= 7,
    }
}
