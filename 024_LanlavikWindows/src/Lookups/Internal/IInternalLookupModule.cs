/*
 * Internal access to a module's selected keys held in a FastCollection, with clear, add, remove
 * and a defer-removal flag.
 */
namespace Lanlavik.Windows.Lookups.Internal
{
  internal interface IInternalLookupModule
  {
    FastCollection FastSelectedKeys { get; }
    void ClearSelectedKeys();
    void AddToSelectedKeys(object objectToAdd);
    void RemoveFromSelectedKeys(object objectToRemove);
    bool DeferRemoveSelectedKeys{get;set;}
  }
}
