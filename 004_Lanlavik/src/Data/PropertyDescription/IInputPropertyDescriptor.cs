namespace Lanlavik.Data.PropertyDescription
{
    /// <summary>
    /// A property described on a view, whatever the type of its value.
    /// </summary>
    public interface IInputPropertyDescriptor
    {
        /// <summary>
        /// Gets the name of the property.
        /// </summary>
        string Name { get; }
    }
}
