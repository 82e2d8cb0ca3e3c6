namespace Lanlavik.Data
{
    /// <summary>
    /// An object holding a view that takes default values: told when the view it holds is replaced.
    /// </summary>
    internal interface IContainerDefaultValuesObject
    {
        /// <summary>
        /// The held view is now <paramref name="view"/>.
        /// </summary>
        void ViewChanged(OwnedEditableObjectBase view);
    }
}
