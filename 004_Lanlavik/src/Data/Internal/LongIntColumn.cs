using System;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;

namespace Lanlavik.Data.Internal
{
    /// <summary>
    /// Colonne de type entier 64 bits.
    /// </summary>
    internal class LongIntColumn : NullableColumn<long>
    {
        /// <summary>
        /// Permet d’obtenir la valeur de colonne en tant que valeur 64 bits.
        /// </summary>
        public override long GetInt64()
        {
            // Reads the nullable value directly, so calling this while the column holds no value
            // throws InvalidOperationException; check IsDBNull first.
            return this.TypedValue.Value;
        }

        /// <summary>
        /// Lis la valeur de la colonne.
        /// </summary>
        /// <param name="reader">Stream de lecture</param>
        /// <returns>Valeur lue</returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected internal override long ReadValue(BinaryReader reader)
        {
            // Reads exactly the 8 bytes that WriteValue emits, so both sides must stay in step for
            // the stream to line up.
            return reader.ReadInt64();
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
            // Converts with the invariant culture, so a string input such as "1,5" or one out of
            // range for Int64 throws rather than being read differently on each machine.
            this.TypedValue = Convert.ToInt64(value, CultureInfo.InvariantCulture);
        }

        public override void Write(long data)
        {
            // Typed setter that bypasses conversion; any long is accepted.
            this.TypedValue = data;
        }
    }
}
