using System;

namespace Lanlavik.Data
{
    /// <summary>
    /// An object that adapts an entity for the screens (a view over it), made by an <see cref="EditableAdapterFactory"/>.
    /// </summary>
    public interface IEditableAdapterBase
    {
        /// <summary>Gives the adapter its entity.</summary>
        void InitializeEntity(object entity);

        /// <summary>Gives the adapter the factory that makes the adapters of the entities it holds.</summary>
        void InitializeAdapterFactory(EditableAdapterFactory factory);

        /// <summary>The adapted entity.</summary>
        object Entity { get; }

        /// <summary>The type of the adapted entity.</summary>
        Type EntityType { get; }
    }
}
