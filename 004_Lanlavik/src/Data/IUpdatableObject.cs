namespace Lanlavik.Data
{
    /// <summary>
    /// An editable object over an entity that is added, modified or deleted, with the updates still to save.
    /// </summary>
    public interface IUpdatableObject : IEditableObject
    {
        /// <summary>The update still to save.</summary>
        UpdatesPendingState UpdatesPendingState { get; }

        /// <summary>True while the object is being added (its first edit is running).</summary>
        bool IsAdding { get; }

        /// <summary>True once the object has been added and not saved yet.</summary>
        bool IsAdded { get; }

        /// <summary>The entity as updated by the edits.</summary>
        object UpdatedEntity { get; }

        /// <summary>
        /// The entity as it was before the changes (what identifies it where it is stored).
        /// </summary>
        object KeyOfEntity { get; }

        /// <summary>
        /// True once an ended edit changed the entity.
        /// </summary>
        bool IsModified { get; }

        /// <summary>
        /// True once the entity is deleted.
        /// </summary>
        bool IsDeleted { get; }
    }
}
