using System;
using System.Collections.Generic;

namespace Lanlavik.Data.MetaData
{
    /// <summary>
    /// The metadata of the adapter types, one per type, made on first use.
    /// </summary>
    public static class EditableAdapterMetaDataRepository
    {
        private static readonly Dictionary<Type, EditableAdapterMetaData> _metaData = new Dictionary<Type, EditableAdapterMetaData>();

        /// <summary>
        /// The metadata of <paramref name="type"/>.
        /// </summary>
        public static EditableAdapterMetaData GetFor(Type type)
        {
            if (type == null)
                throw new ArgumentNullException("type");
            lock (_metaData)
            {
                EditableAdapterMetaData metaData;
                if (!_metaData.TryGetValue(type, out metaData))
                {
                    metaData = new EditableAdapterMetaData(type);
                    _metaData.Add(type, metaData);
                }
                return metaData;
            }
        }

        /// <summary>
        /// The metadata of the view type <paramref name="viewType"/> adapting entities of <paramref name="entityType"/>:
        /// the descriptors are declared on the view type.
        /// </summary>
        public static EditableAdapterMetaData GetFor(Type viewType, Type entityType)
        {
            return GetFor(viewType);
        }
    }
}
