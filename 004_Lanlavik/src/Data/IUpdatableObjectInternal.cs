namespace Lanlavik.Data
{
    /// <summary>
    /// Changes of the pending update of an updatable object, for the framework.
    /// </summary>
    internal interface IUpdatableObjectInternal : IUpdatableObject
    {
        /// <summary>Marks the object as being added.</summary>
        void TransformToAddingObject();

        /// <summary>Marks the object as deleted.</summary>
        void TransformToDeletedObject();
    }
}
