using System;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;

namespace Lanlavik.Data.Internal
{
    /// <summary>
    /// Colonne de type simple precision (ou float)
    /// </summary>
    internal class SingleColumn : NullableColumn<float> 
    {
        /// <summary>
        /// Permet d’obtenir la valeur de colonne en tant que float.
        /// </summary>
        public override float GetSingle()
        {
            // Throws InvalidOperationException on an empty column, because the nullable is read
            // without a check.
            return this.TypedValue.Value;
        }

        /// <summary>
        /// Lis la valeur de la colonne.
        /// </summary>
        /// <param name="reader">Stream de lecture</param>
        /// <returns>Valeur lue</returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected internal override float ReadValue(BinaryReader reader)
        {
            // Four bytes per value, matching WriteValue exactly.
            return reader.ReadSingle();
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
            // Converting a wider number to float may lose precision, for example 16777217 stored
            // as 16777216, because float keeps only a 24-bit mantissa.
            this.TypedValue = Convert.ToSingle(value, CultureInfo.InvariantCulture);
        }

        public override void Write(float data)
        {
            // Typed setter without conversion.
            this.TypedValue = data;
        }
    }
}
