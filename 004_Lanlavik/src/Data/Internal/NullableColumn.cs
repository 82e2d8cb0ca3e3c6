/*
 * Stores a nullable value-type column in which null is a real, distinct state. In memory the value
 * is a TValue?, and it is exposed as an object that becomes DBNull when empty. In binary it is
 * written as a presence flag followed, only when the flag is set, by the value. Derived columns
 * supply only the raw ReadValue and WriteValue for TValue.
 */
using System;
using System.IO;

namespace Lanlavik.Data.Internal
{
    /// <summary>
    /// Colonne d'un type valeur, vide quand la valeur est null.
    /// </summary>
    /// <typeparam name="TValue">Type des données</typeparam>
    internal abstract class NullableColumn<TValue> : TypedColumn<TValue?> where TValue : struct
    {
        public override Type InternalType
        {
            // Reports the underlying type, not TValue?.
            get { return typeof(TValue); }
        }

        public override void Clear()
        {
            this.TypedValue = null;
        }

        public override object Value
        {
            get
            {
                if (!this.TypedValue.HasValue)
                {
                    return System.DBNull.Value;
                }

                return this.TypedValue.Value;
            }
            set
            {
                // Both null and DBNull clear the value; anything else goes to SetValue.
                if (value == null || value is System.DBNull)
                {
                    this.TypedValue = null;
                    return;
                }

                this.SetValue(value);
            }
        }

        public abstract void Write(TValue data);

        internal override void Read(BinaryReader reader)
        {
            // Mirrors Write: the value is read only when the presence flag is true.
            if (CheckAndReadBoolean(reader))
            {
                this.TypedValue = this.ReadValue(reader);
            }
        }

        internal override void Write(BinaryWriter writer)
        {
            // The flag is written first so that Read knows whether a value follows.
            writer.Write(this.TypedValue.HasValue);

            if (this.TypedValue.HasValue)
            {
                this.WriteValue(writer);
            }
        }

        /// <summary>
        /// Lis la valeur de la colonne.
        /// </summary>
        protected internal abstract TValue ReadValue(BinaryReader reader);

        /// <summary>
        /// Ecris la valeur de la colonne.
        /// </summary>
        protected internal abstract void WriteValue(BinaryWriter writer);

        internal override bool IsNull()
        {
            return !this.TypedValue.HasValue;
        }
    }
}
