/*
 * Process-wide store holding one backup per lookup parameters object. BackUp replaces any earlier
 * snapshot of the same object, Restore does nothing when none exists, and ClearBackup removes the
 * entry. Entries stay, keeping their object referenced, until ClearBackup is called.
 */
using System.Collections.Generic;
using Lanlavik.Data;
namespace Lanlavik.Windows.Lookups.Internal
{
  internal static class LookupParamsHelper
  {
    private static readonly Dictionary<OwnedEditableObjectBase, LookupParamsBackup> _backupDictionary = new Dictionary<OwnedEditableObjectBase, LookupParamsBackup>();
    internal static void BackUp(OwnedEditableObjectBase lookupParamsView)
    {
      // The snapshot is taken before the lookup, so BackUp always captures the current state,
      // whether it adds or replaces.
      LookupParamsBackup backup = new LookupParamsBackup(lookupParamsView);

      if (_backupDictionary.ContainsKey(lookupParamsView))
      {
        _backupDictionary[lookupParamsView] = backup;
      }
      else
      {
        _backupDictionary.Add(lookupParamsView, backup);
      }
    }
    internal static void Restore(OwnedEditableObjectBase lookupParamsView)
    {
      if (_backupDictionary.ContainsKey(lookupParamsView) == false)
        return;

      // The entry stays in place, so the same snapshot can be restored any number of times until
      // cleared.
      _backupDictionary[lookupParamsView].Restore();
    }
    internal static void ClearBackup(OwnedEditableObjectBase lookupParamsView)
    {
      if (_backupDictionary.ContainsKey(lookupParamsView) == false)
        return;

      _backupDictionary.Remove(lookupParamsView);
    }
  }
}
