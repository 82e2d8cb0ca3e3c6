using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik.Data
{
    /// <summary>
    /// Makes the adapters (views) of the entities of a module, one per entity, and keeps them. The adapter type of
    /// an entity type is the one given through <see cref="NeedAdapterTypes"/>, else <see cref="GetDefaultAdapterType"/>.
    /// </summary>
    public abstract class EditableAdapterFactory
    {
        private readonly Dictionary<object, IEditableAdapterBase> _adapters = new Dictionary<object, IEditableAdapterBase>(ReferenceComparer.Instance);
        private readonly Dictionary<Type, Type> _adapterTypes = new Dictionary<Type, Type>();
        private bool _adapterTypesCollected;

        /// <summary>
        /// Raised once, at the first need, to collect the adapter types to use.
        /// </summary>
        public event EventHandler<GetAdapterTypesEventArgs> NeedAdapterTypes;

        /// <summary>
        /// Gets whether the module is being edited.
        /// </summary>
        public EditableAdapterFactoryState State { get; private set; }

        /// <summary>
        /// The adapters made, by entity.
        /// </summary>
        protected IDictionary<object, IEditableAdapterBase> Adapters
        {
            get { return _adapters; }
        }

        /// <summary>
        /// Sets whether the module is being edited.
        /// </summary>
        protected void SetState(EditableAdapterFactoryState newState)
        {
            State = newState;
        }

        /// <summary>
        /// The adapter type for entities of <paramref name="wrappedObjectType"/> when none was given.
        /// </summary>
        protected abstract Type GetDefaultAdapterType(Type wrappedObjectType);

        /// <summary>
        /// The adapter type for entities of <paramref name="wrappedObjectType"/>.
        /// </summary>
        protected Type GetAdapterType(Type wrappedObjectType)
        {
            CollectAdapterTypes();
            Type adapterType;
            if (!_adapterTypes.TryGetValue(wrappedObjectType, out adapterType))
            {
                adapterType = GetDefaultAdapterType(wrappedObjectType);
                _adapterTypes[wrappedObjectType] = adapterType;
            }
            return adapterType;
        }

        /// <summary>
        /// Collects the adapter types and resolves the one of <paramref name="rootType"/>.
        /// </summary>
        public void InventoryOfAdapters(Type rootType)
        {
            GetAdapterType(rootType);
        }

        /// <summary>
        /// The adapter of <paramref name="entity"/> (made at the first call; an adapter is returned as it is).
        /// </summary>
        public IEditableAdapterBase GetAdapter(object entity, object owner)
        {
            if (entity == null)
                return null;
            IEditableAdapterBase adapter = entity as IEditableAdapterBase;
            if (adapter != null)
                return adapter;
            if (!_adapters.TryGetValue(entity, out adapter))
            {
                adapter = (IEditableAdapterBase)Activator.CreateInstance(GetAdapterType(entity.GetType()), true);
                adapter.InitializeAdapterFactory(this);
                adapter.InitializeEntity(entity);
                _adapters[entity] = adapter;
            }
            return adapter;
        }

        /// <summary>
        /// The adapters of <paramref name="entities"/>, in their order (null for null).
        /// </summary>
        public IList GetAdapters(IList entities, object owner)
        {
            if (entities == null)
                return null;
            List<IEditableAdapterBase> adapters = new List<IEditableAdapterBase>(entities.Count);
            foreach (object entity in entities)
                adapters.Add(GetAdapter(entity, owner));
            return adapters;
        }

        /// <summary>
        /// The adapters made that match <paramref name="predicate"/>.
        /// </summary>
        public IEnumerable<IEditableAdapterBase> GetAdapters(Func<IEditableAdapterBase, bool> predicate)
        {
            return _adapters.Values.Where(predicate).ToList();
        }

        /// <summary>
        /// The entity of <paramref name="value"/> if it is an adapter, else <paramref name="value"/>.
        /// </summary>
        public object GetEntity(object value)
        {
            IEditableAdapterBase adapter = value as IEditableAdapterBase;
            return adapter != null ? adapter.Entity : value;
        }

        private void CollectAdapterTypes()
        {
            if (_adapterTypesCollected)
                return;
            _adapterTypesCollected = true;
            EventHandler<GetAdapterTypesEventArgs> handler = NeedAdapterTypes;
            if (handler == null)
                return;
            GetAdapterTypesEventArgs e = new GetAdapterTypesEventArgs();
            handler(this, e);
            foreach (Type adapterType in e.AdapterTypes)
            {
                Type entityType = GetAdaptedType(adapterType);
                if (entityType != null && !_adapterTypes.ContainsKey(entityType))
                    _adapterTypes[entityType] = adapterType;
            }
            foreach (KeyValuePair<Type, Type> pair in e.AdaptedAdapterPairTypes)
                _adapterTypes[pair.Key] = pair.Value;
        }

        /// <summary>
        /// The entity type an adapter type adapts (the argument of its <see cref="IEditableAdapter{TEntity}"/>).
        /// </summary>
        private static Type GetAdaptedType(Type adapterType)
        {
            Type adapterInterface = adapterType.GetInterfaces().FirstOrDefault(type => type.IsGenericType && type.GetGenericTypeDefinition() == typeof(IEditableAdapter<>));
            return adapterInterface == null ? null : adapterInterface.GetGenericArguments()[0];
        }

        private sealed class ReferenceComparer : IEqualityComparer<object>
        {
            internal static readonly ReferenceComparer Instance = new ReferenceComparer();

            public new bool Equals(object x, object y)
            {
                return ReferenceEquals(x, y);
            }

            public int GetHashCode(object obj)
            {
                return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(obj);
            }
        }
    }
}
