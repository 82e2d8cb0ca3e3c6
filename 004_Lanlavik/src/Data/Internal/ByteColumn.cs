using System;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;

namespace Lanlavik.Data.Internal
{
    /// <summary>
    /// Colonne de type Byte
    /// </summary>
    internal class ByteColumn : NullableColumn<byte> 
    {
        public override void Write(byte data)
        {
            // Typed setter; no range check is needed since the byte type already bounds the value.
            this.TypedValue = data;
        }

        /// <summary>
        /// Permet d’obtenir la valeur de colonne en tant que byte.
        /// </summary>
        public override byte GetByte()
        {
            // Throws InvalidOperationException on an empty column.
            return this.TypedValue.Value;
        }

        /// <summary>
        /// Lis la valeur de la colonne.
        /// </summary>
        /// <param name="reader">Stream de lecture</param>
        /// <returns>Valeur lue</returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected internal override byte ReadValue(BinaryReader reader)
        {
            // Single byte, matching WriteValue.
            return reader.ReadByte();
        }

        /// <summary>
        /// Ecris la valeur de la colonne.
        /// </summary>
        /// <param name="writer">Stream d’écriture</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected internal override void WriteValue(BinaryWriter writer)
        {
            writer.Write(this.TypedValue.Value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal override void SetValue(object value)
        {
            // Values outside 0 to 255, such as 256 or -1, throw OverflowException instead of
            // wrapping.
            this.TypedValue = Convert.ToByte(value, CultureInfo.InvariantCulture);
        }
    }
}
