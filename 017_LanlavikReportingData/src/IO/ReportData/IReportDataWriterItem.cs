/*
 * An item with an identifier that writes itself through an XmlWriter.
 */
using System.Xml;


namespace Lanlavik.Reporting.Data.IO.ReportData
{
    internal interface IReportDataWriterItem
    {
        string Id { get; }
        void SerializeXmlItem(XmlWriter writer);
    }
}
