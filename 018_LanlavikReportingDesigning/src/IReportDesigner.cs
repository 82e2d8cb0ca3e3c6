/*
 * Contract for a designer that opens a report file under a title.
 */
using Lanlavik.Data;

namespace Lanlavik.Reporting.Designing
{
    interface IReportDesigner
    {
        DesignerSettings DesignerSettings { get; }
        BusinessResult Design(string reportFilePath, string title);
    }
}
