/*
 * Selects national currency, euro, or none for report amounts.
 */
namespace Lanlavik.Reporting.Data.NativeReport
{
    public enum ReportCurrency
    {
        National,
        Euro,
        None
    }
}
