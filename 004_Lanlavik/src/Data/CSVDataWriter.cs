using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace Lanlavik.Data
{
    /// <summary>
    /// Writes rows of text fields to a CSV file: the header line of the field names first when asked, then one line
    /// per row; a field holding the separator, a quote or a line break is quoted, its quotes doubled.
    /// </summary>
    public sealed class CSVDataWriter : IDisposable
    {
        private readonly StreamWriter _writer;
        private readonly string[] _fieldNames;
        private readonly CultureInfo _culture;
        private bool _headerPending;

        public CSVDataWriter(string path, string[] fieldNames, CultureInfo culture, bool writeHeader)
        {
            _writer = new StreamWriter(path, false, Encoding.UTF8);
            _fieldNames = fieldNames;
            _culture = culture;
            _headerPending = writeHeader;
            FieldSeparator = _culture.TextInfo.ListSeparator[0];
        }

        /// <summary>
        /// Separator of the fields; the list separator of the culture unless set.
        /// </summary>
        public char FieldSeparator { get; set; }

        /// <summary>
        /// Writes one row.
        /// </summary>
        public void Write(string[] values)
        {
            if (_headerPending)
            {
                _headerPending = false;
                WriteLine(_fieldNames);
            }
            WriteLine(values);
        }

        private void WriteLine(string[] values)
        {
            StringBuilder line = new StringBuilder();
            for (int i = 0; i < values.Length; i++)
            {
                if (i > 0)
                {
                    line.Append(FieldSeparator);
                }
                string value = values[i] ?? string.Empty;
                if (value.IndexOf(FieldSeparator) >= 0 || value.IndexOf('"') >= 0 || value.IndexOf('\n') >= 0 || value.IndexOf('\r') >= 0)
                {
                    value = "\"" + value.Replace("\"", "\"\"") + "\"";
                }
                line.Append(value);
            }
            _writer.WriteLine(line.ToString());
        }

        public void Dispose()
        {
            _writer.Dispose();
        }
    }
}
