/*
 * Numbers the node kinds Operator, Function, Constant and Identifier, with None as zero.
 */
namespace Lanlavik.Reporting.Data.ReportDescription.Internal
{
    internal enum NativeNodeType : int
    {
        None			        = 0,

        Operator		        = 1,
        Function		        = 2,
        Constant		        = 3,
        Identifier	            = 4,
    }
}
