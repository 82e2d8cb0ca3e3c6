namespace Lanlavik.Data.MetaData
{
    /// <summary>
    /// An object carrying metadata of its own (instead of that of its type).
    /// </summary>
    public interface ITypeMetaDataProvider
    {
        /// <summary>
        /// The object's metadata, or null to use that of its type.
        /// </summary>
        EditableAdapterMetaData MetaData { get; }
    }
}
