using System;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;

namespace Lanlavik.Data.Internal
{
    /// <summary>
    /// Colonne de type Date.
    /// </summary>
    internal class DateTimeColumn : NullableColumn<DateTime>
    {
        /// <summary>
        /// Permet d’obtenir la valeur de la colonne en tant que DateTime.
        /// </summary>
        public override DateTime GetDateTime()
        {
            // Throws InvalidOperationException when the column is empty.
            return this.TypedValue.Value;
        }

        /// <summary>
        /// Lis la valeur de la colonne.
        /// </summary>
        /// <param name="reader">Stream de lecture</param>
        /// <returns>Valeur lue</returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected internal override DateTime ReadValue(BinaryReader reader)
        {
            // Only ticks travel, so DateTimeKind is lost: a Utc or Local value comes back as
            // Unspecified.
            return new DateTime(reader.ReadInt64());
        }

        /// <summary>
        /// Ecris la valeur de la colonne.
        /// </summary>
        /// <param name="writer">Stream d’écriture</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected internal override void WriteValue(BinaryWriter writer)
        {
            // Writes ticks only, which must mirror the ReadValue layout.
            writer.Write(this.TypedValue.Value.Ticks);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal override void SetValue(object value)
        {
            // Parses strings with the invariant culture, so "01/02/2020" means January 2 on every
            // machine.
            this.TypedValue = Convert.ToDateTime(value, CultureInfo.InvariantCulture);
        }

        public override void Write(DateTime data)
        {
            this.TypedValue = data;
        }
    }
}
