/*
 * Selection actions: read an item's selected state, set it, or Count.
 */
namespace Lanlavik.Windows.Data.PropertyDescription
{
  internal enum SelectedItemsAction
  {
    GetItemIsSelected = 0,
    SetItemIsSelected = 1,
    Count = 2
  }
}
