using System;
using System.IO;
using System.Runtime.CompilerServices;

namespace Lanlavik.Data.Internal
{
    /// <summary>
    /// Colonne de type Guid
    /// </summary>
    internal class GuidColumn : NullableColumn<Guid>
    {
        /// <summary>
        /// Permet d’obtenir la valeur de la colonne en tant que Guid.
        /// </summary>
        public override Guid GetGuid()
        {
            // Throws InvalidOperationException when the column is empty.
            return this.TypedValue.Value;
        }

        public override void Write(Guid data)
        {
            this.TypedValue = data;
        }

        /// <summary>
        /// Lis la valeur de la colonne.
        /// </summary>
        /// <param name="reader">Stream de lecture</param>
        /// <returns>Valeur lue</returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected internal override Guid ReadValue(BinaryReader reader)
        {
            // A Guid occupies exactly 16 bytes; a truncated stream returns fewer bytes and the
            // Guid constructor throws.
            return new Guid(reader.ReadBytes(16));
        }

        /// <summary>
        /// Ecris la valeur de la colonne.
        /// </summary>
        /// <param name="writer">Stream d’écriture</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected internal override void WriteValue(BinaryWriter writer)
        {
            // ToByteArray yields the 16 bytes that ReadValue expects.
            writer.Write(this.TypedValue.Value.ToByteArray());
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal override void SetValue(object value)
        {
            // Goes through the text form, so a Guid, a string, or any object whose ToString is a
            // valid Guid text is accepted; anything else throws FormatException.
            this.TypedValue = new Guid(value.ToString());
        }
    }
}
