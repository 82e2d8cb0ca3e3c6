namespace Lanlavik.Data
{
    /// <summary>
    /// Framework side of an <see cref="IOwnedEditableObjectBase"/>.
    /// </summary>
    internal interface IOwnedEditableObjectBaseInternal : IOwnedEditableObjectBase, IOwnedBindableObjectBaseInternal
    {
    }
}
