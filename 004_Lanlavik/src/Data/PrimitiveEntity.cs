namespace Lanlavik.Data
{
    /// <summary>
    /// Entity holding one primitive value (an item of a list of primitives), so the value can be edited through a view.
    /// </summary>
    public class PrimitiveEntity<TPrimitive> : IPrimitiveEntityInternal
    {
        /// <summary>
        /// An entity holding the default value.
        /// </summary>
        public PrimitiveEntity()
        {
        }

        /// <summary>
        /// An entity holding <paramref name="value"/>.
        /// </summary>
        public PrimitiveEntity(TPrimitive value)
        {
            Value = value;
        }

        /// <summary>
        /// The value.
        /// </summary>
        public TPrimitive Value { get; set; }

        object IPrimitiveEntityInternal.Value
        {
            get { return Value; }
        }

        /// <summary>
        /// The value as text.
        /// </summary>
        public override string ToString()
        {
            return Value == null ? string.Empty : Value.ToString();
        }
    }
}
