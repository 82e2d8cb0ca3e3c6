using System.Linq;
using System.Reflection;
using Lanlavik.Data;

namespace Lanlavik.Windows.Lookups.Internal
{
    /// <summary>
    /// Reads and changes the keys a lookup module has selected, keeping its fast set of keys and its list in step.
    /// </summary>
    internal static class LookupModuleHelper
    {
        /// <summary>
        /// The key of an entity: its <see cref="EntityKey"/> for a key of that type, else the value of its member
        /// marked with <see cref="KeyAttribute"/> (the default key when it has none).
        /// </summary>
        internal static TKey GetKey<TKey>(object entity)
        {
            if (typeof(TKey) == typeof(EntityKey))
            {
                return (TKey)(object)EntityKey.GetKey(entity);
            }

            PropertyInfo keyProperty = entity.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .FirstOrDefault(property => property.GetIndexParameters().Length == 0 && property.IsDefined(typeof(KeyAttribute), true));
            return keyProperty == null ? default(TKey) : (TKey)keyProperty.GetValue(entity, null);
        }

        internal static int GetSelectionCount<TKey>(ILookupModule module)
        {
            return module.SelectedKeys.Count;
        }

        internal static bool GetIsSelectedKey<TKey>(ILookupModule module, TKey key)
        {
            return ((IInternalLookupModule)module).FastSelectedKeys.Contains(key);
        }

        /// <summary>
        /// Selects or unselects the key; in a single selection, selecting a key unselects the others.
        /// </summary>
        internal static void SetIsSelectedKey<TKey>(ILookupModule module, TKey key, bool value)
        {
            IInternalLookupModule internalModule = (IInternalLookupModule)module;
            bool isSelected = internalModule.FastSelectedKeys.Contains(key);
            if (value && !isSelected)
            {
                if (!module.IsMultiSelection)
                {
                    internalModule.ClearSelectedKeys();
                }

                internalModule.AddToSelectedKeys(key);
            }
            else if (!value && isSelected)
            {
                internalModule.RemoveFromSelectedKeys(key);
            }
        }
    }
}
