/*
 * A leaf-level repeating block placed only by its vertical start, with its own fields, an optional
 * parent iteration and an internal column name held in WordingDataColumnName. Rows come from a
 * directly assigned IDataReader, and CurrentDataRecord returns that reader only while it is open.
 * Report.GetGlobalTop and GetGlobalLeft follow Parent to add the container offsets, using the Top
 * set here and the inherited Left. SerializeXmlItem writes a Detail start element with Id and an
 * invariant-culture Top, and leaves it open for the caller.
 */
namespace Lanlavik.Reporting.Data.ReportDescription
{
    using Lanlavik.Reporting.Data.IO.ReportData;
    using System;
    using System.Data;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Xml;

    [Serializable]
    public class IterationDetail : ReportElement, IIterationData, IReportDataWriterItem
    {
        private readonly Fields _fields;
        private readonly Iteration _parentIteration;

        /// <summary>
        /// FormatName takes one value, so string.Format(FormatName, 4) gives "Detail_4", which
        /// begins with StartName.
        /// </summary>
        public const string StartName = "Detail_";
        public const string FormatName = "Detail_{0}";

        internal ReportElement Parent
        {
            get;
            set;
        }

        internal string WordingDataColumnName
        {
            get;
            set;
        }

        public Iteration ParentIteration
        {
            get
            {
                return this._parentIteration;
            }
        }

        public bool IsRoot
        {
            get
            {
                return this.ParentIteration == null;
            }
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
        public bool IsLeaf
        {
            get
            {
                return true;
            }
        }

        public Report Report
        {
            get;
            internal set;
        }

        public Fields Fields
        {
            get
            {
                return this._fields;
            }
        }

        public IDataRecord CurrentDataRecord
        {
            get
            {
                if (this.DataSource == null || this.DataSource.IsClosed)
                {
                    return null;
                }
                return this.DataSource;
            }
        }

        internal IterationDetail(string objName, int startTop)
            : this(objName, startTop, null)
        {
        }

        internal IterationDetail(string objName, int startTop, Iteration parent)
            : base(objName)
        {
            // Left is not assigned here and keeps its inherited value.
            base.Top = startTop;
            this._parentIteration = parent;
            this._fields = new Fields();
        }

        public IDataReader DataSource { get; set; }

        public bool IsDataCompleted { get; set; }

        public void SerializeXmlItem(XmlWriter writer)
        {
            writer.WriteStartElement("Detail");
            writer.WriteAttributeString("Id", this.Id);
            writer.WriteAttributeString("Top", this.Top.ToString(CultureInfo.InvariantCulture));
        }
        string IReportDataWriterItem.Id
        {
            get
            {
                return this.Id;
            }
        }
    }
}
