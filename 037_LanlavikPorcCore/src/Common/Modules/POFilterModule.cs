using System;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;

namespace Lanlavik.Porc.Core.Common.Modules
{
    /// <summary>
    /// Module standard de filtre disposant d'une propriete <see cref="P:IsAdvancedMode" />
    /// et d'interface de recherche determinee par celle-ci.<br />
    /// Inclut toutes les commandes standards pour la gestion des filtres.<br />
    /// Remarque : Ce module ne peut contenir que des propriétés OfEntity
    /// </summary>
    /// <typeparam name="TEntity">Entité de travail.</typeparam>
    /// <typeparam name="TEntityView">Vue de base de l'entité.</typeparam>
    public class POFilterModule<TEntity, TEntityView> : POItemModule<TEntity, TEntityView> where TEntity : class, new()
        where TEntityView : ViewBase<TEntity>
    {
        #region Delegate

        /// <summary>
        /// Dans le cas de POFilterModuleOfOwner la valeur de IsAlive vient de Owner.</br>
        /// Dans tous les autres cas la valeur du IsAlive devient false avant Close</br>
        /// IsAlive devient false lors du Dispose car _isAliveSource est la source commune du OwnedModuleOption
        /// </summary>
        public override bool IsAlive
        {
            get
            {
                // Each link may be null; any missing context or an owner that is not an
                // IIsAliveProvider falls back to the module's own IsAlive.
                ObjectContext context = ((IObjectProviderOwner)this).Context;
                ObjectContext parentContext = context == null ? null : ((IObjectProviderOwner)context).Context;
                IIsAliveProvider ownerAliveProvider = parentContext == null ? null : parentContext.Owner as IIsAliveProvider;

                // The check against this stops a module that owns its own context from reading its
                // own IsAlive and recursing without end.
                if (ownerAliveProvider != null && ownerAliveProvider != this)
                {
                    // Cas du UIModuleOption.OwnedModuleOption et FromModuleContextOption
                    return ownerAliveProvider.IsAlive;
                }

                return base.IsAlive;
            }
        }

        /// <summary>
        /// Constructeur d'un module de filtre standard.
        /// </summary>
        public POFilterModule()
            : this(new UIModuleOption[0])
        {
        }
        #endregion Delegate

        #region Variables

        /// <summary>
        /// Valeur de filtre par défaut.
        /// </summary>
        private TEntity _defaultFilter = new TEntity();
        #endregion Variables

        #region DataProperty

        /// <summary>
        /// Determine l'utilisation du filtre dans sa forme simple ou avancee.
        /// </summary>
        public bool IsAdvancedMode
        {
            get { return GetValue<bool>(IsAdvancedModeProperty); }
            set { SetValue(IsAdvancedModeProperty, value); }
        }

        /// <summary>
        /// Determine l'utilisation du filtre dans sa forme simple ou avancee.
        /// </summary>
        public static readonly ViewBase<ItemOfEntity<TEntity>>.ViewValueProperty<POFilterModule<TEntity, TEntityView>, bool> IsAdvancedModeProperty = new ViewBase<ItemOfEntity<TEntity>>.ViewValueProperty<POFilterModule<TEntity, TEntityView>, bool>("IsAdvancedMode");

        /// <summary>
        /// Permet de savoir si les valeurs pas défaut sont toujours utilisées.
        /// </summary>
        public bool DefaultFilterChanged
        {
            get { return GetValue<bool>(DefaultFilterChangedProperty); }
            set { SetValue(DefaultFilterChangedProperty, value); }
        }

        /// <summary>
        /// Permet de savoir si les valeurs pas défaut sont toujours utilisées.
        /// </summary>
        public static readonly ViewBase<ItemOfEntity<TEntity>>.ViewValueProperty<POFilterModule<TEntity, TEntityView>, bool> DefaultFilterChangedProperty = new ViewBase<ItemOfEntity<TEntity>>.ViewValueProperty<POFilterModule<TEntity, TEntityView>, bool>("DefaultFilterChanged");
        #endregion DataProperty

        #region MethodProperty

        /// <summary>
        /// Constructeur d'un module de filtre standard.
        /// </summary>
        /// <param name="moduleOptions">Options du module.</param>
        public POFilterModule(params UIModuleOption[] moduleOptions)
            : base(moduleOptions)
        {
        }

        /// <summary>
        /// Initialisation du module : désactive la sauvegarde et positionne les filtres par défaut.
        /// </summary>
        public override void OnInitialized()
        {
            base.OnInitialized();
            // Filter screens never persist their entity through the standard save, so saving is
            // switched off before the first default filter is set.
            ViewManager.AllowSave = false;
            // Subclasses that override SetDefaultFilter receive this empty entity at start-up and
            // can supply their own defaults instead.
            SetDefaultFilter(new TEntity());
        }
        #endregion MethodProperty

        #region EventProperty

        /// <summary>
        /// Déclenché lors de l'initialisation du module pour positionner des filtres par défaut.
        /// </summary>
        /// <seealso cref="SetDefaultFilter" />
        /// <seealso cref="OnInitialized" />
        public virtual void SetDefaultFilter(TEntity defaultFilter)
        {
            _defaultFilter = defaultFilter;

            if (CurrentItem != null)
            {
                // Pending edits on the old item are cancelled and its handler detached before it
                // is replaced, so the discarded item stops raising ModifyingFilters.
                CurrentItem.CancelEdit();
                CurrentItem.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(CurrentItem_PropertyChanged);
            }

            // The current item is always replaced by a deep copy, so edits made through the screen
            // never alter the stored default; clear can then restore it from the same unchanged
            // object.
            CurrentEntity = CloneableManager.DeepCopy(_defaultFilter);
            // The handler is attached to the new item after the copy is assigned; without it,
            // edits on the fresh filter would not raise ModifyingFilters.
            CurrentItem.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(CurrentItem_PropertyChanged);
            // This value is toggled, not set to true: it works as a change signal that flips on
            // every call, so its value says nothing about whether the defaults are still in use.
            DefaultFilterChanged = !DefaultFilterChanged;
        }

        /// <summary>
        /// Déclenché lorsque l'on souhaite appliquer le filtre sur les données traitées.
        /// </summary>
        public event EventHandler<ApplyFiltersEventArgs<TEntity>> ApplyFilters;


        /// <summary>
        /// Evenement levé lors de la modification des valeurs des filtres
        /// </summary>
        public event EventHandler<EventArgs> ModifyingFilters;

        /// <summary>
        /// Déclenché lorsque l'on souhaite restaurer les filtres par défaut.
        /// </summary>
        public event EventHandler<ClearFiltersEventArgs<TEntity>> ClearFilters;
        /// <summary>
        /// Déclenché lorsque l'on souhaite sauvegarder les filtres.
        /// </summary>
        public event EventHandler<SaveFiltersEventArgs<TEntity>> SaveFilters;
        #endregion EventProperty

        #region Event

        /// <summary>
        /// Evenement levé lors de la modification d'une valeur du filtre.
        /// </summary>
        /// <param name="sender">CurrentItem.</param>
        /// <param name="e">Argument de l'évènement.</param>
        private void CurrentItem_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsModifying")
            {
                // ModifyingFilters is raised only when IsModifying becomes true, not when editing
                // ends.
                if (CurrentItem.IsModifying && ModifyingFilters != null)
                {
                    ModifyingFilters(this, new EventArgs());
                }
            }
        }
        #endregion Event

        #region Command

        #region ApplyFiltersCommand

        /// <summary>
        /// Commande pour appliquer les filtres sur l'entité de travail.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "ViewCommand sur ancêtre module")]
        public static readonly ViewBase<ItemOfEntity<TEntity>>.ViewCommandProperty<POFilterModule<TEntity, TEntityView>> ApplyFiltersCommandProperty = new ViewBase<ItemOfEntity<TEntity>>.ViewCommandProperty<POFilterModule<TEntity, TEntityView>>("ApplyFiltersCommand", new EventHandler<ViewCommandExecutedEventArgs<POFilterModule<TEntity, TEntityView>>>(ApplyFiltersCommandProperty_Execute));

        /// <summary>
        /// Commande pour appliquer les filtres sur l'entité de travail.
        /// </summary>
        public ViewCommand ApplyFiltersCommand
        {
            get { return GetValue<ViewCommand>(ApplyFiltersCommandProperty); }
        }

        /// <summary>
        /// Déclenché lors de l'exécution de la commande <see cref="ApplyFiltersCommand" />.
        /// </summary>
        /// <param name="sender">Source de la commande.</param>
        /// <param name="e">Argument de la commande.</param>
        /// <seealso cref="ApplyFiltersCommand" />
        private static void ApplyFiltersCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<POFilterModule<TEntity, TEntityView>> e)
        {
            e.EntityView.OnApplyFilters();
        }

        /// <summary>
        /// Déclenché lors de l'appel <see cref="ApplyFiltersCommand" />.
        /// </summary>
        /// <seealso cref="ApplyFiltersCommand" />
        protected virtual void OnApplyFilters()
        {
            // Pending changes must be saved successfully first; if the save is refused or fails,
            // ApplyFilters is not raised at all.
            if (this.Manager.SaveExecutedDefault(this))
            {
                if (ApplyFilters != null)
                {
                    // Handlers receive the live current entity, not a copy, so changes they make
                    // to it show up in the screen.
                    ApplyFilters(this, new ApplyFiltersEventArgs<TEntity>() { FilterEntity = CurrentEntity });
                }
            }
        }
        #endregion ApplyFiltersCommand

        #region ClearFiltersCommand

        /// <summary>
        /// Commande pour restaurer les filtres a leur valeur par défaut.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "ViewCommand sur ancêtre module")]
        public static readonly ViewBase<ItemOfEntity<TEntity>>.ViewCommandProperty<POFilterModule<TEntity, TEntityView>> ClearFiltersCommandProperty = new ViewBase<ItemOfEntity<TEntity>>.ViewCommandProperty<POFilterModule<TEntity, TEntityView>>("ClearFiltersCommand", new EventHandler<ViewCommandExecutedEventArgs<POFilterModule<TEntity, TEntityView>>>(ClearFiltersCommandProperty_Execute));

        /// <summary>
        /// Commande pour restaurer les filtres a leur valeur par défaut.
        /// </summary>
        public ViewCommand ClearFiltersCommand
        {
            get { return GetValue<ViewCommand>(ClearFiltersCommandProperty); }
        }

        /// <summary>
        /// Déclenché lors de l'exécution de la commande <see cref="ClearFiltersCommand" />.
        /// </summary>
        /// <param name="sender">Source de la commande.</param>
        /// <param name="e">Argument de la commande.</param>
        /// <seealso cref="ClearFiltersCommand" />
        private static void ClearFiltersCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<POFilterModule<TEntity, TEntityView>> e)
        {
            // Edits are cancelled before the default is restored, and listeners get the restored
            // filter only after SetDefaultFilter has replaced the item.
            e.EntityView.CurrentItem.CancelEdit();
            // The stored default itself is passed back in, and SetDefaultFilter copies it again,
            // so repeated clears always return to the same values.
            e.EntityView.SetDefaultFilter(e.EntityView._defaultFilter);
            e.EntityView.OnClearFilters();

        }

        /// <summary>
        /// Déclenché lors de l'appel <see cref="OnClearFilters" />.
        /// </summary>
        /// <seealso cref="OnClearFilters" />
        protected virtual void OnClearFilters()
        {

            if (ClearFilters != null)
            {
                ClearFilters(this, new ClearFiltersEventArgs<TEntity>() { FilterEntity = CurrentEntity });
            }
        }
        #endregion ClearFiltersCommand

        #region SaveFiltersCommand

        /// <summary>
        /// Commande pour sauvegarder les filtres.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "ViewCommand sur ancêtre module")]
        public static readonly ViewBase<ItemOfEntity<TEntity>>.ViewCommandProperty<POFilterModule<TEntity, TEntityView>> SaveFiltersCommandProperty = new ViewBase<ItemOfEntity<TEntity>>.ViewCommandProperty<POFilterModule<TEntity, TEntityView>>("SaveFiltersCommand", new EventHandler<ViewCommandExecutedEventArgs<POFilterModule<TEntity, TEntityView>>>(SaveFiltersCommandProperty_Execute));

        /// <summary>
        /// Commande pour sauvegarder les filtres.
        /// </summary>
        public ViewCommand SaveFiltersCommand
        {
            get { return GetValue<ViewCommand>(SaveFiltersCommandProperty); }
        }

        /// <summary>
        /// Déclenché lors de l'exécution de la commande <see cref="SaveFiltersCommand" />.
        /// </summary>
        /// <param name="sender">Source de la commande.</param>
        /// <param name="e">Argument de la commande.</param>
        /// <seealso cref="SaveFiltersCommand" />
        private static void SaveFiltersCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<POFilterModule<TEntity, TEntityView>> e)
        {
            e.EntityView.OnSaveFilters();
        }

        /// <summary>
        /// Déclenché lors de l'appel <see cref="SaveFiltersCommand" />.
        /// </summary>
        /// <seealso cref="SaveFiltersCommand" />
        protected virtual void OnSaveFilters()
        {
            // As with apply, SaveFilters is raised only after the default save of pending changes
            // succeeds.
            if (this.Manager.SaveExecutedDefault(this))
            {
                if (SaveFilters != null)
                {
                    SaveFilters(this, new SaveFiltersEventArgs<TEntity>() { FilterEntity = CurrentEntity });
                }
            }
        }
        #endregion SaveFiltersCommand

        #endregion Command
    }
}
