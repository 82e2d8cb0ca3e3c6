/*
 * Generic base for a module that edits one entity, held in an ItemOfEntity wrapper exposed as
 * Entity. CurrentEntity gives the raw entity, and CurrentItem gives its view through the static
 * CurrentItemProperty descriptor. The first read of CollectionViewAdapterForUIModuleManager
 * creates an adapter so the module manager can navigate from this item. That adapter's
 * CurrentChanging event runs SaveBeforeNavigation, which asks the user to save, discard or stay.
 * Cancelling an edit on a child sets _cancelEditOnChild for the duration, and Ctrl+L and Ctrl+R
 * step to the previous and next item.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Lanlavik.Data;
using Lanlavik.ComponentModel;
using System.Windows.Controls;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Data.MetaData;
using System.Windows.Input;
using System.Windows.Automation.Peers;
using System.Windows.Interop;


namespace Lanlavik.Windows.Data
{
	/// <summary>
    /// <para>Provides base class for all modules representing one item as module's entity. This class is abstract.</para>
	/// </summary>
    [SuppressMessage("Microsoft.Design", "CA1005:AvoidExcessiveParametersOnGenericTypes")]	
    public abstract class UIItemModule<TEntity, TEntityView, TModuleManager> : UIModuleBase<ItemOfEntity<TEntity>, TModuleManager>, IUIItemModuleInternal, IContainerDefaultValuesObject

        where TModuleManager : UIItemModuleManager, new()
        where TEntity : class
        where TEntityView : ViewBase<TEntity>
	{

        #region Constructor

        /// <summary>
        /// Forwards an empty option array, so both constructors reach the base with a non-null
        /// array.
        /// </summary>
        public UIItemModule() : this(new UIModuleOption[0])
        {
           
        }

        public UIItemModule(params UIModuleOption[] moduleOptions)
            : base(moduleOptions)
        {

        }

        #endregion
        

		#region Public Properties

        /// <summary>
        /// Passes straight through to Entity; the CurrentEntity setter checks it to decide whether
        /// to raise a change notification.
        /// </summary>
        internal bool CanRaisePropertyForCurrentItem
        {
            get { return Entity.CanRaisePropertyForCurrentItem; }
            set { Entity.CanRaisePropertyForCurrentItem = value; }
        }

        [NotifyPropertyChangedOptions(false)]
        public TEntity CurrentEntity
        {
            get
            {
                return Entity.CurrentItem;
            }
            set
            {
                // Compares by reference, so assigning the instance already held does nothing and
                // raises no notification.
                if (!object.ReferenceEquals(Entity.CurrentItem, value))
                {

                    Lanlavik.Data.IEditableObject currentItemInternal = (Lanlavik.Data.IEditableObject)this.CurrentItem;
                    
                    //pas de annul edit si declenche par un enfant
                    if (!_cancelEditOnChild && !IsCancelingEdit && currentItemInternal != null)
                    {
                        EditState es = currentItemInternal.EditState;
                    }

                    Entity.CurrentItem = value;
                    // The notification uses the CurrentItem descriptor name rather than
                    // CurrentEntity, so bindings to the view are refreshed.
                    if (CanRaisePropertyForCurrentItem)
                        RaisePropertyChanged(UIItemModule<TEntity, TEntityView, TModuleManager>.CurrentItemProperty.Name);
                    TModuleManager manager = Manager;
                    // Resets the adapter's last action only while editing, outside a manager
                    // append, and once the adapter has been created.
                    if (!manager.AppendExecuting && IsEditing && _collectionViewAdapterForUIModuleManager!=null)
                        _collectionViewAdapterForUIModuleManager.InitializeLastAction();
                }
            }
        }

        object IUIItemModuleInternal.CurrentEntity
        {
            get
            {
                return CurrentEntity;
            }
            set
            {
                // The cast throws InvalidCastException for a value that is not a TEntity; null
                // passes through unchanged.
                CurrentEntity = (TEntity)value;
            }
        }


        public TEntityView CurrentItem
        {
            get
            {
                // Read through the property descriptor, so the view returned is the one
                // CurrentItemProperty builds over Entity.
                return this.GetValue(UIItemModule<TEntity, TEntityView, TModuleManager>.CurrentItemProperty);
            }
        }

     

		#endregion 

		#region Fields

        /// <summary>
        /// Stays null until the CollectionViewAdapterForUIModuleManager getter first runs; the null
        /// checks elsewhere skip adapter work until then.
        /// </summary>
        private UIItemModuleAsCollectionViewAdapter<TEntity, TEntityView, TModuleManager> _collectionViewAdapterForUIModuleManager;

        /// <summary>
        /// <para>Flag permettant de savoir si l'objet courant de l'item module parent à été annulé suite à l'annulation d'un enfant.</para>
        /// </summary>
        bool	_cancelEditOnChild = false;

		#endregion
		
        #region public static PropertyDescriptions

		/// <summary>
		/// A static field on a generic type, so each closed combination of TEntity, TEntityView and
		/// TModuleManager gets its own descriptor.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes")]
        public static readonly EntityReferenceProperty<ItemOfEntity<TEntity>, UIItemModule<TEntity, TEntityView, TModuleManager>, TEntity, TEntityView> CurrentItemProperty =
			new EntityReferenceProperty<ItemOfEntity<TEntity>, UIItemModule<TEntity, TEntityView, TModuleManager>, TEntity, TEntityView>("CurrentItem");

        #endregion

		#region Protected Methods

        protected override void CancelEditIsExecutedOn(OwnedEditableObjectBase children)
        {
            // The flag stays true while the base cancel runs; the finally block clears it even if
            // that cancel throws.
            _cancelEditOnChild = true;
            try
            {
                base.CancelEditIsExecutedOn(children);

                //If child item was added and edition is Cancel then, collectionView try to edit an element that was removed. So, we have to remove pending edit item
                if (_collectionViewAdapterForUIModuleManager != null && object.Equals(children, _collectionViewAdapterForUIModuleManager.CurrentItem) && ((IUpdatableObject)children).IsAdding)
                    ((IEditableCollectionView)((IUIItemModuleInternal)this).CollectionViewAdapterForUIModuleManager).CancelNew();
            }
            finally
            {
                _cancelEditOnChild = false;
            }
        }

        internal UIItemModuleAsCollectionViewAdapter<TEntity, TEntityView, TModuleManager> CollectionViewAdapterForUIModuleManager
        {
            get
            {
                // Created on first access; the CurrentChanging handler is attached at creation, so
                // every navigation through the adapter passes through SaveBeforeNavigation.
                if (_collectionViewAdapterForUIModuleManager == null)
                {
                    _collectionViewAdapterForUIModuleManager = new UIItemModuleAsCollectionViewAdapter<TEntity, TEntityView, TModuleManager>(this);
                    _collectionViewAdapterForUIModuleManager.CurrentChanging += new CurrentChangingEventHandler(_collectionViewAdapterForUIModuleManager_CurrentChanging);
                     
                }
                return _collectionViewAdapterForUIModuleManager;
            }
        }

        ICollectionView IUIItemModuleInternal.CollectionViewAdapterForUIModuleManager
        {
            get { return this.CollectionViewAdapterForUIModuleManager; }
        }

		

		#endregion

        #region CollectionViewAdapterForUIModuleManager Handling
        /// <summary>
        /// Event  : When you try go to another object of CollectionView neighboured to this module
        /// Try to save modifications of current object
        /// </summary>
        private void _collectionViewAdapterForUIModuleManager_CurrentChanging(object sender, CurrentChangingEventArgs e)
        {
            // Only cancellable moves can be vetoed; a move that cannot be cancelled goes ahead
            // without a save prompt.
            if (e.IsCancelable)
                e.Cancel = !SaveBeforeNavigation();
        }
        #endregion

        #region Methods

        protected override bool BeforeSaveExecuted()
        {
            bool res = base.BeforeSaveExecuted();
            // If the base check passed and an item exists, pending edits are committed with
            // EndEdit; the save continues only if ShowExceptionOnAction reports success for that
            // call.
            if (res && this.CurrentItem != null)
                res = UIModuleManager.ShowExceptionOnAction(() =>
                        {
                            this.CurrentItem.EndEdit();
                            return true;
                        });
            return res;
        }

        /// <summary>
        /// Lookups bound from the module's item, whose lookup module has this params property, work on the params
        /// the item keeps (given by owner) instead of new ones: what their Initialize handlers set stays on the item.
        /// </summary>
        protected void RegisterOwner<TParams>(IEntityPropertyDescriptor paramsProperty, Func<TEntityView, TParams> owner)
            where TParams : class
        {
            // Registers under the params property and the TEntityView type; the stored delegate
            // casts each untyped item back to TEntityView before calling owner.
            Lanlavik.Windows.Lookups.Internal.LookupParamsOwners.Register(paramsProperty, typeof(TEntityView), item => owner((TEntityView)item));
        }

        protected void ViewChanged(OwnedEditableObjectBase view)
        {
            // Does nothing before the adapter exists; otherwise the adapter switches the given
            // view to an adding state.
            if (_collectionViewAdapterForUIModuleManager != null)
                _collectionViewAdapterForUIModuleManager.TransformToAdding((EditableAdapterBase)(object)view);
        }

        void IContainerDefaultValuesObject.ViewChanged(OwnedEditableObjectBase view)
        {
            this.ViewChanged(view);
        }

        /// <summary>
        /// <para>Appelé pour sauver le module avant une navigation avec le collectionviewAdapter.</para>
        /// </summary>
        /// <returns>True si la navigation peut avoir lieu</returns>
        internal bool SaveBeforeNavigation()
        {
            bool navigate = true;
            // With no item, or when not editing, navigation is allowed at once and no dialog is
            // shown.
            if (this.CurrentItem != null && IsEditing)
            {
                MessageBoxResult mbrResponse;
                // An item that is neither being modified, modified nor added is cancelled without
                // a prompt, and navigation goes ahead.
                if (CurrentItem.IsModifying || CurrentItem.IsModified || CurrentItem.IsAdded)
                    mbrResponse = DialogBox.ShowApplyUpdates(SaveRequestMessage);
                else
                {
                    CancelEdit();
                    return true;
                }

                switch (mbrResponse)
                {
                    case MessageBoxResult.Yes:
                        // After Yes, navigation needs a successful default save plus no violation
                        // at the Valid level on the item or its properties; otherwise the user
                        // stays on the item.
                        navigate = Manager.SaveExecutedDefault(this) && !HasViolation(BusinessViolationLevel.Valid) && !HasPropertiesViolation(BusinessViolationLevel.Valid);
                        break;
                    case MessageBoxResult.No:
                        // After No, edits are discarded and navigate stays true.
                        this.CancelEdit();
                        break;
                    default:
                        // Any other answer, such as closing the dialog, keeps the user on the
                        // current item.
                        navigate = false;
                        break;
                }
            }
            return navigate;
        }
        #endregion

        protected override void GetKeysBindingUserInterface(UserControl userInterface, HashSet<KeyBinding> keysBinding)
        {
            base.GetKeysBindingUserInterface(userInterface, keysBinding);
            // Added after the base bindings: Ctrl+L runs PreviousCommand and Ctrl+R runs
            // NextCommand.
            keysBinding.Add(new KeyBinding(UIModuleManager.PreviousCommand, Key.L, ModifierKeys.Control));
            keysBinding.Add(new KeyBinding(UIModuleManager.NextCommand, Key.R, ModifierKeys.Control));
            
        }
    }
}
