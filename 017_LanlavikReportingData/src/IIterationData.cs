/*
 * Pairs an iteration's data reader with a flag marking its data as complete.
 */
using System.Data;

namespace Lanlavik.Reporting.Data
{
    internal interface IIterationData
    {
        IDataReader DataSource { get; set; }

        bool IsDataCompleted { get; set; }
    }
}
