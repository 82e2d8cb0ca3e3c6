using System;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;

namespace Lanlavik.Data.Internal
{
    /// <summary>
    /// Colonne de type booléen.
    /// </summary>
    internal class BooleanColumn : NullableColumn<bool>
    {
        /// <summary>
        /// Permet d’obtenir la valeur de colonne en tant que booléen.
        /// </summary>
        public override bool GetBoolean()
        {
            return this.TypedValue.Value;
        }

        /// <summary>
        /// Lis la valeur de la colonne.
        /// </summary>
        /// <param name="reader">Stream de lecture</param>
        /// <returns>Valeur lue</returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected internal override bool ReadValue(BinaryReader reader)
        {
            return reader.ReadBoolean();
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
            this.TypedValue = Convert.ToBoolean(value, CultureInfo.InvariantCulture);
        }

        public override void Write(bool data)
        {
            this.TypedValue = data;
        }
    }
}
