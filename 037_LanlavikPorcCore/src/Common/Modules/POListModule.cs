/*
 * List-module base classes that fill their entity list when the manager's load command executes.
 * The entities come from the virtual Load. A failed result is discarded by CheckBusinessResult,
 * and a null value becomes an empty list. The entities are loaded into CurrentEntities, and
 * AfterLoad then moves to the first item. The two-parameter form fixes the manager type to
 * UIListModuleManager. Both forms create a OneViewManager on first use and enable saving after
 * initialisation.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Porc.Core.Common.Views;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;

namespace Lanlavik.Porc.Core.Common.Modules
{
    [SuppressMessage("Microsoft.Design", "CA1005:AvoidExcessiveParametersOnGenericTypes", Justification = "Ancêtre module")]
    public class POListModule<TEntity, TEntityView> : POListModule<TEntity, TEntityView, UIListModuleManager>, IModuleView
        where TEntity : class
        where TEntityView : ViewBase<TEntity>
    {
        public POListModule() : base(new UIModuleOption[0])
        {
        }

        public POListModule(params UIModuleOption[] moduleOptions)
            : base(moduleOptions)
        {
        }
    }

    public class POListModule<TEntity, TEntityView, TModuleManager> : UIListModule<TEntity, TEntityView, TModuleManager>, IModuleView
        where TEntity : class
        where TEntityView : ViewBase<TEntity>
        where TModuleManager : UIListModuleManager, new()
    {
        public POListModule() : this(new UIModuleOption[0])
        {
        }

        public POListModule(params UIModuleOption[] moduleOptions)
            : base(moduleOptions)
        {
            // The load handler is attached in the constructor, so the load command works as soon
            // as the module exists.
            this.Manager.LoadExecuted += Manager_LoadExecuted;
        }

        public override void OnInitialized()
        {
            base.OnInitialized();

            this.ViewManager.AllowSave = true;
        }

        private void Manager_LoadExecuted(object sender, ExecutedEventArgs e)
        {
            BusinessResult<IList<TEntity>> businessResult = Load();
            // If the result is rejected, the current entities are left untouched and AfterLoad is
            // not called.
            if (CheckBusinessResult(businessResult))
            {
                // A successful result with no value is replaced by an empty list, so LoadFrom
                // always receives a collection.
                if (businessResult.Value == null)
                {
                    businessResult.Value = new List<TEntity>();
                }
                CurrentEntities.LoadFrom(businessResult.Value);
                AfterLoad();
            }
        }

        protected virtual void AfterLoad()
        {
            // With no entities nothing is selected. Otherwise the first item becomes current.
            if (CurrentEntities.Count > 0)
            {
                CurrentItems.MoveCurrentToFirst();
            }
        }

        /// <summary>
        /// The default result has no value, so a subclass that does not override this ends up with
        /// an empty list.
        /// </summary>
        protected virtual BusinessResult<IList<TEntity>> Load()
        {
            return new BusinessResult<IList<TEntity>>();
        }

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

        /// <summary>
        /// Unlike the item module's field, this one is private, so subclasses can only replace the
        /// manager by overriding ViewManager.
        /// </summary>
        private IViewManager _viewManager;
    }
}
