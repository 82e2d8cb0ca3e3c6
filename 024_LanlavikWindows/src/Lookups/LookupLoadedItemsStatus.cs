/*
 * Item load status; Error_HasTooManyItems is 18, which is 16 plus the HasError value 2.
 */
namespace Lanlavik.Windows.Lookups
{
  public enum LookupLoadedItemsStatus
  {
    NotLoaded = 1,
    HasError = 2,
    Empty = 4,
    Full = 8,
    Error_HasTooManyItems = 18
  }
}
