/*
 * Models one repeating level of a report, linked to its parent level to form a tree; the root has
 * no parent and a leaf has no child iterations. Each level reads rows from an IDataReader. The
 * reader is either assigned directly or, when ParentDataSourceColumnName is set, taken lazily from
 * the parent's current row, where that column holds a nested reader. CurrentDataRecord exposes the
 * reader only while it is open. SerializeXmlItem opens an Iteration element with Name and Id
 * attributes and does not close it; the caller writes the end element.
 */
namespace Lanlavik.Reporting.Data.ReportDescription
{
    using Lanlavik.Reporting.Data.IO.ReportData;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Data;
    using System.Diagnostics.CodeAnalysis;
    using System.Xml;

    [Serializable]
    public class Iteration : ContainerBase, IIterationData, IReportDataWriterItem
    {
        private IDataReader _dataSource;

        public Iteration ParentIteration
        {
            get;
            internal set;
        }

        public bool IsRoot
        {
            get
            {
                return this.ParentIteration == null;
            }
        }

        public bool IsLeaf
        {
            get
            {
                return this.IterationChilds.Count == 0;
            }
        }

        public Report Report
        {
            get;
            internal set;
        }

        public string Name
        {
            get;
            private set;
        }

        public IterationDimensionMode DimensionMode
        {
            get;
            internal set;
        }

        public int OccurrenceSize
        {
            get;
            internal set;
        }

        public ReadOnlyCollection<ReportElement> DataIteratifsBeside
        {
            get;
            internal set;
        }

        public bool HasDataIteratifsBeside
        {
            get
            {
                return this.DataIteratifsBeside.Count > 0;
            }
        }

        public SortDescriptionCollection SortDescriptions
        {
            get;
            private set;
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

        public string ParentDataSourceColumnName
        {
            get;
            set;
        }

        internal Iteration(string objName, string appName)
            : base(objName)
        {
            this.Name = appName;
            this.SortDescriptions = new SortDescriptionCollection();
            // Starting with an empty list keeps HasDataIteratifsBeside false until the internal
            // setter replaces the list.
            this.DataIteratifsBeside = new ReadOnlyCollection<ReportElement>(new List<ReportElement>());
        }

        public Iteration(string objName, string appName, Iteration parent)
            : this(objName, appName)
        {
            // This public constructor requires a parent, so only the internal constructor can
            // create a root iteration.
            if (parent == null)
            {
                throw new ArgumentNullException("parent");
            }
            this.ParentIteration = parent;
        }

        /// <summary>
        /// Walks up the ParentIteration chain, so the result is true for any ancestor, not only the
        /// direct parent. A root always returns false.
        /// </summary>
        public bool IsChild(Iteration parent)
        {
            if (this.ParentIteration != null)
            {
                if (this.ParentIteration == parent)
                {
                    return true;
                }
                return this.ParentIteration.IsChild(parent);
            }
            return false;
        }

        public IDataReader DataSource
        {
            get
            {
                if (this._dataSource != null)
                {
                    return this._dataSource;
                }

                // The nested reader is fetched once from the parent's current row and cached in
                // _dataSource, so later reads return the same reader even after the parent moves
                // on. Assigning DataSource replaces the cache. A missing column raises
                // IndexOutOfRangeException from the record indexer; it is swallowed and the getter
                // returns null.
                if (!string.IsNullOrEmpty(ParentDataSourceColumnName) && ParentIteration != null && ParentIteration.DataSource != null)
				{
					try
					{
						_dataSource = (IDataReader)ParentIteration.DataSource[ParentDataSourceColumnName];
						IsDataCompleted = true;
						return _dataSource;
					}
					catch (IndexOutOfRangeException)
					{
					}
                }
				return null;
            }
            set
            {
                _dataSource = value;
            }
        }

        public bool IsDataCompleted { get; set; }

        public void SerializeXmlItem(XmlWriter writer)
        {
            writer.WriteStartElement("Iteration");
            writer.WriteAttributeString("Name", this.Name);
            writer.WriteAttributeString("Id", this.Id);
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
