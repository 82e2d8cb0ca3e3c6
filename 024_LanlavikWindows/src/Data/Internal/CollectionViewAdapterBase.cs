using Lanlavik.Data;

namespace Lanlavik.Windows.Data.Internal
{
    /// <summary>
    /// Base of the collection views presenting an editable object (their owner): before a new item is added or an
    /// item removed, the owner's state is kept, to be put back if its edit is cancelled.
    /// </summary>
    internal abstract class CollectionViewAdapterBase
    {
        protected CollectionViewAdapterBase(EditableAdapterBase owner)
        {
            Owner = owner;
        }

        /// <summary>
        /// The object presented.
        /// </summary>
        protected EditableAdapterBase Owner { get; private set; }

        /// <summary>
        /// Called before a new item is added: keeps the owner's state.
        /// </summary>
        protected virtual void BeforeAddNew()
        {
            Owner.CreateBackup();
        }

        /// <summary>
        /// Called before an item is removed: keeps the owner's state.
        /// </summary>
        protected virtual void BeforeRemove()
        {
            Owner.CreateBackup();
        }
    }
}
