/*
 * Two group kinds, high and low; the default value is HighGroup.
 */
namespace Lanlavik.Reporting.Data.ReportDescription.Internal
{
    internal enum TypeGroup : int
    {
        HighGroup			= 0,
        LowGroup			= 1,
    }
}
