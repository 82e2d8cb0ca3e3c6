/*
 * Writes report data as indented UTF-8 XML under a Report root element that the constructor opens
 * and Close ends. Fields and items are written through IReportDataWriterItem.SerializeXmlItem.
 * BeginList and EndList nest lists: they keep a stack of the items whose list is open and wrap
 * each row in a Line element. WriteSplitDataBreak writes a timeout break marker at once, while
 * WriteSplitDataContinue only defers a continue marker until the next Line or list close. The
 * writer owns its stream, and Close, also reached through Dispose, ends the root, flushes and
 * disposes it.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;

namespace Lanlavik.Reporting.Data.IO.ReportData
{
    internal class ReportDataWriter : DisposableBase
    {
        private Stream _baseStream;
        private XmlTextWriter _writer;
        /// <summary>
        /// Items whose list is currently open, innermost on top; its count is the nesting depth and
        /// BeginList compares the top item's Id with the new one.
        /// </summary>
        private Stack _nodesListName;

        /// <summary>
        /// Set by WriteSplitDataContinue and cleared as soon as DoDataTimeOutContinue writes the
        /// marker.
        /// </summary>
        private bool _doDataTimeOutContinue;
        
        /// <summary>
        /// FileMode.Create truncates an existing file; the FileStream then belongs to this writer
        /// and Close disposes it.
        /// </summary>
        public ReportDataWriter(string outputFile)
            : this(new FileStream(outputFile, FileMode.Create, FileAccess.Write))
        {
        }

        public ReportDataWriter(Stream stream)
        {

            if (stream == null)
            {
                throw new ArgumentNullException("stream");
            }
            _baseStream = stream;

            _writer = new XmlTextWriter(_baseStream, Encoding.UTF8); 
            _writer.Formatting = Formatting.Indented;            

            _writer.Indentation = 4; /*Valeur retenue pour permettre une lecture sensée du résultat*/

            _writer.WriteStartDocument(true); //oui il y a le "header de version", utile pour savoir si la lecture du fichier sera compatible 
            _writer.WriteStartElement("Report");

            // The root carries Version="1", formatted with the invariant culture.
            _writer.WriteAttributeString("Version", 1.ToString(CultureInfo.InvariantCulture));

           _nodesListName = new Stack();
        }

        /// <summary>
        /// Length of the underlying stream, or 0 once Close has released it, when the stream cannot
        /// report a length, or when reading it fails with an I/O error.
        /// </summary>
        public long CurrentLength
        {
            get{
                long result = 0;
                try
                {
                    if (_baseStream != null)
                    {
                        result = _baseStream.Length;
                    }
                }
                catch (NotSupportedException)
                {
                }
                catch (IOException)
                {
                }
                return result;
            }
        }

        /// <summary>
        /// Written only at the top level, when no list is open; inside a list the call writes
        /// nothing. A null value gives an empty BackGroundId element.
        /// </summary>
        public void WriteBackGroundId(object value)
        {
            if (_nodesListName.Count == 0)
            {
                if (value != null)
                {
                    _writer.WriteElementString("BackGroundId", value.ToString());
                }
                else
                {
                    _writer.WriteElementString("BackGroundId", string.Empty);
                }
            }
        }
        /// <summary>
        /// Nothing is written when list is null or name is empty. Entries that are not
        /// IReportDataWriterItem are skipped. The finally block closes the element even if an
        /// item's serialization throws, so the nesting stays balanced.
        /// </summary>
        public void Write(IEnumerable list, string name)
        {
            if (list != null && !string.IsNullOrEmpty(name))
            {
                _writer.WriteStartElement(name);
                try
                {
                    foreach (object toSend in list)
                    {
                        IReportDataWriterItem toWrite = toSend as IReportDataWriterItem;
                        if (toWrite != null)
                        {
                            toWrite.SerializeXmlItem(_writer);
                        }
                    }
                }
                finally
                {
                    _writer.WriteEndElement();
                }
            }
        }

        public void Write(IReportDataWriterItem item)
        {
            if (item != null)
            {
                item.SerializeXmlItem(_writer);
            }
        }

        public void WriteUniqueFields(IEnumerable list)
        {
            Write(list, "UniqueFields");
        }

        public void WriteDetailFields(IEnumerable list)
        {
            Write(list, "DetailFields");
        }

        public void WriteFields(IEnumerable list)
        {
            Write(list, "Fields");
        }

        public void BeginList(IReportDataWriterItem item)
        {
            BeginList(item, null, null, true);
        }

        public void BeginList(IReportDataWriterItem item, string lineAttributeName, string lineAttributeValue)
        {
            BeginList(item, lineAttributeName, lineAttributeValue, true);
        }

        /// <summary>
        /// Writes the pending DataTimeoutContinue marker at most once per WriteSplitDataContinue
        /// call, then clears the flag.
        /// </summary>
        private void DoDataTimeOutContinue()
        {

            if (_doDataTimeOutContinue)
            {
                _writer.WriteStartElement("DataTimeoutContinue");
                _writer.WriteEndElement();
                _doDataTimeOutContinue = false;
            }

        }

        #region Noeuds simples
        /// <summary>
        /// A null item writes nothing. If the item's Id differs from the top of the stack, or no
        /// list is open, the item is serialized and pushed. If the Id matches, only the open
        /// element, the previous Line, is closed, so rows of one list stay siblings. Example:
        /// BeginList(A), BeginList(A), EndList() writes A, opens a Line, closes it, opens a second
        /// Line, then closes that Line and A's element, pushing and popping A once.
        /// </summary>
        public void BeginList(IReportDataWriterItem item, string lineAttributeName, string lineAttributeValue, bool addNewLine)
        {
            if (item != null)
            {
                IReportDataWriterItem previous = null;
                if (_nodesListName.Count > 0)
                {
                    previous = (IReportDataWriterItem)_nodesListName.Peek();
                }

                bool sameItemId = false;

                if (previous != null)
                {
                    if (previous.Id == item.Id)
                    {
                        sameItemId = true;
                    }
                }

                // le nouveau parent est different
                if (!sameItemId)
                {
                    item.SerializeXmlItem(_writer);
                    _nodesListName.Push(item);
                }
                else if (previous != null)
                {
                    //fermeture du noeud element precedent
                    _writer.WriteEndElement();
                }

                if (addNewLine)
                {
                    // A pending continue marker goes before the new Line, not inside it.
                    DoDataTimeOutContinue();

                    _writer.WriteStartElement("Line");

                    // The attribute is written only when both its name and its value are
                    // non-empty.
                    if (!string.IsNullOrEmpty(lineAttributeName) && !string.IsNullOrEmpty(lineAttributeValue))
                    {
                        _writer.WriteAttributeString(lineAttributeName, lineAttributeValue);
                    }
                }
            }
        }

        public void EndList()
        {
            EndList(true);
        }

        /// <summary>
        /// Each call pops one entry, but only a BeginList with a new Id pushes one, so a list
        /// opened by several same-Id BeginList calls takes a single EndList. A call with nothing
        /// pushed makes Stack.Pop throw InvalidOperationException.
        /// </summary>
        internal void EndList(bool closeLine)
        {
            if (closeLine)
            {
                _writer.WriteEndElement();
            }

            DoDataTimeOutContinue();

            _writer.WriteEndElement();

            _nodesListName.Pop();

        }
        #endregion

        #region Tag Timeout
        /// <summary>
        /// Closes the innermost open element, then writes an empty DataTimeoutBreak element beside
        /// it at the parent level.
        /// </summary>
        public void WriteSplitDataBreak()
        {
            _writer.WriteEndElement();
            _writer.WriteStartElement("DataTimeoutBreak");
            _writer.WriteEndElement();
        }
        /// <summary>
        /// Only sets the flag; the DataTimeoutContinue element appears before the next Line opened
        /// by BeginList or at the next EndList.
        /// </summary>
        public void WriteSplitDataContinue()
        {
            _doDataTimeOutContinue = true;
        }
        #endregion

        #region Close
        /// <summary>
        /// WriteFullEndElement closes the innermost open element with an explicit end tag; that is
        /// the Report root when all lists are closed. Setting both fields to null makes later calls
        /// do nothing, so calling Close and then Dispose is harmless.
        /// </summary>
        public void Close()
        {
            if (_writer != null)
            {
                _writer.WriteFullEndElement();
                _writer.Flush();
                _writer.Close();
                _writer = null;
            }
            if (_baseStream != null)
            {
                _baseStream.Dispose();
                _baseStream = null;
            }
        }
        #endregion

        protected override void DisposeManagedResources()
        {
            base.DisposeManagedResources();
            Close();
        }

    }
}
