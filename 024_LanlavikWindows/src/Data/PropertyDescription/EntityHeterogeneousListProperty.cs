using System.Diagnostics.CodeAnalysis;
using Lanlavik.Windows.Data.Internal;

namespace Lanlavik.Windows.Data.PropertyDescription
{
    /// <summary>
    /// Propriété liste d'entités hétérogènes
    /// </summary>
    /// <typeparam name="TEntity"></typeparam>
    /// <typeparam name="TEntityView"></typeparam>
    [SuppressMessage("Microsoft.Design", "CA1005:AvoidExcessiveParametersOnGenericTypes")]
    public class EntityHeterogeneousListProperty<TEntity, TEntityView, TPropertyListEntity, TPropertyListEntityView>
          : EntityListPropertyBase<TEntity, TEntityView, TPropertyListEntity, TPropertyListEntityView, IListView>
        where TEntity : class
        where TEntityView : ViewBase<TEntity>
        where TPropertyListEntity : class
        where TPropertyListEntityView : IViewBase<TPropertyListEntity>
    {
        /// <summary>
        /// Binds child views through IListView, so the items in the list need not share one view
        /// type.
        /// </summary>
        public EntityHeterogeneousListProperty(string name)
            : base(name)
        {
        }

        /// <summary>
        /// A heterogeneous list whose item views <paramref name="itemViewConverter"/> checks and gives as
        /// <typeparamref name="TPropertyListEntityView"/> (it throws for a view of a type the list does not take).
        /// </summary>
        public EntityHeterogeneousListProperty(string name, System.Func<object, TPropertyListEntityView> itemViewConverter)
            : base(name)
        {
            ItemViewConverter = itemViewConverter;
        }

        /// <summary>
        /// Gives an item view as <typeparamref name="TPropertyListEntityView"/> (null: the list was given none).
        /// </summary>
        public System.Func<object, TPropertyListEntityView> ItemViewConverter { get; private set; }
    }
}
