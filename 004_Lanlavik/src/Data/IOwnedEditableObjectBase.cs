namespace Lanlavik.Data
{
    /// <summary>
    /// An owned bindable object edited in a transaction.
    /// </summary>
    public interface IOwnedEditableObjectBase : IOwnedBindableObjectBase, IEditableObject
    {
    }
}
