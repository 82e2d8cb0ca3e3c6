/*
 * Item module whose view type is fixed to EntityViewBase<TEntity>; any options passed in go
 * straight to the base constructor.
 */
namespace Lanlavik.Windows.Data
{
    public abstract class UIItemModule<TEntity> : UIItemModule<TEntity, EntityViewBase<TEntity>> where TEntity : class
    {
        public UIItemModule()
        {

        }

        public UIItemModule(params UIModuleOption[] moduleOptions) : base(moduleOptions)
        {
        }
    }
}
