namespace Lanlavik.Data
{
    /// <summary>
    /// Framework side of an <see cref="IEditableAdapter"/>.
    /// </summary>
    internal interface IEditableAdapterInternal : IEditableAdapter, IEditableAdapterBaseInternal
    {
    }
}
