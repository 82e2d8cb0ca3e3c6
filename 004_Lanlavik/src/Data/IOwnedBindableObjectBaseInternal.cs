namespace Lanlavik.Data
{
    /// <summary>
    /// Owner handling of an owned bindable object, for the framework.
    /// </summary>
    internal interface IOwnedBindableObjectBaseInternal : IOwnedBindableObjectBase
    {
        /// <summary>Detaches the object from its owner.</summary>
        void ResetOwner();
    }
}
