/*
 * Wraps a stream, a new in-memory one by default, in a BinaryWriter and exposes both. Callers
 * write through Writer and take the written bytes from LicenceStream.
 */
using System.Diagnostics.CodeAnalysis;
using System.IO;
namespace Lanlavik.Progiciel.Data.Licence.IO.BinaryBlock
{
    internal class BinaryBlockWriter : Lanlavik.DisposableBase, IWriter
    {
        #region Constructors

        /// <summary>
        /// The parameterless form targets a fresh MemoryStream.
        /// </summary>
        internal BinaryBlockWriter() : this(new MemoryStream()) { }

        internal BinaryBlockWriter(Stream stream)
        {
            if (stream == null)
            {
                throw new System.ArgumentNullException("stream");
            }
            _internalWriter = new BinaryWriter(stream);
        }

        #endregion

        private BinaryWriter _internalWriter;

        public BinaryWriter Writer
        {
            get { return _internalWriter; }
        }

        internal Stream LicenceStream
        {
            get { return _internalWriter.BaseStream; }
        }
    }
}
