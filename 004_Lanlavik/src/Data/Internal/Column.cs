using System;
using System.Data;
using System.Globalization;
using System.IO;

namespace Lanlavik.Data.Internal
{
    /// <summary>
    /// Colonne d'un enregistrement à colonnes dynamiques : valeur courante, lecture et écriture
    /// binaires.
    /// </summary>
    public abstract class Column
    {
        /// <summary>
        /// Marker written before each row.
        /// </summary>
        private const byte StartBoundary = 0x5B;

        /// <summary>
        /// Marker written after each row.
        /// </summary>
        private const byte EndBoundary = 0x5D;

        public string Name { get; internal set; }

        public ColumnType ColumnType { get; internal set; }

        public string ColumnTypeName { get; internal set; }

        /// <summary>
        /// Type of the values of the column (the underlying type for nullable columns).
        /// </summary>
        public abstract Type InternalType { get; }

        /// <summary>
        /// Current value as an object, DBNull when the column is empty.
        /// </summary>
        public abstract object Value { get; set; }

        /// <summary>
        /// Empties the column.
        /// </summary>
        public abstract void Clear();

        internal abstract void Read(BinaryReader reader);

        internal abstract void Write(BinaryWriter writer);

        internal abstract void SetValue(object value);

        internal abstract bool IsNull();

        public virtual bool GetBoolean() { throw this.InvalidCast(typeof(bool)); }

        public virtual byte GetByte() { throw this.InvalidCast(typeof(byte)); }

        public virtual long GetBytes(long fieldOffset, byte[] buffer, int bufferoffset, int length) { throw this.InvalidCast(typeof(byte[])); }

        public virtual DateTime GetDateTime() { throw this.InvalidCast(typeof(DateTime)); }

        public virtual decimal GetDecimal() { throw this.InvalidCast(typeof(decimal)); }

        public virtual double GetDouble() { throw this.InvalidCast(typeof(double)); }

        public virtual Guid GetGuid() { throw this.InvalidCast(typeof(Guid)); }

        public virtual int GetInt32() { throw this.InvalidCast(typeof(int)); }

        public virtual long GetInt64() { throw this.InvalidCast(typeof(long)); }

        public virtual float GetSingle() { throw this.InvalidCast(typeof(float)); }

        public virtual string GetString() { throw this.InvalidCast(typeof(string)); }

        public virtual TimeSpan GetTimeSpan() { throw this.InvalidCast(typeof(TimeSpan)); }

        public virtual IDataReader GetData() { throw this.InvalidCast(typeof(IDataReader)); }

        private InvalidCastException InvalidCast(Type requested)
        {
            return new InvalidCastException(string.Format(CultureInfo.InvariantCulture, "La colonne {0} de type {1} ne peut être lue en tant que {2}.", this.Name, this.ColumnTypeName, requested.Name));
        }

        /// <summary>
        /// Reads the presence flag written before a value; any byte but 0 or 1 means the stream
        /// is out of step.
        /// </summary>
        protected static bool CheckAndReadBoolean(BinaryReader reader)
        {
            byte flag = reader.ReadByte();
            if (flag > 1)
            {
                throw new InvalidDataException("Indicateur de présence de valeur invalide dans le flux.");
            }

            return flag == 1;
        }

        internal static void WriteStartBoundary(BinaryWriter writer)
        {
            writer.Write(StartBoundary);
        }

        internal static void WriteEndBoundary(BinaryWriter writer)
        {
            writer.Write(EndBoundary);
        }

        internal static void CheckStartBoundary(BinaryReader reader)
        {
            if (reader.ReadByte() != StartBoundary)
            {
                throw new InvalidDataException("Début de ligne attendu dans le flux.");
            }
        }

        internal static void CheckEndBoundary(BinaryReader reader)
        {
            if (reader.ReadByte() != EndBoundary)
            {
                throw new InvalidDataException("Fin de ligne attendue dans le flux.");
            }
        }
    }
}
