// Stands in for Microsoft.Office.Interop.Excel (the Excel COM interop assembly, which no package registry serves):
// the interfaces and members the genealogy import's "empty Excel template" command calls. Excel itself is a COM
// server that these machines lack, so the program's own Activator.CreateInstance of it fails there and the command
// does nothing, as it does on a machine without Excel.
namespace Microsoft.Office.Interop.Excel
{
    /// <summary>The Excel application (COM).</summary>
    public interface Application
    {
        bool Visible { get; set; }

        Workbooks Workbooks { get; }
    }

    /// <summary>The open workbooks.</summary>
    public interface Workbooks
    {
        Workbook Add(object template);
    }

    /// <summary>A workbook.</summary>
    public interface Workbook
    {
        Sheets Sheets { get; }
    }

    /// <summary>The sheets of a workbook, by 1-based index or name.</summary>
    public interface Sheets
    {
        object this[object index] { get; }
    }

    /// <summary>A worksheet.</summary>
    public interface Worksheet
    {
        Range Cells { get; }

        Range Columns { get; }
    }

    /// <summary>A range of cells.</summary>
    public interface Range
    {
        Range this[object rowIndex, object columnIndex] { get; }

        object Value { get; set; }

        object AutoFit();
    }
}
