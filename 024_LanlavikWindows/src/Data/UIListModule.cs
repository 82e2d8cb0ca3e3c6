/*
 * A WPF list-editing module that shows a list of entities as a view of item views and, when the
 * ItemSaveMode option is present, saves or discards each item's edits as the user moves between
 * rows. CurrentItemsProperty supplies the ListView of current items and the added, modified and
 * removed entities. Adding ItemSaveMode wires instance handlers to the list view's preview-change
 * and deleting events, while the static handlers for current-item changes and save requests reach
 * only modules holding the option. Before a row change the module may prompt, save through its
 * manager and veto the change; after the change it ends the module edit; a delete saves at once.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Data;
using Lanlavik.Data;
using Lanlavik.Data.MetaData;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Windows.Data
{
  [SuppressMessage("Microsoft.Design", "CA1005:AvoidExcessiveParametersOnGenericTypes")]
  public abstract class UIListModule<TEntity, TEntityView, TModuleManager> : UIModuleBase<ListOfEntities<TEntity>, TModuleManager>, IUIListModuleInternal
    where TEntity : class
    where TEntityView : ViewBase<TEntity>
    where TModuleManager : UIListModuleManager, new()
  {
    #region Static constructor

    /// <summary>
    /// One property object is shared by every instance of this closed generic type; each module
    /// reads its own list view from it through GetValue.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures")]
    [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes")]
    public static readonly EntityListProperty<ListOfEntities<TEntity>, UIListModule<TEntity, TEntityView, TModuleManager>, TEntity, TEntityView> CurrentItemsProperty =
      new EntityListProperty<ListOfEntities<TEntity>, UIListModule<TEntity, TEntityView, TModuleManager>, TEntity, TEntityView>("CurrentItems");

    /// <summary>
    /// CurrentItemsProperty and OwnedEditableObjectBase raise static events, so the ItemSaveMode
    /// handlers are attached once for the type and reach a module only while it has the option.
    /// </summary>
    static UIListModule()
    {
      CurrentItemsProperty.CurrentItemChange += OnCurrentItems_CurrentItemChange;
      OwnedEditableObjectBase.RequestObjectToSave += OnOwnedEditableObjectBase_RequestObjectClone;
    }

    #endregion

    #region Constructor

    /// <summary>
    /// Delegates with an empty option array, so InitializeOptions runs with no initial options.
    /// </summary>
    public UIListModule()
      : this(new UIModuleOption[] { })
    {
    }

    public UIListModule(params UIModuleOption[] moduleOptions)
      : base(moduleOptions)
    {
    }

    #endregion

    #region Private members

    /// <summary>
    /// Runs before the list view moves its current item and decides, through e.Cancel, whether the
    /// move may happen.
    /// </summary>
    private void CurrentItems_PreviewCurrentItemChange(object sender, CurrentChangingEventArgs e)
    {
      ListView<TEntityView> currentItems = CurrentItems;
      TEntityView item = currentItems.CurrentItem;
      // Both flags stay false when there is no current item, so in that case only a recordable
      // module goes on to the save prompt.
      var saveBeforeItemChange = false;
      var cancelEditItemChange = false;
      if (item != null)
      {
        saveBeforeItemChange = item.IsEditing;
        cancelEditItemChange = item.IsCancelingEdit;
      }

      // Skipped while a deferred end-edit on save has run or while removed entities are pending.
      if (!Manager.DefferedEndEditOnSaveExecuted && DeletedEntities.Count == 0)
      {
        if (IsRecordable || saveBeforeItemChange)
        {
          // Removing a new item, removing several items or a cancel already in progress must not
          // trigger a save.
          if (!cancelEditItemChange && !currentItems.IsRemovingNewItem && !currentItems.IsRemovingMultipleItems)
          {
            if (IsRecordable || item.IsModifying)
            {
              MessageBoxResult result = MessageBoxResult.Yes;
              // Without ItemSaveConfirm the result stays Yes and the save happens without a
              // dialog.
              if (Options.Contains(UIListModuleOptions.ItemSaveConfirm))
              {
                result = DialogBox.ShowApplyUpdates(SaveRequestMessage);
              }

              switch (result)
              {
                case MessageBoxResult.Yes:
                  // The move is cancelled when the save fails, when the module has an error-level
                  // violation or when a property has one. For example, a successful save with no
                  // violations gives e.Cancel = false and the row changes.
                  e.Cancel = !(Manager.SaveExecutedDefault(this) && !HasViolation(BusinessViolationLevel.Error))
                             || HasPropertiesViolation(BusinessViolationLevel.Error);
                  if (Violations != null && currentItems.CurrentItem != null)
                  {
                    // Walks backwards so RemoveAt never shifts an index still to be visited,
                    // moving each module violation onto the current item that failed to save.
                    for (int index = Violations.Count - 1; index >= 0; index--)
                    {
                      TEntityView entityView = currentItems.CurrentItem;
                      entityView.Violations.Add(Violations[index]);
                      Violations.RemoveAt(index);
                    }
                  }
                  break;
                // Discarding edits drops the item's changes and, if the module is editing, its own
                // pending updates, then lets the row change.
                case MessageBoxResult.No:
                  if (item != null) item.CancelEdit();
                  if (IsEditing)
                  {
                    CancelEdit();
                    ((IUIModuleInternal)this).ClearStates();
                  }
                  e.Cancel = false;
                  break;
                // Any other answer, such as closing the dialog, keeps the current row.
                default:
                  e.Cancel = true;
                  break;
              }
            }
            else
            {
              // The item is in edit but not modifying, so its edit is dropped without prompting.
              item.CancelEdit();
              if (IsEditing)
              {
                CancelEdit();
                ((IUIModuleInternal)this).ClearStates();
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Forwards the shared event to the module that owns the list view, and only while that module
    /// holds ItemSaveMode.
    /// </summary>
    private static void OnCurrentItems_CurrentItemChange(object sender, CurrentItemChangeEventArgs<TEntityView> e)
    {
      var module = e.ListView.Module as UIListModule<TEntity, TEntityView, TModuleManager>;
      if (module != null && module.Options.Contains(UIListModuleOptions.ItemSaveMode))
      {
        module.CurrentItems_CurrentItemChange(sender, e);
      }
    }

    /// <summary>
    /// Runs after the row has changed and ends the module edit so the next item starts from a clear
    /// state.
    /// </summary>
    private void CurrentItems_CurrentItemChange(object sender, CurrentItemChangeEventArgs<TEntityView> e)
    {
      //Nécessaire afin de ne pas déterminer si on ne doit pas sauvegarder
      if (!Manager.DefferedEndEditOnSaveExecuted)
      {
        // Si le save est en cours, on évite de venir re-sauvegarder par ce biais.
        // Si la suppression est en cours, on évite de venir re-sauvegarder par ce biais.
        if (!Manager.IsBeingSaved && !CurrentItems.IsRemovingNewItem && e.NewCurrentItem != null)
        {
          TEntityView newItem = e.NewCurrentItem;
          // A row that is still being added keeps the module in edit, so its addition is not
          // committed by merely selecting it.
          if (!newItem.IsAdding)
          {
            EndEdit();
            ((IUIModuleInternal)this).ClearStates();
          }
        }
      }
    }

    /// <summary>
    /// With ItemSaveMode, a deletion cancels the current item's edit and saves the module
    /// immediately; the save outcome becomes e.Success.
    /// </summary>
    private void CurrentItems_DeletingItemsInternal(object sender, ExecutedEventArgs e)
    {
      BeginEdit();
      if (CurrentItems.CurrentItem != null)
      {
        TEntityView entityView = CurrentItems.CurrentItem;
        entityView.CancelEdit();
      }
      e.Success = Manager.SaveExecutedDefault(this);
    }

    private static void OnOwnedEditableObjectBase_RequestObjectClone(object sender, ObjectToSaveEventArgs e)
    {
      // The handler only acts for the module's own entity or list, so it is the module above the sender.
      var owned = sender as OwnedEditableObjectBase;
      var module = owned != null ? owned.ParentHighest as UIListModule<TEntity, TEntityView, TModuleManager> : null;
      if (module != null && module.Options.Contains(UIListModuleOptions.ItemSaveMode))
      {
        module.OwnedEditableObjectBase_RequestObjectClone(sender, e);
      }
    }

    /// <summary>
    /// When the save request targets this module's whole entity or its current entity list, the
    /// object to save is narrowed to the current item's entity.
    /// </summary>
    private void OwnedEditableObjectBase_RequestObjectClone(object sender, ObjectToSaveEventArgs e)
    {
      if (Entity.Equals(e.ObjectToSave) || CurrentEntities.Equals(e.ObjectToSave))
      {
        // While the collection view defers its refresh the current item is not used and null is
        // passed on.
        TEntityView entity = CollectionViewHelper.GetIsRefreshDeferred(CurrentItems.InnerCollectionView)
                               ? default(TEntityView)
                               : CurrentItems.CurrentItem;
        if (entity == null)
        {
          e.ObjectToSave = entity;
        }
        else
        {
          e.ObjectToSave = entity.Entity;
        }
      }
    }

    #endregion

    #region Internal Members

    /// <summary>
    /// Sets this module as the owner of the current entity collection after the base has stored the
    /// new entity.
    /// </summary>
    internal override void AfterSetCurrent()
    {
      base.AfterSetCurrent();
      CurrentEntities.Module = this;
    }

    protected EntityCollection<TEntity> CurrentEntities
    {
      get
      {
        return Entity.CurrentItems;
      }
    }

    #endregion

    #region IUIListModuleInternal Members

    /// <summary>
    /// Gives the interface the default WPF collection view of the list view.
    /// </summary>
    ICollectionView IUIListModuleInternal.CurrentItems
    {
      get
      {
        return CollectionViewSource.GetDefaultView(CurrentItems);
      }
    }

    #endregion

    #region Public Members

    public ListView<TEntityView> CurrentItems
    {
      get
      {
        return GetValue(CurrentItemsProperty);
      }
    }

    #endregion

    #region Protected Members

    /// <summary>
    /// Computed on each read from the list view's tracked changes.
    /// </summary>
    protected ReadOnlyCollection<TEntity> ModifiedEntities
    {
      get
      {
        return CurrentItemsProperty.GetModifiedItems(CurrentItems);
      }
    }

    protected ReadOnlyCollection<TEntity> AddedEntities
    {
      get
      {
        return CurrentItemsProperty.GetAddedItems(CurrentItems);
      }
    }

    protected IList<TEntity> DeletedEntities
    {
      get
      {
        return CurrentItemsProperty.GetRemovedItems(CurrentItems);
      }
    }

    #endregion

    #region Options

    /// <summary>
    /// Adding ItemSaveMode defers removals and stops refresh on cancel edit; removing the option
    /// restores both and detaches the same two handlers.
    /// </summary>
    protected override void OnOptionsChanged(UIModuleOptionsChangedEventArgs e)
    {
      base.OnOptionsChanged(e);

      if (e.Option == UIListModuleOptions.ItemSaveMode)
      {
        if (e.Action == UIModuleOptionsChangedAction.Add)
        {
          CurrentItems.IsRemovalDefferedInternal = true;
          CurrentItems.CanRefreshOnCancelEdit = false;
          CurrentItems.DeletingItemsInternal += CurrentItems_DeletingItemsInternal;
          CurrentItems.PreviewCurrentItemChangeInternal += CurrentItems_PreviewCurrentItemChange;
          // CurrentItemChange and RequestObjectToSave reach this module through the static
          // handlers while the option is in Options.
        }
        else if (e.Action == UIModuleOptionsChangedAction.Remove)
        {
          CurrentItems.IsRemovalDefferedInternal = false;
          CurrentItems.CanRefreshOnCancelEdit = true;
          CurrentItems.DeletingItemsInternal -= CurrentItems_DeletingItemsInternal;
          CurrentItems.PreviewCurrentItemChangeInternal -= CurrentItems_PreviewCurrentItemChange;
        }
      }
    }

    #endregion

    #region Validation

    /// <summary>
    /// Commits the current item's pending edit before saving; the result is what
    /// ShowExceptionOnAction returns and the commit is skipped if the base check fails or no item
    /// is current.
    /// </summary>
    protected override bool BeforeSaveExecuted()
    {
      bool result = base.BeforeSaveExecuted();
      if (result && CurrentItems.CurrentItem != null)
      {
        result = UIModuleManager.ShowExceptionOnAction(() =>
                                                         {
                                                           CurrentItems.CommitEdit();
                                                           return true;
                                                         });
      }
      return result;
    }

    #endregion

    #region Behavior

    /// <summary>
    ///   Aborts any pending changes made to the module and/or the list of entities.
    /// </summary>
    protected override void CancelEditInternal()
    {
      // Only a newly added current item is removed here, and only when the list view itself is not
      // editing.
      if (!CurrentItems.IsEditing && CurrentItems.Count > 0 && CurrentItems.CurrentItem != null)
      {
        TEntityView entityView = CurrentItems.CurrentItem;
        if (entityView.IsAdding || entityView.IsAdded)
        {
          // A newly added item is removed from the list to cancel its addition.
          CurrentItems.Remove(CurrentItems.CurrentItem);
        }
      }

      base.CancelEditInternal();
    }

    #endregion


  }

  /// <summary>
  /// Fixes the manager type to UIListModuleManager for modules that need no custom manager.
  /// </summary>
  public abstract class UIListModule<TEntity, TEntityView> : UIListModule<TEntity, TEntityView, UIListModuleManager>
    where TEntity : class
    where TEntityView : ViewBase<TEntity>
  {
    #region Constructor

    public UIListModule()
    {
    }

    public UIListModule(params UIModuleOption[] moduleOptions)
      : base(moduleOptions)
    {
    }

    #endregion
  }
}
