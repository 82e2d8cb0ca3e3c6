namespace Lanlavik.Reporting.ReportDescription
{
    /// <summary>
    /// The data type of a report field; 0 (None) is "not read" for the report data reader.
    /// </summary>
    public enum FieldType
    {
        None = 0,
        Unknown,
        Alpha,
        String,
        Text,
        Logical,
        ListBox,
        Numeric,
        Number,
        Numerical,
        Calculation,
        Formula,
        Currency,
        Monetary,
        Date,
        DateTime,
        TimeTag,
        Image,
        Graphic,
        Dynamic,
        UniqueIdentifier
    }
}
