using System;
using System.IO;

namespace Lanlavik.Data.Internal
{
    /// <summary>
    /// Colonne stockanr un généric object
    /// </summary>
    internal class ObjectColumn : ReferenceColumn<object>
    {
        /// <summary>
        /// Lis la valeur de la colonne.
        /// </summary>
        /// <param name="reader">Stream de lecture</param>
        /// <returns>Valeur lue</returns>
        protected override object ReadValue(BinaryReader reader)
        {
            // Arbitrary objects have no binary form, so a record that contains a non-null
            // ObjectColumn cannot be serialized.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Ecris la valeur de la colonne.
        /// </summary>
        /// <param name="writer">Stream d’écriture</param>
        protected override void WriteValue(BinaryWriter writer)
        {
            throw new NotSupportedException();
        }

        internal override void SetValue(object value)
        {
            // Stores the reference as given, with no conversion or copy.
            this.TypedValue = value;
        }
    }
}
