using Lanlavik.Data;

namespace Lanlavik.Windows.Data.Internal
{
    /// <summary>
    /// A view over an entity of type <typeparamref name="TEntity"/>.
    /// </summary>
    public interface IViewBase<TEntity> : IViewBase, IEditableAdapter<TEntity>
    {
    }
}
