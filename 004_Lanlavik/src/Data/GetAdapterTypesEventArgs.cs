using System;
using System.Collections.Generic;

namespace Lanlavik.Data
{
    /// <summary>
    /// Arguments of <see cref="EditableAdapterFactory.NeedAdapterTypes"/>: the adapter types to use, and the adapter
    /// type to use for given entity types.
    /// </summary>
    public class GetAdapterTypesEventArgs : EventArgs
    {
        private readonly List<Type> _adapterTypes = new List<Type>();
        private readonly Dictionary<Type, Type> _adaptedAdapterPairTypes = new Dictionary<Type, Type>();

        /// <summary>Adapter types, each used for the entity type it adapts.</summary>
        public IList<Type> AdapterTypes
        {
            get { return _adapterTypes; }
        }

        /// <summary>Adapter type (value) to use for an entity type (key).</summary>
        public IDictionary<Type, Type> AdaptedAdapterPairTypes
        {
            get { return _adaptedAdapterPairTypes; }
        }
    }
}
