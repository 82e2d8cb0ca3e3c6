using System.IO;
using System.Runtime.CompilerServices;

namespace Lanlavik.Data.Internal
{
    /// <summary>
    /// Colonne de type reference
    /// </summary>
    /// <typeparam name="ColumnType">Type des données</typeparam>
    internal abstract class ReferenceColumn<ColumnType> : TypedColumn<ColumnType> where ColumnType : class
    {
        /// <summary>
        /// Remet à zero la valeur de colonne.
        /// </summary>
        public override void Clear()
        {
            // For a reference type the default is null, which IsNull and Value then report as
            // DBNull.
            this.TypedValue = default(ColumnType);
        }

        /// <summary>
        /// Permet obtenir la valeur actuelle de la colonne en tant qu’objet.
        /// </summary>
        public override object Value
        {
            get
            {
                // Null maps to DBNull so callers see ADO.NET null semantics.
                if (this.TypedValue == null)
                {
                    return System.DBNull.Value;
                }

                return this.TypedValue;
            }
            set
            {
                // Both null and DBNull clear the column without going through the subclass
                // conversion.
                if (value == null || value is System.DBNull)
                {
                    this.TypedValue = default(ColumnType);
                    return;
                }

                // Every other value goes to the type-specific conversion, which may throw.
                this.SetValue(value);
            }
        }

        /// <summary>
        /// Lis la colonne du flux.
        /// </summary>
        /// <param name="reader">Stream de lecture.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal override void Read(BinaryReader reader)
        {
            // A leading boolean flags presence; when false the value is skipped and the column
            // keeps whatever it held, so callers clear it first.
            if (CheckAndReadBoolean(reader))
            {
                this.TypedValue = this.ReadValue(reader);
            }
        }

        /// <summary>
        /// Ecris la colonne dans le flux.
        /// </summary>
        /// <param name="writer">Stream d’écriture.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal override void Write(BinaryWriter writer)
        {
            // The presence flag is written before the payload; Read relies on this order.
            writer.Write(this.TypedValue != null);

            if (this.TypedValue != null)
            {
                this.WriteValue(writer);
            }
        }

        /// <summary>
        /// Lis la valeur de la colonne.
        /// </summary>
        /// <param name="reader">Stream de lecture</param>
        /// <returns>Valeur lue</returns>
        protected abstract ColumnType ReadValue(BinaryReader reader);

        /// <summary>
        /// Ecris la valeur de la colonne.
        /// </summary>
        /// <param name="writer">Stream d’écriture</param>
        protected abstract void WriteValue(BinaryWriter writer);

        /// <summary>
        /// Tests if the value content is DBNull
        /// </summary>
        /// <returns>True if the content of the column is DBNull. False otherwise.</returns>
        internal override bool IsNull()
        {
            // A null reference is the only empty state for these columns.
            return this.TypedValue == null;
        }
    }
}
