/*
 * Item-module base classes. The two-parameter form fixes the manager type to UIItemModuleManager.
 * The three-parameter form creates a OneViewManager on first use and turns saving on once base
 * initialisation is done.
 */
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Porc.Core.Common.Views;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;

namespace Lanlavik.Porc.Core.Common.Modules
{
    [SuppressMessage("Microsoft.Design",
        "CA1005:AvoidExcessiveParametersOnGenericTypes", Justification = "Ancêtre module")]
    public class POItemModule<TEntity, TEntityView> : POItemModule<TEntity, TEntityView, UIItemModuleManager>, IModuleView
        where TEntity : class
        where TEntityView : ViewBase<TEntity>
    {
        public POItemModule()
        {
        }

        public POItemModule(params UIModuleOption[] moduleOptions)
            : base(moduleOptions)
        {
        }
    }

    [SuppressMessage("Microsoft.Design", "CA1005:AvoidExcessiveParametersOnGenericTypes", Justification = "Ancêtre module")]
    public class POItemModule<TEntity, TEntityView, TModuleManager> : UIItemModule<TEntity, TEntityView, TModuleManager>, IModuleView
        where TEntity : class
        where TEntityView : ViewBase<TEntity>
        where TModuleManager : UIItemModuleManager, new()
    {
        /// <summary>
        /// An empty options array stands in for no options, so the base always receives a non-null
        /// array.
        /// </summary>
        public POItemModule() : this(new UIModuleOption[0])
        {
        }

        public POItemModule(params UIModuleOption[] moduleOptions)
            : base(moduleOptions)
        {
        }

        public override void OnInitialized()
        {
            base.OnInitialized();

            // The view manager is read after base initialisation, so if nothing asked for it
            // earlier it is created here.
            this.ViewManager.AllowSave = true;
        }

        /// <summary>
        /// The manager is created lazily and cached. The field is protected and the property
        /// virtual, so a subclass can preset or replace it.
        /// </summary>
        public virtual IViewManager ViewManager
        {
            get
            {
                if (this._viewManager == null)
                {
                    this._viewManager = new OneViewManager(this);
                }
                return this._viewManager;
            }
        }

        protected IViewManager _viewManager;
    }
}
