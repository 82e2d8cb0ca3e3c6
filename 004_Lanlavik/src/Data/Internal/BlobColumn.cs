/*
 * Holds a byte[] column value. It serializes that value as an Int32 length followed by the raw
 * bytes. GetBytes serves chunked reads in the IDataRecord style: a null buffer asks for the total
 * length, and otherwise a bounded slice is copied. A null value is left to the base class, which
 * writes only a false flag for it.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Runtime.CompilerServices;

namespace Lanlavik.Data.Internal
{
    /// <summary>
    /// Colonne de type blob
    /// </summary>
    internal class BlobColumn : ReferenceColumn<byte[]>
    {
        /// <summary>
        /// Permet d’obtenir la valeur de la colonne en tant que Byte[].
        /// </summary>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1062:Validate arguments of public methods",
            MessageId = "1")]
        public override long GetBytes(long fieldOffset, byte[] buffer, int bufferoffset, int length)
        {
            if (buffer == null)
            {
                // Callers use this null-buffer call to learn the full size before allocating a
                // buffer.
                return this.TypedValue.Length;
            }

            // Example: a 10-byte value, fieldOffset 4, length 8, a 5-byte buffer and bufferoffset
            // 2 give min(6, 8) = 6, then min(6, 3) = 3, so 3 bytes are copied. An offset past the
            // end makes len negative, and it is clamped to 0.
            int len = Math.Min(this.TypedValue.Length - (int)fieldOffset, length);
            len = Math.Min(len, buffer.Length - bufferoffset);
            len = len >= 0 ? len : 0;
            Array.Copy(this.TypedValue, fieldOffset, buffer, bufferoffset, len);
            return len;
        }

        public override void Write(byte[] data)
        {
            this.TypedValue = data;
        }
        /// <summary>
        /// Lis la valeur de la colonne.
        /// </summary>
        /// <param name="reader">Stream de lecture</param>
        /// <returns>Valeur lue</returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [SuppressMessage(
            "Microsoft.Design",
            "CA1062:Validate arguments of public methods",
            MessageId = "0")]
        protected override byte[] ReadValue(BinaryReader reader)
        {
            // Reads the same Int32 length prefix that WriteValue emits before the bytes.
            int length = reader.ReadInt32();
            return reader.ReadBytes(length);
        }

        /// <summary>
        /// Ecris la valeur de la colonne.
        /// </summary>
        /// <param name="writer">Stream d’écriture</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [SuppressMessage(
            "Microsoft.Design",
            "CA1062:Validate arguments of public methods",
            MessageId = "0")]
        protected override void WriteValue(BinaryWriter writer)
        {
            writer.Write(this.TypedValue.Length);
            writer.Write(this.TypedValue);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal override void SetValue(object value)
        {
            // Anything that is not a byte[] becomes null, so the column then reads as DBNull.
            this.TypedValue = value as byte[];
        }
    }
}
