namespace Lanlavik.Reporting.Data.ReportDescription.Internal
{
    /// <summary>
    /// The numbering differs from ColumnDataType: this list has Currency and ListBox but no
    /// CheckBox, so values cannot be cast between the two.
    /// </summary>
    internal enum NativeDataType : int
    {
        //The order is important because it must correspond to
        //ERBDataType::RGrDataTypeIdentifier (Includes/RElements.h)
        //Do not change it
        None = 0,

        Alphanumeric = 1,
        Numeric = 2,
        DateTime = 3,
        Image = 4,
        Currency = 5,
        ListBox = 6
    }
}
