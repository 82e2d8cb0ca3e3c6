/*
 * Builds one length-prefixed block of a licence stream in memory and appends it to its parent when
 * disposed. The constructor writes an 8-byte header (the block kind as an Int32, then a
 * placeholder length), and each Write overload adds a value as a 4-byte kind tag followed by its
 * payload. A nested block takes this block's Writer as its parent, so its bytes land inside this
 * buffer; it must therefore be disposed before this block is. On disposal the placeholder becomes
 * the payload size and the whole buffer is copied to the parent's stream.
 */
using System;
using System.IO;

namespace Lanlavik.Progiciel.Data.Licence.IO.BinaryBlock
{
    internal class BinaryBlock : DisposableBase, IWriter
    {

        /// <summary>
        /// Parent writer captured at construction; the finished block is written through its
        /// BaseStream at whatever position that stream has at disposal.
        /// </summary>
        protected BinaryWriter _parentWriter;

        /// <summary>
        /// Holds this block alone, header included, so offsets are relative to the block start and
        /// offset 4 is the length slot.
        /// </summary>
        protected Stream _internalStream;

        protected BinaryWriter _internalWriter;

        internal BinaryBlock(IWriter parent, BinaryBlockKind dataKind)
        {
            _internalStream = new MemoryStream();
            _internalWriter = new BinaryWriter(_internalStream);

            _parentWriter = parent.Writer;

            // Header: the kind at offset 0, then int.MaxValue at offset 4 as the placeholder that
            // disposal replaces.
            _internalWriter.Write((int)dataKind);
            Console.WriteLine((int)dataKind);
            //Longueur du bloc
            _internalWriter.Write(int.MaxValue);
        }


        /// <summary>
        /// Also checks the parent stream: the Int32 at referencePosition + 4 must be int.MaxValue,
        /// which is then overwritten with the parent's current position, or already equal to that
        /// position; any other value throws. The parent stream must be readable and seekable, and
        /// its position is restored afterwards.
        /// </summary>
        internal BinaryBlock(IWriter parent, BinaryBlockKind dataKind, long referencePosition) 
            : this(parent, dataKind)
        {
            int finalPosition = (int)parent.Writer.BaseStream.Position;
            parent.Writer.BaseStream.Position = referencePosition + 4;

            byte[] byteSize = new byte[4];
            parent.Writer.BaseStream.Read(byteSize, 0, 4);

            int size = BitConverter.ToInt32(byteSize, 0);

            if (size != finalPosition)
            {
                if (size != int.MaxValue)
                    throw new Exception("Problème d'écriture de la licence");

                parent.Writer.BaseStream.Position = referencePosition + 4;
                parent.Writer.Write(finalPosition);
            }
            parent.Writer.BaseStream.Position = finalPosition;
        }


        /// <summary>
        /// For an Int32 the tag plus the payload take 8 bytes.
        /// </summary>
        internal virtual void Write(int value)
        {
            _internalWriter.Write((int)BinaryBlockKind.Int32);
            _internalWriter.Write(value);
        }

        /// <summary>
        /// BinaryWriter prefixes the string with its UTF-8 byte count as a 7-bit encoded length.
        /// </summary>
        internal virtual void Write(string value)
        {
            _internalWriter.Write((int)BinaryBlockKind.String);
            _internalWriter.Write(value);

        }

        /// <summary>
        /// The payload is an Int32 length followed by the bytes; null is stored as length 0, the
        /// same bytes as an empty array.
        /// </summary>
        internal virtual void Write(byte[] value)
        {
            _internalWriter.Write((int)BinaryBlockKind.ByteArray);

            if(value != null)
            {
                _internalWriter.Write(value.Length);
                _internalWriter.Write(value);
            } else {
                _internalWriter.Write(0);
            }
        }

        internal virtual void Write(bool value)
        {

            _internalWriter.Write((int)BinaryBlockKind.Bool);
            _internalWriter.Write(value);

        }

        /// <summary>
        /// Stored as 8 bytes of Ticks plus the Kind as an Int32.
        /// </summary>
        internal virtual void Write(DateTime value)
        {


            _internalWriter.Write((int)BinaryBlockKind.DateTime);
            _internalWriter.Write(value.Ticks);
            _internalWriter.Write((int)value.Kind);

        }


        /// <summary>
        /// There is no presence flag here: null is written as DateTime.MinValue, so null and
        /// MinValue give identical bytes.
        /// </summary>
        internal virtual void Write(DateTime? value)
        {
            _internalWriter.Write((int)BinaryBlockKind.NullableDateTime);
            DateTime DateTimeValue;
            if(value.HasValue)
            {
                DateTimeValue = value.Value;
            }
            else
            {
                DateTimeValue = DateTime.MinValue;
            }
            _internalWriter.Write(DateTimeValue.Ticks);
            _internalWriter.Write((int)DateTimeValue.Kind);

        }

        internal virtual void Write(double value)
        {
            _internalWriter.Write((int)BinaryBlockKind.Double);
            _internalWriter.Write(value);
        }

        internal virtual void Write(long value)
        {
            _internalWriter.Write((int)BinaryBlockKind.Int64);
            _internalWriter.Write(value);
        }

        internal virtual void Write(decimal value)
        {
            _internalWriter.Write((int)BinaryBlockKind.Decimal);
            _internalWriter.Write(value);
        }

        /// <summary>
        /// The remaining nullable overloads write a bool presence flag and then always a value slot
        /// (the default when null), so each entry has a fixed size; for example, a null int? takes
        /// 4 + 1 + 4 = 9 bytes.
        /// </summary>
        internal virtual void Write(bool? value)
        {
            _internalWriter.Write((int)BinaryBlockKind.NullableBool);
            _internalWriter.Write(value.HasValue);
            if (value.HasValue)
                _internalWriter.Write(value.Value);
            else
                _internalWriter.Write(false);

        }

        internal virtual void Write(int? value)
        {
            _internalWriter.Write((int)BinaryBlockKind.NullableInt32);
            _internalWriter.Write(value.HasValue);
            if (value.HasValue)
                _internalWriter.Write(value.Value);
            else
                _internalWriter.Write(0);
        }

        internal virtual void Write(double? value)
        {
            _internalWriter.Write((int)BinaryBlockKind.NullableDouble);
            _internalWriter.Write(value.HasValue);
            if (value.HasValue)
                _internalWriter.Write(value.Value);
            else
                _internalWriter.Write((double)0);
        }

        internal virtual void Write(long? value)
        {
            _internalWriter.Write((int)BinaryBlockKind.NullableInt64);
            _internalWriter.Write(value.HasValue);
            if (value.HasValue)
                _internalWriter.Write(value.Value);
            else
                _internalWriter.Write((long)0);
        }

        internal virtual void Write(decimal? value)
        {
            _internalWriter.Write((int)BinaryBlockKind.NullableDecimal);
            _internalWriter.Write(value.HasValue);
            if (value.HasValue)
                _internalWriter.Write(value.Value);
            else
                _internalWriter.Write(default(decimal));
        }

        internal virtual void Write()
        {
            _internalWriter.Write((int)BinaryBlockKind.Unknown);
        }

        /// <summary>
        /// Length - 8 leaves out the header; for example, one Int32 value gives a 16-byte buffer
        /// and a stored length of 8.
        /// </summary>
        protected override void DisposeManagedResources()
        {
            if (_internalStream.Length >= 1)
            {
                _internalWriter.BaseStream.Position = 4;
                _internalWriter.Write((int)(_internalStream.Length - 4 - 4));

                byte[] buffer = new byte[_internalStream.Length];
                _internalStream.Position = 0;
                _internalStream.Read(buffer, 0, (int)_internalStream.Length);
                _parentWriter.BaseStream.Write(buffer, 0, (int)_internalStream.Length);
                _parentWriter.Flush();
            }
        }

        #region IWriter Members
        public BinaryWriter Writer
        {
            get
            {
                return _internalWriter;
            }
        }
        #endregion
    }
}
