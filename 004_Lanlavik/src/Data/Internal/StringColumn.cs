using System;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;

namespace Lanlavik.Data.Internal
{
    /// <summary>
    /// Colonne de type String
    /// </summary>
    internal class StringColumn : ReferenceColumn<string>
    {
        /// <summary>
        /// Permet d’obtenir la valeur de la colonne en tant que String.
        /// </summary>
        public override string GetString()
        {
            // Returns null, not DBNull, when the column is empty.
            return this.TypedValue;
        }

        public override void Write(string data)
        {
            this.TypedValue = data;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal override void SetValue(object value)
        {
            // With the invariant culture, 1.5 is stored as "1.5" regardless of the thread culture.
            this.TypedValue = Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Ecris la valeur de la colonne.
        /// </summary>
        /// <param name="writer">Stream d’écriture</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected override void WriteValue(BinaryWriter writer)
        {
            // BinaryWriter prefixes the string with its 7-bit encoded length, and ReadString
            // relies on that.
            writer.Write(this.TypedValue);
        }

        /// <summary>
        /// Lis la valeur de la colonne.
        /// </summary>
        /// <param name="reader">Stream de lecture</param>
        /// <returns>Valeur lue</returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected override string ReadValue(BinaryReader reader)
        {
            // Called only when the presence flag was true, so a null string is never read here.
            return reader.ReadString();
        }
    }
}
