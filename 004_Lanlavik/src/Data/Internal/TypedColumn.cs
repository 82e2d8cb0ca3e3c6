using System;

namespace Lanlavik.Data.Internal
{
    /// <summary>
    /// Colonne dont la valeur est typée.
    /// </summary>
    /// <typeparam name="TValue">Type des données</typeparam>
    internal abstract class TypedColumn<TValue> : Column
    {
        protected TValue TypedValue { get; set; }

        public override Type InternalType
        {
            get { return typeof(TValue); }
        }

        /// <summary>
        /// Typed setter, without conversion.
        /// </summary>
        public virtual void Write(TValue data)
        {
            this.TypedValue = data;
        }
    }
}
