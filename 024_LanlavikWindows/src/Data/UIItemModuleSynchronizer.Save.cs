namespace Lanlavik.Windows.Data
{
  public partial class UIItemModuleSynchronizer<TItemEntity, TItemEntityView, TListEntity, TListEntityView, TModuleManager>
  {
    /// <summary>
    /// Once the item is saved the list follows it: the row standing for a new entity is replaced by the list entity
    /// built from it, the row of an existing entity is brought up to date with it.
    /// </summary>
    private void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
    {
      TListEntityView current = this._navigationListView.CurrentItem;
      if (!e.Success || current == null || this._itemModule.CurrentItem == null)
      {
        return;
      }
      TItemEntity itemEntity = this._itemModule.CurrentItem.Entity;
      this._areNavigationEventsActives = false;
      try
      {
        if (!current.CanViewIsRecordable)
        {
          TListEntity navigationEntity = this.OnCreateNavigationEntityFromItemEntity(itemEntity);
          int index = this._navigationListView.IndexOf(current);
          this._navigationListView.RemoveAt(index);
          this._previousNavigationCurrentItem = null;
          if (navigationEntity != null)
          {
            this._navigationListView.Insert(index, navigationEntity);
            this._navigationListView.MoveCurrentTo(this._navigationListView[index]);
          }
        }
        else
        {
          this.OnUpdateNavigationEntityWithItemEntity(itemEntity, current.Entity);
          current.Refresh();
        }
      }
      finally
      {
        this._areNavigationEventsActives = true;
      }
    }
  }
}
