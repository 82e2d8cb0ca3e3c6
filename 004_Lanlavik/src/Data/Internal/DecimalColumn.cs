using System;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;

namespace Lanlavik.Data.Internal
{
    /// <summary>
    /// Colonne de type décimale.
    /// </summary>
    internal class DecimalColumn : NullableColumn<decimal>
    {
        /// <summary>
        /// Permet d’obtenir la valeur de la colonne en tant que Decimal.
        /// </summary>
        public override decimal GetDecimal()
        {
            // Throws InvalidOperationException when the column is empty.
            return this.TypedValue.Value;
        }

        public override void Write(decimal data)
        {
            this.TypedValue = data;
        }

        /// <summary>
        /// Lis la valeur décimale de la colonne.
        /// </summary>
        /// <param name="reader">Stream de lecture</param>
        /// <returns>Valeur lue</returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected internal override decimal ReadValue(BinaryReader reader)
        {
            // A 16-bit count of 32-bit parts precedes the value; the decimal constructor needs
            // exactly 4 of them or it throws.
            Int16 Bits = reader.ReadInt16();
            Int32[] TempArray = new Int32[Bits];
            for (Int16 i = 0; i <= Bits - 1; i += 1)
            {
                TempArray[i] = reader.ReadInt32();
            }

            // The parts are lo, mid, hi and flags, with the flags holding the sign and the scale.
            return new decimal(TempArray);
        }

        /// <summary>
        /// Ecris la valeur décimale de la colonne.
        /// </summary>
        /// <param name="writer">Stream d’écriture</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected internal override void WriteValue(BinaryWriter writer)
        {
            Int32[] TempArray = Decimal.GetBits(this.TypedValue.Value);
            // The count is always 4, so each value takes 2 + 16 = 18 bytes.
            writer.Write((Int16)4);
            writer.Write(TempArray[0]);
            writer.Write(TempArray[1]);
            writer.Write(TempArray[2]);
            writer.Write(TempArray[3]);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal override void SetValue(object value)
        {
            // Uses the invariant culture, like the other columns, so "1.5" parses as one and a
            // half whatever the thread culture.
            this.TypedValue = Convert.ToDecimal(value, CultureInfo.InvariantCulture);
        }
    }
}
