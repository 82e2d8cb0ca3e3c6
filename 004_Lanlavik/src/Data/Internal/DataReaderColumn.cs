using System;
using Lanlavik.IO;
using System.Data;
using System.IO;
using System.Runtime.CompilerServices;

namespace Lanlavik.Data.Internal
{
    /// <summary>
    /// Colonne de type data reader.
    /// </summary>
    internal class DataReaderColumn : TypedColumn<IDataReader>, IDisposable
    {
        /// <summary>
        /// the DataContainerReader can be stored in memory
        /// </summary>
        private const long _sizeMaxMemoryStreams = 10 * 1024 * 1024;

        /// <summary>
        /// Internal data container read
        /// </summary>
        private DataContainerReader _internalDataContainerReader;

        /// <summary>
        /// Remet à zero la valeur de colonne.
        /// </summary>
        public override void Clear()
        {
            // Owns the reader created by ReadValue and releases its stream or temporary file.
            if (this._internalDataContainerReader != null)
            {
                this._internalDataContainerReader.Dispose();
                this._internalDataContainerReader = null;
            }

            // A reader assigned from outside is not disposed here; only the one this column built
            // itself is.
            this.TypedValue = null;
        }

        /// <summary>
        /// Permet obtenir la valeur actuelle de la colonne en tant qu’objet.
        /// </summary>
        public override object Value
        {
            get
            {
                if (this.TypedValue == null)
                {
                    return System.DBNull.Value;
                }

                return this.TypedValue;
            }
            set
            {
                if (value == null || value is System.DBNull)
                {
                    // Clearing through Value leaves any internally built reader alive until Clear
                    // or Dispose is called.
                    this.TypedValue = null;
                    return;
                }

                this.SetValue(value);
            }
        }

        /// <summary>
        /// Lis la valeur de la colonne.
        /// </summary>
        /// <param name="reader">Stream de lecture</param>
        /// <returns>Valeur lue</returns>
        internal IDataReader ReadValue(BinaryReader reader)
        {
            // A 64-bit byte count precedes the nested container and sets both the buffer choice
            // and how much is copied.
            long lengthStream = reader.ReadInt64();

            // Any previous nested reader is released before it is replaced, so its temporary file
            // goes away.
            if (_internalDataContainerReader != null)
            {
                _internalDataContainerReader.Dispose();
            }

            Stream internalStream;

            if (lengthStream < _sizeMaxMemoryStreams)
            {
                internalStream = new MemoryStream();
            }
            else
            {
                // DeleteOnClose removes the file when the reader closes it, and FileShare.Delete
                // allows that while it is open.
                internalStream = new FileStream(FileUtils.GetUniqueFileName(Path.GetTempPath(), Guid.NewGuid()), FileMode.Create, FileAccess.ReadWrite, FileShare.Delete, 8192, FileOptions.DeleteOnClose);
            }

            // Copies exactly the given length so the outer stream stays positioned on the next
            // column.
            StreamHelper.CopyStream(reader.BaseStream, internalStream, lengthStream, 4 * 1024);
            // Rewinds so the nested reader starts at the beginning of the copied container.
            internalStream.Position = 0;

            // This column keeps ownership of the stream; Clear or Dispose releases it.
            this._internalDataContainerReader = new DataContainerReader(internalStream, false);

            return this._internalDataContainerReader;
        }

        /// <summary>
        /// Ecris la valeur de la colonne.
        /// </summary>
        /// <param name="writer">Stream d’écriture</param>
        internal void WriteValue(BinaryWriter writer)
        {
            // The container is built first in a self-deleting temporary file because its length
            // must be written before its bytes.
            using (FileStream tempFileStream = new FileStream(FileUtils.GetUniqueFileName(Path.GetTempPath(), Guid.NewGuid()), FileMode.Create, FileAccess.ReadWrite, FileShare.Delete, 8192, FileOptions.DeleteOnClose))
            {
                DataContainer.CreateFrom(this.TypedValue, tempFileStream);
                // After CreateFrom the position equals the number of bytes written, which becomes
                // the length prefix.
                writer.Write(tempFileStream.Position);

                // reset position.
                tempFileStream.Position = 0;

                byte[] buffer = new byte[4 * 1024];
                int read = 0;
                // Copies in 4 KiB chunks so large nested sets never sit fully in memory.
                while ((read = tempFileStream.Read(buffer, 0, 4 * 1024)) > 0)
                {
                    writer.Write(buffer, 0, read);
                }
            }
        }

        /// <summary>
        /// Lis la colonne du flux.
        /// </summary>
        /// <param name="reader">Stream de lecture.</param>
        internal override void Read(BinaryReader reader)
        {
            // Reads the presence flag first; when false the previous value is left as it is.
            if (CheckAndReadBoolean(reader))
            {
                this.TypedValue = this.ReadValue(reader);
            }
        }

        /// <summary>
        /// Ecris la colonne dans le flux.
        /// </summary>
        /// <param name="writer">Stream d’écriture.</param>
        internal override void Write(BinaryWriter writer)
        {
            // The presence flag precedes the length-prefixed container.
            writer.Write(this.TypedValue != null);

            if (this.TypedValue != null)
            {
                this.WriteValue(writer);
            }
        }

        internal override void SetValue(object value)
        {
            // Values that are not IDataReader become null, meaning the column is empty.
            this.TypedValue = value as IDataReader;
        }

        /// <summary>
        /// Permet d’obtenir la valeur de la colonne en tant que IDataReader.
        /// </summary>
        public override IDataReader GetData()
        {
            return this.TypedValue;
        }

        /// <summary>
        /// Tests if the value content is DBNull
        /// </summary>
        /// <returns>True if the content of the column is DBNull. False otherwise.</returns>
        internal override bool IsNull()
        {
            return this.TypedValue == null;
        }

        /// <summary>
        /// Dispose the used ressources.
        /// </summary>
        public void Dispose()
        {
            // Only the internally built reader is released; an assigned reader stays owned by the
            // caller.
            if (_internalDataContainerReader != null)
            {
                _internalDataContainerReader.Dispose();
            }
        }
    }
}
