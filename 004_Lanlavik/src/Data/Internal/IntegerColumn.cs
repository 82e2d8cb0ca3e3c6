using System;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;

namespace Lanlavik.Data.Internal
{
    /// <summary>
    /// Colonne de type entier 32 bits.
    /// </summary>
    internal class IntegerColumn : NullableColumn<int>
    {
        /// <summary>
        /// Permet d’obtenir la valeur de colonne en tant que valeur 32 bits.
        /// </summary>
        public override int GetInt32()
        {
            return this.TypedValue.Value;
        }

        /// <summary>
        /// Lis la valeur de la colonne.
        /// </summary>
        /// <param name="reader">Stream de lecture</param>
        /// <returns>Valeur lue</returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected internal override int ReadValue(BinaryReader reader)
        {
            return reader.ReadInt32();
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
            this.TypedValue = Convert.ToInt32(value, CultureInfo.InvariantCulture);
        }

        public override void Write(int data)
        {
            this.TypedValue = data;
        }
    }
}
