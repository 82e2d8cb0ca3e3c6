using System;
using System.IO;
using System.Runtime.CompilerServices;

namespace Lanlavik.Data.Internal
{
    /// <summary>
    /// Colonne de type TimeSpan
    /// </summary>
    internal class TimeSpanColumn : NullableColumn<TimeSpan>
    {
        /// <summary>
        /// Permet d’obtenir la valeur de la colonne en tant que TimeSpan.
        /// </summary>
        public override TimeSpan GetTimeSpan()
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
        protected internal override TimeSpan ReadValue(BinaryReader reader)
        {
            // Unlike the sibling columns, this one checks its argument explicitly.
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            // Reads the tick count as written by WriteValue; 1 second equals 10,000,000 ticks.
            return new TimeSpan(reader.ReadInt64());
        }

        /// <summary>
        /// Ecris la valeur de la colonne.
        /// </summary>
        /// <param name="writer">Stream d’écriture</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected internal override void WriteValue(BinaryWriter writer)
        {
            if (writer == null)
            {
                throw new ArgumentNullException("writer");
            }

            // Persists ticks as an 8-byte integer.
            writer.Write(this.TypedValue.Value.Ticks);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal override void SetValue(object value)
        {
            // Only boxed TimeSpan is accepted; strings or numeric tick counts are not converted
            // and raise InvalidCastException.
            if (value is TimeSpan)
            {
                TimeSpan valueTimeSpan = (TimeSpan)value;
                this.TypedValue = new TimeSpan(valueTimeSpan.Ticks);
            }
            else
            {
                throw new InvalidCastException();
            }
        }

        public override void Write(TimeSpan data)
        {
            // Typed setter without conversion.
            this.TypedValue = data;
        }
    }
}
