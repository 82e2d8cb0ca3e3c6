namespace Lanlavik.Data
{
    /// <summary>
    /// An entity holding one primitive value, whatever its type.
    /// </summary>
    internal interface IPrimitiveEntityInternal
    {
        /// <summary>
        /// The value.
        /// </summary>
        object Value { get; }
    }
}
