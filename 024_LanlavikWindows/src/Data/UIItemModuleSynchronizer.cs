/*
 * Keeps a list view and a single-item editing module pointing at the same entity. Once both
 * NavigationListView and ItemModule are set, the manager's First, Previous, Next and Last commands
 * move the list's current item. The list's change events then save the module's pending edits,
 * cancel the move if saving fails, and load the matching item entity through
 * LoadItemEntityFromNavigationEntity. While a new entity is being added, a blank row stands for it
 * in the list and is removed if the addition is dropped. _areNavigationEventsActives is cleared
 * around every list change the synchronizer makes itself, so its own changes do not re-enter these
 * handlers.
 */
#define CODE_ANALYSIS
using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows.Threading;
using System.Collections.Specialized;
using System.Diagnostics.CodeAnalysis;

using Lanlavik.Data;
using Lanlavik.Reflection;

namespace Lanlavik.Windows.Data
{
  using Lanlavik.Windows.Data.Internal;
  using Lanlavik.Windows.Data.PropertyDescription;

  /// <summary>
  /// Calls two non-public methods of PropertyPath. Each method is looked up once, wrapped in a fast
  /// accessor from MethodAccessorHelper, and cached in a static field.
  /// </summary>
  internal static class PropertyPathHelper
  {
    private static System.Reflection.MethodInfo _miSetContext = null;
    private static IFastMethodAccessor _maSetContext = null;

    /// <summary>
    /// Invokes PropertyPath.SetContext with rootItem as its argument and returns the IDisposable
    /// produced, which the caller then owns.
    /// </summary>
    internal static IDisposable SetContext(System.Windows.PropertyPath propertyPath, object rootItem)
    {
      if (PropertyPathHelper._miSetContext == null)
      {
        PropertyPathHelper._miSetContext = typeof(System.Windows.PropertyPath).GetMethod("SetContext", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
      }
      if (PropertyPathHelper._maSetContext == null)
      {
        PropertyPathHelper._maSetContext = MethodAccessorHelper.GetFastAccessor(PropertyPathHelper._miSetContext);
      }
      return (IDisposable)PropertyPathHelper._maSetContext.Execute(propertyPath, rootItem);
    }

    private static System.Reflection.MethodInfo _miGetValue = null;
    private static IFastMethodAccessor _maGetValue = null;

    /// <summary>
    /// Passes no root item, so the value is read against a context supplied earlier through
    /// SetContext.
    /// </summary>
    internal static object GetValue(System.Windows.PropertyPath propertyPath)
    {
      if (PropertyPathHelper._miGetValue == null)
      {
        PropertyPathHelper._miGetValue = typeof(System.Windows.PropertyPath).GetMethod("GetValue", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
      }
      if (PropertyPathHelper._maGetValue == null)
      {
        PropertyPathHelper._maGetValue = MethodAccessorHelper.GetFastAccessor(PropertyPathHelper._miGetValue);
      }
      return PropertyPathHelper._maGetValue.Execute(propertyPath, null);
    }

  }

  /// <summary>
  /// Synchronise un module de travail unitaire a un module de travail en liste.
  /// </summary>

  public partial class UIItemModuleSynchronizer<TItemEntity, TItemEntityView, TListEntity, TListEntityView, TModuleManager>
    where TItemEntity : class
    where TItemEntityView : ViewBase<TItemEntity>
    where TListEntity : class
    where TListEntityView : ViewBase<TListEntity>
    where TModuleManager : UIItemModuleManager, new()
  {
    private ListView<TListEntityView> _navigationListView = null;
    /// <summary>
    /// Liste a partir de laquelle l'utilistateur choisi une entité a afficher en détail.
    /// </summary>

    public ListView<TListEntityView> NavigationListView
    {
      get
      {
        return this._navigationListView;
      }
      set
      {
        // Unwiring before the assignment detaches every handler from the pair being replaced, so
        // no handler is attached twice; WireEvents then does nothing until the other property is
        // also set.
        this.UnwireEvents();
        this._navigationListView = value;
        this.WireEvents();
      }
    }
		
    private UIItemModule<TItemEntity, TItemEntityView, TModuleManager> _itemModule = null;
    /// <summary>
    /// Module de travail permettant la modification d'une entité à partir de la liste définie par NavigationListView.
    /// </summary>

    public UIItemModule<TItemEntity, TItemEntityView, TModuleManager> ItemModule
    {
      get
      {
        return this._itemModule;
      }
      set
      {
        this.UnwireEvents();
        this._itemModule = value;
        this.WireEvents();
      }
    }

    private void WireEvents()
    {
      if (this._navigationListView != null && this._itemModule != null)
      {
        // The options handler is attached before RemoveAddingWhenCanceling is added, and from then
        // on it throws if that option disappears, so the option stays set for as long as the pair
        // is wired.
        this._itemModule.OptionsInternal.CollectionChanged += new NotifyCollectionChangedEventHandler(this.ItemModule_Options_CollectionChanged);
        this._itemModule.AddOption(UIItemModuleOptions.RemoveAddingWhenCanceling);
        this._itemModule.Manager.SaveExecuted += new EventHandler<ExecutedEventArgs>(this.Manager_SaveExecuted);
        this._itemModule.Manager.DeleteCurrentItem += new EventHandler<ExecutedEventArgs>(this.Manager_DeleteCurrentItem);
        this._itemModule.Manager.DeleteNewCurrentItem += new EventHandler<ExecutedEventArgs>(this.Manager_DeleteNewCurrentItem);
        this._itemModule.Manager.FirstExecuted += new EventHandler<ExecutedEventArgs>(this.Manager_FirstExecuted);
        this._itemModule.Manager.PreviousExecuted += new EventHandler<ExecutedEventArgs>(this.Manager_PreviousExecuted);
        this._itemModule.Manager.NextExecuted += new EventHandler<ExecutedEventArgs>(this.Manager_NextExecuted);
        this._itemModule.Manager.LastExecuted += new EventHandler<ExecutedEventArgs>(this.Manager_LastExecuted);
        this._itemModule.Manager.AppendExecuted += new EventHandler<ExecutedEventArgs>(this.Manager_AppendExecuted);
        this._navigationListView.PreviewCurrentItemChange += new EventHandler<PreviewCurrentItemChangeEventArgs<TListEntityView>>(this.CurrentItemsProperty_PreviewCurrentItemChange);
        this._navigationListView.CurrentItemChange += new EventHandler<CurrentItemChangeEventArgs<TListEntityView>>(this.CurrentItemsProperty_CurrentItemChange);
        // Aligning the module with the list's current item is deferred to Loaded priority, so it
        // runs after pending layout work instead of inside the property setter.
        Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() =>
          {
            this.MoveItemModuleToNavigationCurrentItem();
          }), System.Windows.Threading.DispatcherPriority.Loaded);
      }
    }

    private void UnwireEvents()
    {
      if (this._itemModule != null)
      {
        this._itemModule.OptionsInternal.CollectionChanged -= new NotifyCollectionChangedEventHandler(this.ItemModule_Options_CollectionChanged);
        this._itemModule.Manager.SaveExecuted -= new EventHandler<ExecutedEventArgs>(this.Manager_SaveExecuted);
        this._itemModule.Manager.DeleteCurrentItem -= new EventHandler<ExecutedEventArgs>(this.Manager_DeleteCurrentItem);
        this._itemModule.Manager.DeleteNewCurrentItem -= new EventHandler<ExecutedEventArgs>(this.Manager_DeleteNewCurrentItem);
        this._itemModule.Manager.FirstExecuted -= new EventHandler<ExecutedEventArgs>(this.Manager_FirstExecuted);
        this._itemModule.Manager.PreviousExecuted -= new EventHandler<ExecutedEventArgs>(this.Manager_PreviousExecuted);
        this._itemModule.Manager.NextExecuted -= new EventHandler<ExecutedEventArgs>(this.Manager_NextExecuted);
        this._itemModule.Manager.LastExecuted -= new EventHandler<ExecutedEventArgs>(this.Manager_LastExecuted);
        this._itemModule.Manager.AppendExecuted -= new EventHandler<ExecutedEventArgs>(this.Manager_AppendExecuted);
        // The option is removed only after the options handler has been detached at the top of
        // this block; in the reverse order that handler would throw NotSupportedException.
        this._itemModule.RemoveOption(UIItemModuleOptions.RemoveAddingWhenCanceling);
      }
      if (this._navigationListView != null)
      {
        this._navigationListView.PreviewCurrentItemChange -= new EventHandler<PreviewCurrentItemChangeEventArgs<TListEntityView>>(this.CurrentItemsProperty_PreviewCurrentItemChange);
        this._navigationListView.CurrentItemChange -= new EventHandler<CurrentItemChangeEventArgs<TListEntityView>>(this.CurrentItemsProperty_CurrentItemChange);
      }
    }

    /// <summary>
    /// Final stage of a list move. Unless the move was marked handled, the module is loaded with
    /// the item entity derived from the new current row, or the null-current-item handling runs
    /// when the list has no current row.
    /// </summary>
    private void CurrentItemsProperty_CurrentItemChange(object sender, CurrentItemChangeEventArgs<TListEntityView> e)
    {
      if (this._areNavigationEventsActives)
      {
        // When there was no previous current item, the save check is also made here; a failed save
        // re-adds the blank adding row if needed and marks the change handled, so nothing below
        // runs.
        if (e.OldCurrentItem == null)
        {
          bool s = this.ItemModule.SaveBeforeNavigation();
          if (!s)
          {
            if (this._isAdding)
            {
              this.SynchronizeWithAddingItem();
            }
            e.Handled = true;
          }
        }
        if (!e.Handled)
        {
          if (e.NewCurrentItem == null)
          {
            this.OnMoveItemModuleWhenCurrentItemIsNull();
          }
          else
          {
            // A reload still queued by Manager_DeleteNewCurrentItem is aborted, because this
            // change already loads the new current item.
            if (this._replaceCurrentItemAfterRemoveNew != null)
            {
              this._replaceCurrentItemAfterRemoveNew.Abort();
              this._replaceCurrentItemAfterRemoveNew = null;
            }

            this._itemModule.CurrentEntity = this.OnLoadItemEntityFromNavigationEntity(this._navigationListView.CurrentItem.Entity);

            this.UpdateLastMoveAction();
          }
        }
      }
    }

    /// <summary>
    /// Tells the module's collection view adapter where the list position sits. With Count 5,
    /// position 0 gives First, position 4 gives Last and position 2 gives Nothing. A single-row
    /// list (Count 1, position 0) gives First, because that test comes first.
    /// </summary>
    private void UpdateLastMoveAction()
    {
      if (this._navigationListView.CurrentPosition == 0)
      {
        this._itemModule.CollectionViewAdapterForUIModuleManager.LastMoveAction = UIItemModuleAsCollectionViewAdapter<TItemEntity, TItemEntityView, TModuleManager>.MoveAction.First;
      }
      else if (this._navigationListView.CurrentPosition == this._navigationListView.Count - 1)
      {
        this._itemModule.CollectionViewAdapterForUIModuleManager.LastMoveAction = UIItemModuleAsCollectionViewAdapter<TItemEntity, TItemEntityView, TModuleManager>.MoveAction.Last;
      }
      else
      {
        this._itemModule.CollectionViewAdapterForUIModuleManager.LastMoveAction = UIItemModuleAsCollectionViewAdapter<TItemEntity, TItemEntityView, TModuleManager>.MoveAction.Nothing;
      }
    }

    /// <summary>
    /// Runs before the list changes its current item. If the module cannot save its pending
    /// changes, the change is canceled through e.Handled, and while adding, a blank row is
    /// scheduled so the entity being added still has a row in the list.
    /// </summary>
    private void CurrentItemsProperty_PreviewCurrentItemChange(object sender, PreviewCurrentItemChangeEventArgs<TListEntityView> e)
    {
      if (this._areNavigationEventsActives)
      {
        bool s = this.ItemModule.SaveBeforeNavigation();
        if (!s)
        {
          if (this._isAdding)
          {
            this.SynchronizeWithAddingItem();
          }
          e.Handled = true;
        }
      }
    }

    /// <summary>
    /// Cleared while the synchronizer moves or edits the list itself, always inside try/finally so
    /// it is restored even when the list throws; while it is false, the preview and change handlers
    /// ignore events.
    /// </summary>
    private bool _areNavigationEventsActives = true;

    /// <summary>
    /// The row that was current just before a manager command, or the last blank row appended for
    /// an addition; the delete handlers remove this row from the list.
    /// </summary>
    private TListEntityView _previousNavigationCurrentItem = null;

    /// <summary>
    /// Called before each manager navigation command. If the list lost its current row while the
    /// module still shows an item, the list is first re-pointed at the matching row; that row is
    /// then remembered for a later delete.
    /// </summary>
    private void PreviewMove()
    {
      if (this._navigationListView.CurrentItem == null && this._itemModule.CurrentItem != null)
      {
        this.MoveNavigationModuleToItemCurrentItem();
      }
      this._previousNavigationCurrentItem = this._navigationListView.CurrentItem;
    }

    /// <summary>
    /// Scans the list in order and makes current the first row that AreMatchedEntities pairs with
    /// the module's current entity. An empty list triggers the null-current-item handling, and when
    /// no row matches, the list is left unchanged.
    /// </summary>
    private void MoveNavigationModuleToItemCurrentItem()
    {
      var e = this._navigationListView.AsEnumerable().GetEnumerator();
      if (!e.MoveNext())
      {
        this.OnMoveItemModuleWhenCurrentItemIsNull();
      }
      else
      {
        while (true)
        {
          // Requires an AreMatchedEntities subscriber; otherwise OnAreMatchedEntities throws
          // NotSupportedException.
          if (this.OnAreMatchedEntities(this._itemModule.CurrentItem.Entity, e.Current.Entity))
          {
            if (e.Current != null)
            {
              this._areNavigationEventsActives = false;
              try
              {
                this._navigationListView.MoveCurrentTo(e.Current);
              }
              finally
              {
                this._areNavigationEventsActives = true;
              }
            }
            break;
          }
          else if (!e.MoveNext())
          {
            break;
          }
        }
      }
    }

    /// <summary>
    /// True when the module's current item reports IsAdding or IsAdded; false when the module has
    /// no current item.
    /// </summary>
    private bool _isAdding { get { return this._itemModule.CurrentItem != null && (this._itemModule.CurrentItem.IsAdding || this._itemModule.CurrentItem.IsAdded); } }

    private void ItemModule_Options_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      if (!this._itemModule.Options.Contains(UIItemModuleOptions.RemoveAddingWhenCanceling))
      {
        throw new NotSupportedException("The option 'UIItemModuleOptions.RemoveAddingWhenCanceling' should not be deleted module");
      }
    }

    private void Manager_LastExecuted(object sender, ExecutedEventArgs e)
    {
      this.PreviewMove();
      // e.Success reports whether the list move itself succeeded; the move raises the list events
      // handled above.
      e.Success = this._navigationListView.MoveCurrentToLast();
    }

    private void Manager_NextExecuted(object sender, ExecutedEventArgs e)
    {
      this.PreviewMove();
      e.Success = this._navigationListView.MoveCurrentToNext();
    }

    private void Manager_PreviousExecuted(object sender, ExecutedEventArgs e)
    {
      this.PreviewMove();
      // While adding, Previous goes to the last list row instead of the row before the current
      // one.
      if (this._isAdding)
      {
        e.Success = this._navigationListView.MoveCurrentToLast();
      }
      else
      {
        e.Success = this._navigationListView.MoveCurrentToPrevious();
      }
    }

    private void Manager_FirstExecuted(object sender, ExecutedEventArgs e)
    {
      this.PreviewMove();
      e.Success = this._navigationListView.MoveCurrentToFirst();
    }

    /// <summary>
    /// On success, the row remembered by PreviewMove is removed with the navigation handlers off,
    /// and nothing is removed if no row was remembered. On failure, the list is re-pointed at the
    /// module's current entity.
    /// </summary>
    private void Manager_DeleteCurrentItem(object sender, ExecutedEventArgs e)
    {
      if (e.Success)
      {
        if (this._previousNavigationCurrentItem != null)
        {
          this._areNavigationEventsActives = false;
          try
          {
            this._navigationListView.Remove(this._previousNavigationCurrentItem);
            this._previousNavigationCurrentItem = null;
          }
          finally
          {
            this._areNavigationEventsActives = true;
          }
        }
      }
      else
      {
        this.MoveNavigationModuleToItemCurrentItem();
      }
    }

    /// <summary>
    /// Removes the row remembered for the dropped addition, skipping removal when IndexOf returns
    /// -1, then queues a reload of the module from whatever row the list has made current.
    /// </summary>
    private void Manager_DeleteNewCurrentItem(object sender, ExecutedEventArgs e)
    {
      this._areNavigationEventsActives = false;
      try
      {
        int removeIndex = this._navigationListView.IndexOf(this._previousNavigationCurrentItem);
        if (removeIndex != -1)
        {
          this._navigationListView.RemoveAt(removeIndex);
        }
        this._previousNavigationCurrentItem = null;
        // Stored so that CurrentItemsProperty_CurrentItemChange can abort it; the operation clears
        // the field itself when it runs.
        this._replaceCurrentItemAfterRemoveNew = ApplicationBase.Current.Dispatcher.BeginInvoke(new Action(() =>
        {
          this._replaceCurrentItemAfterRemoveNew = null;
          if (this._navigationListView.CurrentItem != null)
          {
            this._itemModule.CurrentEntity = this.OnLoadItemEntityFromNavigationEntity(this._navigationListView.CurrentItem.Entity);
            this.UpdateLastMoveAction();
          }
        }), DispatcherPriority.Normal);
      }
      finally
      {
        this._areNavigationEventsActives = true;
      }
    }

    private static bool _IsNewItemPlaceHolder(TListEntityView view) { return view != System.Windows.Data.CollectionView.NewItemPlaceholder; }

    private System.Windows.Threading.DispatcherOperation _replaceCurrentItemAfterRemoveNew = null;

    /// <summary>
    /// A new entity in the module gets its own blank row in the list.
    /// </summary>
    private void Manager_AppendExecuted(object sender, ExecutedEventArgs e)
    {
      this.SynchronizeWithAddingItem();
    }

    private void MoveItemModuleToNavigationCurrentItem()
    {
      if (this._navigationListView.CurrentItem == null)
      {
        this.OnMoveItemModuleWhenCurrentItemIsNull();
      }
      else
      {
        this._itemModule.CurrentEntity = this.OnLoadItemEntityFromNavigationEntity(this._navigationListView.CurrentItem.Entity);
      }
    }

    /// <summary>
    /// Posts, at Normal priority, the creation of a blank TListEntityView through its parameterless
    /// constructor. The row is added with the navigation handlers off and remembered as the
    /// previous row, so that dropping the addition can remove it.
    /// </summary>
    private void SynchronizeWithAddingItem()
    {
      if (this._navigationListView != null)
      {
        ApplicationBase.Current.Dispatcher.BeginInvoke(new Action(() =>
          {
            this._areNavigationEventsActives = false;
            try
            {
              var newItem = (TListEntityView)typeof(TListEntityView).GetConstructor(new Type[] { }).Invoke(new object[] { });
              newItem.CanViewIsRecordable = false;
              this._navigationListView.Add(newItem, ListViewAddState.Normal);
              this._previousNavigationCurrentItem = newItem;
            }
            finally
            {
              this._areNavigationEventsActives = true;
            }
          }), System.Windows.Threading.DispatcherPriority.Normal);
      }
    }

    /// <summary>
    /// Evenement appelé lorsque l'on change d'entité à afficher.
    /// </summary>

    public event EventHandler<NavigationEventArgs<TItemEntity, TListEntity>> UpdateNavigationEntityWithItemEntity;

    /// <summary>
    /// Cet évènement est appelé lorsque l'on change d'entité. Il permet de synchroniser les deux entités.
    /// </summary>
    /// <param name="itemEntity">Entité cable de l'entité à afficher.</param>
    /// <param name="navigationEntity">Entité de la liste de l'entité à afficher.</param>

    protected virtual void OnUpdateNavigationEntityWithItemEntity(TItemEntity itemEntity, TListEntity navigationEntity)
    {
      // Raised only when there is a subscriber; the handler receives both entities in one
      // NavigationEventArgs, and nothing is read back from it.
      if (this.UpdateNavigationEntityWithItemEntity != null)
      {
        var e = new NavigationEventArgs<TItemEntity, TListEntity>()
        {
          ItemEntity = itemEntity
          ,
          NavigationEntity = navigationEntity
        };
        this.UpdateNavigationEntityWithItemEntity(this, e);
      }
    }

    /// <summary>
    /// Cet évènement est appelé lorsque l'on ajoute une entitée. Il faut donc construire une entrée pour la liste dans cet évènement.
    /// </summary>

    public event EventHandler<NavigationEventArgs<TItemEntity, TListEntity>> CreateNavigationEntityFromItemEntity;

    /// <summary>
    /// Returns the NavigationEntity the handler sets on the event args, or null when no handler is
    /// attached or the handler leaves it unset.
    /// </summary>
    protected virtual TListEntity OnCreateNavigationEntityFromItemEntity(TItemEntity itemEntity)
    {
      if (this.CreateNavigationEntityFromItemEntity != null)
      {
        var e = new NavigationEventArgs<TItemEntity, TListEntity>()
        {
          ItemEntity = itemEntity
        };
        this.CreateNavigationEntityFromItemEntity(this, e);
        return e.NavigationEntity;
      }
      return null;
    }

    /// <summary>
    /// Cet évènement est appelé lorsque l'on essaie de charger une entité à partir de l'autre. Il faut donc retourner une entité avec
    /// les informations de l'entité de liste.
    /// </summary>

    public event EventHandler<NavigationEventArgs<TItemEntity, TListEntity>> LoadItemEntityFromNavigationEntity;

    /// <summary>
    /// Returns the ItemEntity set by the handler; with no subscriber it returns null, and callers
    /// assign that null to the module's CurrentEntity.
    /// </summary>
    protected virtual TItemEntity OnLoadItemEntityFromNavigationEntity(TListEntity navigationEntity)
    {
      if (this.LoadItemEntityFromNavigationEntity != null)
      {
        var e = new NavigationEventArgs<TItemEntity, TListEntity>()
        {
          NavigationEntity = navigationEntity
        };
        this.LoadItemEntityFromNavigationEntity(this, e);
        return e.ItemEntity;
      }
      return null;
    }

    /// <summary>
    /// Deferred Add queued by the default null-current-item handling; null when none is waiting.
    /// </summary>
    private DispatcherOperation _dispatcherOperationCreateCurrentItemNull = null;

    /// <summary>
    /// Lorsque l'on affiche la première entité d'une liste ou fait Reset sur le module de travail ou son manager, cet évenement est appelé
    /// si l'objet CollectionViewAdapterForUIModuleManager a les options Reset et Add correctement activées. Il est alors appelé lorsque le 
    /// module de trvail est a l'état vide. Il faut alors mettre l'entité sélectionnée de la liste à la valeur null.
    /// </summary>

    public event EventHandler<EventArgs> MoveItemModuleWhenCurrentItemIsNull;

    /// <summary>
    /// A subscriber replaces the default behaviour entirely. Without one, a call to the manager's
    /// Add is queued at Loaded priority and replaces any still-pending one, so repeated calls leave
    /// a single Add queued. That Add runs only if the list still has no current row by then.
    /// </summary>
    protected virtual void OnMoveItemModuleWhenCurrentItemIsNull()
    {
      if (this.MoveItemModuleWhenCurrentItemIsNull != null)
      {
        this.MoveItemModuleWhenCurrentItemIsNull(this, new EventArgs());
      }
      else
      {
        if (this._dispatcherOperationCreateCurrentItemNull != null)
        {
          this._dispatcherOperationCreateCurrentItemNull.Abort();
          this._dispatcherOperationCreateCurrentItemNull = null;
        }
        this._dispatcherOperationCreateCurrentItemNull = Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() =>
        {
          this._dispatcherOperationCreateCurrentItemNull = null;
          if (this._navigationListView.CurrentItem == null)
          {
            this._itemModule.Manager.Add();
          }
        }), System.Windows.Threading.DispatcherPriority.Loaded);
      }
    }

    /// <summary>
    /// Cet évènement est appelé afin de determiner si une entité de la liste définie par NavigationListView correspond bien
    /// a l'entité d'un module de travail.
    /// </summary>

    public event EventHandler<MatchNavigationEventArgs<TItemEntity, TListEntity>> AreMatchedEntities;

    /// <summary>
    /// Required event: with no subscriber the method throws NotSupportedException; otherwise it
    /// returns the IsMatch value the handler set on the args.
    /// </summary>
    protected virtual bool OnAreMatchedEntities(TItemEntity itemEntity, TListEntity navigationEntity)
    {
      if (this.AreMatchedEntities != null)
      {
        var e = new MatchNavigationEventArgs<TItemEntity, TListEntity>()
        {
          ItemEntity = itemEntity
          ,
          NavigationEntity = navigationEntity
        };
        this.AreMatchedEntities(this, e);
        return e.IsMatch;
      }
      throw new NotSupportedException("The event AreMatchedEntities should be wired !");
    }
	}

  /// <summary>
  /// CODE_ANALYSIS is defined at the top of the file, so this suppression attribute is kept in the
  /// compiled assembly. The class below fixes the manager type to UIItemModuleManager; the
  /// two-parameter class after it uses one entity type and one view type for both the module and
  /// the list.
  /// </summary>
  [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1005:AvoidExcessiveParametersOnGenericTypes")]

  public class UIItemModuleSynchronizer<TItemEntity, TItemEntityView, TListEntity, TListEntityView> : UIItemModuleSynchronizer<TItemEntity, TItemEntityView, TListEntity, TListEntityView, UIItemModuleManager> where TItemEntity : class where TItemEntityView : ViewBase<TItemEntity> where TListEntity : class where TListEntityView : ViewBase<TListEntity>
  {
  }

  /// <summary>
  /// Synchronise une liste à un module de travail. Cette classe exige comme paramètre que les entitées utilisées
  /// par le module de travail et la liste soient les mêmes.
  /// </summary>
  /// <typeparam name="TEntity">Entité utilisée par le module de travail.</typeparam>
  /// <typeparam name="TEntityView">View correspondant à TEntity.</typeparam>

  public class UIItemModuleSynchronizer<TEntity, TEntityView> : UIItemModuleSynchronizer<TEntity, TEntityView, TEntity, TEntityView> where TEntity : class where TEntityView : ViewBase<TEntity>
  {
	}
}
