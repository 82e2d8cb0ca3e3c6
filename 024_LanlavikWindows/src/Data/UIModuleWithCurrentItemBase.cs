/*
 * Base for modules that expose a current item view and moves to the first, last, next and previous
 * item; each move returns a bool whose meaning is left to implementers.
 */
namespace Lanlavik.Windows.Data
{
    public abstract class UIModuleWithCurrentItemBase<TEntity, TEntityView> : UIModuleBase<TEntity, UIModuleManager> where TEntity : class
    {
        public abstract TEntityView CurrentItem { get; }

        public abstract bool MoveCurrentToFirst();
        public abstract bool MoveCurrentToLast();
        public abstract bool MoveCurrentToNext();
        public abstract bool MoveCurrentToPrevious();
    }
}
