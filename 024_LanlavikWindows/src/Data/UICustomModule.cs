/*
 * Abstract module bases that fix the option list: the parameterless constructors pass an empty
 * UIModuleOption array, and the single-type-argument form uses UIModuleManager as its manager.
 */
namespace Lanlavik.Windows.Data
{
    public abstract class UICustomModule<TEntity, TModuleManager> : UIModuleBase<TEntity, TModuleManager>
        where TEntity : class
        where TModuleManager : UIModuleManager,new()
    {
        /// <summary>
        /// An empty array, not null, reaches the base constructor.
        /// </summary>
        public UICustomModule()
            : base(new UIModuleOption[0])
        {
        }

        public UICustomModule(params UIModuleOption[] moduleOptions)
            : base(moduleOptions)
        {
        }
    }

    public abstract class UICustomModule<TEntity> : UICustomModule<TEntity,UIModuleManager> where TEntity : class
    {
        public UICustomModule() : base()
        {
        }

        public UICustomModule(params UIModuleOption[] moduleOptions) : base(moduleOptions)
        {
        }
    }
}
