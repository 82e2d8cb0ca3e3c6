/*
 * Holds an optional context; reading Context returns it when set, otherwise UIContextBase's shared
 * DefaultContext.
 */
namespace Lanlavik.Windows
{
    internal class UIContextPresenter<TContext> where TContext : UIContextBase<TContext>, new()
    {
        private TContext _context = null;

        internal TContext Context
        {
            get
            {
                return this._context ?? (TContext)UIContextBase<TContext>.DefaultContext;
            }

            set
            {
                this._context = value;
            }
        }
    }
}
