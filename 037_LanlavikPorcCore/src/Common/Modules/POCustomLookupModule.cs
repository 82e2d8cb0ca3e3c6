using System;
using Lanlavik.Windows.Data;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Windows.Input;
using Lanlavik.Porc.Core.Common.Views;
using Lanlavik.Windows;

namespace Lanlavik.Porc.Core.Common.Modules
{
    /// <summary>
    /// Classe de base des modules PO à usage de lookup.
    /// </summary>
    /// <typeparam name="TSelf">Type du module lui même.</typeparam>
    /// <typeparam name="TEntity">Entité de base (POCode par exemple).</typeparam>
    /// <typeparam name="TEntityView">Type de la view associée à l'entité.</typeparam>
    /// <typeparam name="TKey">Type de données des cléfs de l'entité.</typeparam>
    /// <typeparam name="TParams">Paramètres du module.</typeparam>
    /// <typeparam name="TParamsView">Viex associée aux paramètres du module.</typeparam>
    [SuppressMessage("Microsoft.Design", "CA1005:AvoidExcessiveParametersOnGenericTypes", Justification = "Ancêtre module")]
    public abstract class POCustomLookupModule<TSelf, TEntity, TEntityView, TKey, TParams, TParamsView> : UICustomLookupModule<TSelf, TEntity, TEntityView, TKey, TParams, TParamsView>, IModuleView
        where TSelf : POCustomLookupModule<TSelf, TEntity, TEntityView, TKey, TParams, TParamsView>, new()
        where TEntity : class
        where TEntityView : EntityViewBase<TEntity>
        where TParams : class, new()
        where TParamsView : EntityViewBase<TParams>
    {
        /// <summary>
        /// Initialise une nouvelle instance du module.
        /// </summary>
        protected POCustomLookupModule()
        {
        }

        /// <summary>
        /// Hérité de <see cref="UIModule.OnInitialized"/>.
        /// Configure le module.
        /// </summary>
        public override void OnInitialized()
        {
            // AllowSave is set after the base setup, so any value the base initialization gives it
            // is overridden.
            base.OnInitialized();
            // Reading ViewManager here creates the OneViewManager on first access if nothing has
            // done so yet.
            ViewManager.AllowSave = true;
        }

        /// <summary>
        /// Created lazily and kept for the module's lifetime, so every caller gets the same manager
        /// instance.
        /// </summary>
        private IViewManager _viewManager;
        /// <summary>
        /// Obtient le manager du module.
        /// </summary>
        public virtual IViewManager ViewManager
        {
            get
            {
                // A subclass overriding ViewManager bypasses this field, and OnInitialized then
                // sets AllowSave on the overriding manager.
                return _viewManager ?? (_viewManager = new OneViewManager(this));
            }
        }
    }

    /// <summary>
    /// Classe de base des modules PO à usage de lookup.
    /// </summary>
    /// <typeparam name="TSelf">Type du module lui même.</typeparam>
    /// <typeparam name="TEntity">Entité de base (POCode par exemple).</typeparam>
    /// <typeparam name="TEntityView">Type de la view associée à l'entité.</typeparam>
    /// <typeparam name="TKey">Type de données des cléfs de l'entité.</typeparam>
    /// <typeparam name="TParams">Paramètres du module.</typeparam>
    [SuppressMessage("Microsoft.Design", "CA1005:AvoidExcessiveParametersOnGenericTypes", Justification = "Ancêtre module")]
    public abstract class POCustomLookupModule<TSelf, TEntity, TEntityView, TKey, TParams> : POCustomLookupModule<TSelf, TEntity, TEntityView, TKey, TParams, EntityViewBase<TParams>>
        where TSelf : POCustomLookupModule<TSelf, TEntity, TEntityView, TKey, TParams>, new()
        where TEntity : class
        where TEntityView : EntityViewBase<TEntity>
        where TParams : class, new()
    {
        /// <summary>
        /// Initialise une nouvelle instance du module.
        /// </summary>
        protected POCustomLookupModule()
        {
        }
    }

    /// <summary>
    /// Classe de base des modules PO à usage de lookup.
    /// </summary>
    /// <typeparam name="TSelf">Type du module lui même.</typeparam>
    /// <typeparam name="TEntity">Entité de base (POCode par exemple).</typeparam>
    /// <typeparam name="TKey">Type de données des cléfs de l'entité.</typeparam>
    /// <typeparam name="TParams">Paramètres du module.</typeparam>
    [SuppressMessage("Microsoft.Design", "CA1005:AvoidExcessiveParametersOnGenericTypes", Justification = "Ancêtre module")]
    public abstract class POCustomLookupModule<TSelf, TEntity, TKey, TParams> : POCustomLookupModule<TSelf, TEntity, EntityViewBase<TEntity>, TKey, TParams>
        where TSelf : POCustomLookupModule<TSelf, TEntity, TKey, TParams>, new()
        where TEntity : class
        where TParams : class, new()
    {
        /// <summary>
        /// Initialise une nouvelle instance du module.
        /// </summary>
        protected POCustomLookupModule()
        {
        }
    }

    /// <summary>
    /// Classe de base des modules PO à usage de lookup.
    /// </summary>
    /// <typeparam name="TSelf">Type du module lui même.</typeparam>
    /// <typeparam name="TEntity">Entité de base (POCode par exemple).</typeparam>
    /// <typeparam name="TKey">Type de données des cléfs de l'entité.</typeparam>
    [SuppressMessage("Microsoft.Design", "CA1005:AvoidExcessiveParametersOnGenericTypes", Justification = "Ancêtre module")]
    public abstract class POCustomLookupModule<TSelf, TEntity, TKey> : POCustomLookupModule<TSelf, TEntity, EntityViewBase<TEntity>, TKey, LookupParamsEmpty>
        where TSelf : POCustomLookupModule<TSelf, TEntity, TKey>, new()
        where TEntity : class
    {
        /// <summary>
        /// Initialise une nouvelle instance du module.
        /// </summary>
        protected POCustomLookupModule()
        {
        }
    }
}
