/*
 * Snapshot of a lookup parameters object, taken at construction and put back by Restore. In the
 * top-level backup only, the entity from GetObjectToSave is saved through an ObjectBackupManager.
 * Writable properties whose metadata is a view property descriptor have their current values
 * stored. Writable properties holding another OwnedEditableObjectBase get a nested backup without
 * entity handling. Restore replays the entity first, then the stored values, then the nested
 * backups.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Data.MetaData;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.Windows.Data.PropertyDescription;
namespace Lanlavik.Windows.Lookups.Internal
{
  internal class LookupParamsBackup  
  {
    private readonly OwnedEditableObjectBase _objectToBackUp;
    private readonly ObjectBackupManager _memento;
    /// <summary>
    /// Maps each property descriptor to the value captured at construction; a repeated descriptor
    /// keeps the last value read.
    /// </summary>
    private readonly Dictionary<PropertyDescriptor, object> _vvpDictionary = new Dictionary<PropertyDescriptor, object>();
    private readonly List<LookupParamsBackup> _subBackupList = new List<LookupParamsBackup>();
    internal LookupParamsBackup(OwnedEditableObjectBase lookupParamsView, bool manageEntity = true)
    {
      _objectToBackUp = lookupParamsView;
      if (manageEntity)
        _memento = new ObjectBackupManager(_objectToBackUp.GetObjectToSave());

      PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(_objectToBackUp);
      EditableAdapterMetaData entityMetaData = EditableAdapterMetaDataRepository.GetFor(_objectToBackUp.GetType());
      foreach (PropertyDescriptor properttyDescriptor in properties)
      {
        // Read-only properties are skipped because Restore could not write them back.
        if (properttyDescriptor.IsReadOnly)
          continue;

        object value = properttyDescriptor.GetValue(_objectToBackUp);
        InputPropertyDescriptorBase propertyMetadata;
        if (entityMetaData.TryGetInputPropertyDescriptor(properttyDescriptor.Name, out propertyMetadata) && propertyMetadata is IViewPropertyDescriptor)
        {
          if (_vvpDictionary.ContainsKey(properttyDescriptor))
            _vvpDictionary[properttyDescriptor] = value;
          else
            _vvpDictionary.Add(properttyDescriptor, value);
        }
        else
        {
          OwnedEditableObjectBase subObject = value as OwnedEditableObjectBase;
          if (subObject != null)
          {
            // Passing false stops nested objects from saving the entity again; only the top-level
            // backup does that.
            _subBackupList.Add(new LookupParamsBackup(subObject, false));
          }
        }
      }
    }
    
    internal void Restore()
    {        
      if (_memento != null)
      {
        _memento.Restore(false);
      }
      
      foreach (PropertyDescriptor attribute in _vvpDictionary.Keys)
      {
        // Stored values are written after the entity restore, so they are the last values set on
        // these properties.
        attribute.SetValue(_objectToBackUp, _vvpDictionary[attribute]);
      }
                  
      foreach (LookupParamsBackup attribute in _subBackupList)
      {
        attribute.Restore();
      }
    }
  }
}
