namespace Lanlavik.Data
{
    /// <summary>
    /// Framework side of an <see cref="IEditableAdapterBase"/>.
    /// </summary>
    internal interface IEditableAdapterBaseInternal : IEditableAdapterBase
    {
    }
}
