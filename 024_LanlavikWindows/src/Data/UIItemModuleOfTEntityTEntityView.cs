using Lanlavik.Windows.Data.Internal;

namespace Lanlavik.Windows.Data
{
    /// <summary>
    /// Module of one item whose manager is the default <see cref="UIItemModuleManager"/>.
    /// </summary>
    public abstract class UIItemModule<TEntity, TEntityView> : UIItemModule<TEntity, TEntityView, UIItemModuleManager>
        where TEntity : class
        where TEntityView : ViewBase<TEntity>
    {
        public UIItemModule()
        {
        }

        public UIItemModule(params UIModuleOption[] moduleOptions)
            : base(moduleOptions)
        {
        }
    }
}
