namespace Lanlavik.Data
{
    /// <summary>
    /// An editable adapter of an entity.
    /// </summary>
    public interface IEditableAdapter : IEditableAdapterBase, IUpdatableObject, IOwnedEditableObjectBase
    {
    }
}
