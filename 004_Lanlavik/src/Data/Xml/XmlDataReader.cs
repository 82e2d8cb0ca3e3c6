using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Xml;

namespace Lanlavik.Data.Xml
{
    /// <summary>
    /// Lit, ligne à ligne, une table écrite en XML :
    /// <code>
    /// &lt;Table Name="dbo.Sow"&gt;
    ///   &lt;Schema&gt;&lt;Column Name="Id" DataType="System.Int32" /&gt;&lt;Column Name="Weight" DataType="System.Decimal" /&gt;&lt;/Schema&gt;
    ///   &lt;Row&gt;&lt;Id&gt;1&lt;/Id&gt;&lt;Weight&gt;182.5&lt;/Weight&gt;&lt;/Row&gt;
    /// &lt;/Table&gt;
    /// </code>
    /// A value is the text of the element named after its column (XmlConvert.EncodeLocalName of the
    /// column name), written invariantly; a column missing from a row is null. The XmlReader may be
    /// handed over unread or already advanced to the root element.
    /// </summary>
    public class XmlDataReader
    {
        private const string RowElement = "Row";
        private const string SchemaElement = "Schema";
        private const string ColumnElement = "Column";

        private readonly XmlReader _reader;
        private readonly List<string> _columnNames = new List<string>();
        private readonly List<Type> _columnTypes = new List<Type>();
        private readonly Dictionary<string, int> _ordinals = new Dictionary<string, int>(StringComparer.Ordinal);
        private string[] _values;
        private bool _ended;

        public XmlDataReader(XmlReader reader)
        {
            if (reader == null)
                throw new ArgumentNullException("reader");

            _reader = reader;

            // Root element (the table), then its optional schema.
            if (_reader.MoveToContent() != XmlNodeType.Element || _reader.IsEmptyElement)
            {
                _ended = true;
                return;
            }
            _reader.Read();

            if (_reader.MoveToContent() == XmlNodeType.Element && _reader.LocalName == SchemaElement)
            {
                if (_reader.IsEmptyElement)
                {
                    _reader.Read();
                    return;
                }
                _reader.Read();
                while (_reader.MoveToContent() == XmlNodeType.Element)
                {
                    if (_reader.LocalName == ColumnElement)
                    {
                        string name = _reader.GetAttribute("Name");
                        string typeName = _reader.GetAttribute("DataType");
                        // An unknown or missing type reads as text.
                        Type type = string.IsNullOrEmpty(typeName) ? null : Type.GetType(typeName, false);
                        _ordinals[XmlConvert.EncodeLocalName(name)] = _columnNames.Count;
                        _columnNames.Add(name);
                        _columnTypes.Add(type ?? typeof(string));
                    }
                    _reader.Skip();
                }
                _reader.ReadEndElement();
            }
        }

        /// <summary>
        /// One row per column: its ColumnName, ColumnOrdinal and DataType, in the schema's order.
        /// </summary>
        public DataTable GetSchemaTable()
        {
            DataTable schema = new DataTable("SchemaTable");
            schema.Locale = System.Globalization.CultureInfo.InvariantCulture;
            schema.Columns.Add(SchemaTableColumn.ColumnName, typeof(string));
            schema.Columns.Add(SchemaTableColumn.ColumnOrdinal, typeof(int));
            schema.Columns.Add(SchemaTableColumn.DataType, typeof(Type));
            for (int i = 0; i < _columnNames.Count; i++)
            {
                schema.Rows.Add(_columnNames[i], i, _columnTypes[i]);
            }
            return schema;
        }

        /// <summary>
        /// Moves to the next Row element; false past the last one.
        /// </summary>
        public bool Read()
        {
            if (_ended)
                return false;

            if (_reader.MoveToContent() != XmlNodeType.Element || _reader.LocalName != RowElement)
            {
                _ended = true;
                _values = null;
                return false;
            }

            _values = new string[_columnNames.Count];
            if (_reader.IsEmptyElement)
            {
                _reader.Read();
                return true;
            }

            _reader.Read();
            while (_reader.MoveToContent() == XmlNodeType.Element)
            {
                int ordinal;
                if (_ordinals.TryGetValue(_reader.LocalName, out ordinal))
                {
                    _values[ordinal] = _reader.ReadElementContentAsString();
                }
                else
                {
                    // An element of no known column is passed over.
                    _reader.Skip();
                }
            }
            _reader.ReadEndElement();
            return true;
        }

        public bool IsDBNull(int i)
        {
            return CurrentValues[i] == null;
        }

        /// <summary>
        /// The text of the column in the current row as an XmlConvertibleString, DBNull when absent.
        /// </summary>
        public object GetValue(int i)
        {
            string value = CurrentValues[i];
            if (value == null)
                return DBNull.Value;
            return new XmlConvertibleString(value);
        }

        private string[] CurrentValues
        {
            get
            {
                if (_values == null)
                    throw new InvalidOperationException("No current row: call Read first.");
                return _values;
            }
        }
    }
}
