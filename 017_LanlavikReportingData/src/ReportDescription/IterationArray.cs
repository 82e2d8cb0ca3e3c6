/*
 * A leaf-level repeating block positioned by a starting left and top, holding its own field
 * collection and an optional parent iteration. Rows come from a directly assigned IDataReader, and
 * the current record is exposed only while that reader is open. Report.GetGlobalLeft and
 * GetGlobalTop follow Parent to add this array's offset to its container's offsets.
 * SerializeXmlItem opens an Array element with Id, StartLeft and Top written in the invariant
 * culture, and leaves the element open for the caller to close.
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
    public class IterationArray : ReportElement, IIterationData, IReportDataWriterItem
    {
        private readonly Fields _fields;
        private readonly Iteration _iterationParent;

        /// <summary>
        /// FormatName takes two values, so string.Format(FormatName, 2, 3) gives "Array_2_3", which
        /// begins with StartName.
        /// </summary>
        public const string StartName = "Array_";
        public const string FormatName = "Array_{0}_{1}";

        internal ReportElement Parent
        {
            get;
            set;
        }

        public Iteration ParentIteration
        {
            get
            {
                return this._iterationParent;
            }
        }

        public bool IsRoot
        {
            get
            {
                return this.ParentIteration == null;
            }
        }

        /// <summary>
        /// Always true, because an array never has child iterations.
        /// </summary>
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

        /// <summary>
        /// Passes a null parent iteration, so IsRoot is true for an array built this way.
        /// </summary>
        internal IterationArray(string objName, int startLeft, int startTop)
            : this(objName, startLeft, startTop, null)
        {
        }

        internal IterationArray(string objName, int startLeft, int startTop, Iteration parent)
            : base(objName)
        {
            base.Left = startLeft;
            base.Top = startTop;
            this._iterationParent = parent;
            this._fields = new Fields();
        }

        public IDataReader DataSource { get; set; }

        public bool IsDataCompleted { get; set; }

        public void SerializeXmlItem(XmlWriter writer)
        {
            writer.WriteStartElement("Array");
            writer.WriteAttributeString("Id", this.Id);
            writer.WriteAttributeString("StartLeft", this.Left.ToString(CultureInfo.InvariantCulture));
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
