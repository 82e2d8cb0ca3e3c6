namespace Lanlavik.Data
{
    /// <summary>
    /// An editable adapter of an entity of type <typeparamref name="TEntity"/>.
    /// </summary>
    public interface IEditableAdapter<TEntity> : IEditableAdapter
    {
        /// <summary>The adapted entity.</summary>
        new TEntity Entity { get; }

        /// <summary>The entity as changed by the edit under way.</summary>
        TEntity UpdatingEntity { get; }
    }
}
