using System;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;

namespace Lanlavik.Data.Internal
{
    /// <summary>
    /// Colonne de type double.
    /// </summary>
    internal class DoubleColumn : NullableColumn<double> 
    {
        /// <summary>
        /// Permet d’obtenir la valeur de colonne en tant que double.
        /// </summary>
        public override double GetDouble()
        {
            // Throws InvalidOperationException when the column holds no value; check IsDBNull
            // first.
            return this.TypedValue.Value;
        }

        /// <summary>
        /// Lis la valeur de la colonne.
        /// </summary>
        /// <param name="reader">Stream de lecture</param>
        /// <returns>Valeur lue</returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected internal override double ReadValue(BinaryReader reader)
        {
            // Reads the 8-byte IEEE value written by WriteValue; NaN and infinities round-trip
            // unchanged.
            return reader.ReadDouble();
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
            // Invariant culture keeps "1.5" parsing as one and a half whatever the thread culture
            // is; values outside double range throw.
            this.TypedValue = Convert.ToDouble(value, CultureInfo.InvariantCulture);
        }

        public override void Write(double data)
        {
            // Typed setter without conversion.
            this.TypedValue = data;
        }
    }
}
